/*
 * Admin page that adds a version line to the master page's ContentPlaceHolder1 on the first
 * request only. Page_Init runs CheckCreatorPower before Page_Load builds the text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Entity;
using WebSite;
using Data;
using Config;

namespace Web.Admin.Sys
{
    public class Upgrade : ManageBasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // Init runs before Load, so this check comes before any content is added.
            CheckCreatorPower();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this block, so nothing is added on them.
            if (!this.IsPostBack)
            {
                MasterPage masterPage = (MasterPage)this.Master;
                // The master must have a control with this ID; otherwise cph is null and the Add
                // call below throws.
                ContentPlaceHolder cph = (ContentPlaceHolder)masterPage.FindControl("ContentPlaceHolder1");
                Literal message = new Literal();
                message.Text = "Powered by " + WebSiteDictionary.AssemblyFileVersion.FileMajorPart + "." + WebSiteDictionary.AssemblyFileVersion.FileMinorPart + "." + WebSiteDictionary.AssemblyFileVersion.FileBuildPart + "." + WebSiteDictionary.AssemblyFileVersion.FileTempPart + " " + Utils.CreateRandom;
                cph.Controls.Add(message);
            }
        }
    }
}
