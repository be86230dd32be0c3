using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using System.Data.OleDb;

namespace Install
{
    public class Setup3 : InstallPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CMSRequest.IsPost())
            {
                try
                {
                    Response.Write(ThreadCreatDb.GetPressName());
                }
                catch (Exception ex)
                {
                    Response.Write(ex.ToString());
                }
                Response.End();
            }
        }
    }
}
