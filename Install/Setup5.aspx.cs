using System;

namespace Install
{
    /// <summary>
    /// 安装完成页：显示第四步写入的站点信息和后台地址
    /// </summary>
    public class Setup5 : InstallPage
    {
        protected string Webname, Weburl, Webmanage, Webicp, Username, Email, ErrorMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            Webname = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17506)]));
            Weburl = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17524)]));
            Webmanage = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17540)]));
            Webicp = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17562)]));
            Username = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17578)]));
            Email = Server.HtmlEncode(Convert.ToString(Session[Resources.StringPool.Get(17598)]));
            ErrorMsg = Convert.ToString(Session["installerror"]);
        }
    }
}
