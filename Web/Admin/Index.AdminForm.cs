/*
 * Checks admin access to the index page and renders its account menu. CheckPermission reads typeid
 * and webid from the query string and loads the current admin. Super admins skip the group check.
 * Other admins need both ids in their group's comma-separated permission lists. When access is
 * granted, it stores the encoded ids in prefixed cookies, loads the visited site and compares the
 * server domain with that site's domain. BindMenu builds a fixed HTML fragment and writes it
 * straight to the response.
 */
using System;
using System.Text;
using System.Web;
using Entity;
using Common;

using Web.Common.LogAdmin;
using Web.Common;
using Web.Common.OperateLog;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        private void CheckPermission()
        {
            int typeId = Utils.GetQueryInt("typeid");
            int webId = Utils.GetQueryInt("webid");

            // Response.End raises a thread abort, so a typeid of 0 or less stops the request here
            // and nothing below runs.
            if (typeId < 1)
            {
                Response.Write("");
                Response.End();
            }

            if (webId < 1)
            {
                Response.Write("");
                Response.End();
            }

            //管理员ID
            int id = this.AdminID();
            // If this lookup returns null, both permission branches are skipped and control falls
            // to the "admin does not exist" message at the end.
            AdminUserInfo adminInfo = (AdminUserInfo)new AdminUserAction().GetAdminUserInfo(id);

            //判断管理员是否存在
            if (adminInfo != null)
            {
                if (Utils.IsSuperAdmin())
                {
                    // The ids are stored encoded, under names prefixed with Const.CookiePrefix, so
                    // later requests can read the chosen type and site.
                    HttpContext.Current.Response.Cookies[Const.CookiePrefix + "typeid"].Value = Utils.Encode(typeId.ToString());
                    HttpContext.Current.Response.Cookies[Const.CookiePrefix + "webid"].Value = Utils.Encode(webId.ToString());

                    VisitWebInfo webInfo = (VisitWebInfo)new VisitWebAction().GetVisitWebInfo(webId);
                    if (webInfo == null)
                    {
                        // Redirect with one argument ends the response, so webInfo is never
                        // dereferenced when null.
                        Response.Redirect("Default.aspx");
                    }

                    // The "" + prefix turns a null Domain into an empty string. Both branches end
                    // the response, so a super admin never reaches the group check.
                    if (Utils.GetServerDomain() == "" + webInfo.Domain || Utils.GetServerIP() == "")
                    {
                        Response.Write("");
                        Response.End();
                    }
                    else
                    {
                        Response.Write("");
                        Response.End();
                    }
                }

                //是否具有操作访问权限
                AdminGroupInfo adminGroupInfo = (AdminGroupInfo)new AdminGroupAction().GetAdminGroupInfo(adminInfo.GroupCode);
                if (adminGroupInfo != null)
                {
                    // For example, Permission "1,3,5" and WebPermission "2" admit typeid=3&webid=2
                    // but reject typeid=4.
                    string[] menu_info = (string[])Utils.SplitString(adminGroupInfo.Permission, ",");
                    string[] menu_code = (string[])Utils.SplitString(adminGroupInfo.WebPermission, ",");

                    if (Utils.InArray(typeId.ToString(), menu_info) && Utils.InArray(webId.ToString(), menu_code))
                    {
                        HttpContext.Current.Response.Cookies[Const.CookiePrefix + "typeid"].Value = Utils.Encode(typeId.ToString());
                        HttpContext.Current.Response.Cookies[Const.CookiePrefix + "webid"].Value = Utils.Encode(webId.ToString());

                        VisitWebInfo visitWebInfo = (VisitWebInfo)new VisitWebAction().GetVisitWebInfo(webId);
                        if (visitWebInfo == null)
                        {
                            Response.Redirect("Default.aspx");
                        }

                        if (Utils.GetServerDomain() == "" + visitWebInfo.Domain || Utils.GetServerIP() == "")
                        {
                            Response.Write("");
                            Response.End();
                        }
                        else
                        {
                            Response.Write("");
                            Response.End();
                        }
                    }
                    else
                    {
                        Response.Write("对不起，您没有相关菜单的操作权限！");
                        Response.End();
                    }
                }
            }

            // Reached only when the admin or its group record is missing, since every other branch
            // has already ended the response.
            Response.Write("该管理员不存在！  ");
            Response.End();
        }

        private void BindMenu()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<div class='LaccountMenuitem'>");
            sb.Append("<a href='#'><img src'../../Themes/Images/manage/user.png' /><span>账户管理</span></a>");
            sb.Append("<div class='LaccountSubMenu'>");
            sb.Append("<a href='#'//>");
            sb.Append("</div>");
            // The outer menu-item div is closed here only when GetMenuCount returns less than 1.
            if (Utils.GetMenuCount() < 1)
            {
                sb.Append("</div>");
            }
            sb.Append("");
            sb.Append("");

            // The markup is written at the point of the call, not bound to a control.
            Response.Write(sb.ToString());
        }
    }
}
