/*
 * On first load, writes the visited site's manage path and a script fragment of editor image
 * settings into two literals, using the current web group's config when it has one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Config;
using WebSite;

namespace Web.Admin
{
    public partial class MasterPage : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            var web = (Entity.VisitWebInfo)WebSiteDictionary.GetVisitWeb();

            litMangePath.Text = web == null ? "" : web.WebManage;

            if (WebGroupConfig.GetWebGroupDic.ContainsKey(ManageBasePage.Get_WebGroupId()))
            {
                var config = new WebGroupConfigInfo();
                config = WebGroupConfig.GetWebGroupDic[ManageBasePage.Get_WebGroupId()];
                // Max width: 0 becomes 10000000, a negative value becomes 900, and a positive
                // value such as 1200 stays 1200. Height is always 900.
                litRemotimg.Text = $" var UEDITORISSAVEIMG= {config.UeditorRemotImg.ToString().ToLower()},UEDITORIMGMAXWIDTH={(config.UeditorImageMaxWidth == 0 ? 10000000 : config.UeditorImageMaxWidth > 0 ? config.UeditorImageMaxWidth : 900)},UEDITORIMGMAXHEIGHT=900";

            }
            else
            {
                // Groups without a config get image saving off and 900 by 900 limits.
                litRemotimg.Text = " var UEDITORISSAVEIMG= false,UEDITORIMGMAXWIDTH=900,UEDITORIMGMAXHEIGHT=900";
            }
        }
    }
}
