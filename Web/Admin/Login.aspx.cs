using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Common;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// 后台登录与退出
    /// </summary>
    public partial class Login : ManageBasePage
    {
        protected Literal litMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (CMSRequest.GetQueryString("action").ToLower() == "logout")
            {
                SetAdminLogout();
                Response.Redirect("Login.aspx");
            }
            if (!CMSRequest.IsPost())
            {
                if (CheckAdminLogin())
                {
                    Response.Redirect("Index.aspx");
                }
                return;
            }
            string username = CMSRequest.GetFormString("username").Trim();
            string password = CMSRequest.GetFormString("password");
            if (username == "" || password == "")
            {
                litMsg.Text = "用户名和密码不能为空!";
                return;
            }
            IList<AdminUserInfo> list = Data.AdminUser.AdminUser_Search_IList(1, 1, 1, "[Username]='" + username.Replace("'", "''") + "'", "ID", "ASC");
            if (list.Count < 1 || list[0].Password != Utils.MD5(password))
            {
                litMsg.Text = "用户名或密码错误!";
                return;
            }
            AdminUserInfo admin = list[0];
            admin.Logincounts += 1;
            admin.Lastlogintime = DateTime.Now;
            admin.Lastloginip = CMSRequest.GetIP();
            Data.AdminUser.AdminUser_Update(admin);
            SetAdminLogin(admin);
            string url = CMSRequest.GetQueryString("ActionUrl");
            Response.Redirect(url.StartsWith("/") && !url.StartsWith("//") ? url : "Index.aspx");
        }
    }
}
