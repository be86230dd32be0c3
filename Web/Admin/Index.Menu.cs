using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Common;
using Config;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// 后台首页：按 MenuConfig 与管理组权限显示菜单，切换站点与语言，分页数，插件菜单
    /// </summary>
    public partial class Index : System.Web.UI.Page
    {
        protected Literal litAdmin;
        protected Literal litWeb;
        protected Literal litMenu;
        protected Literal litPlugin;

        /// <summary>
        /// 当前管理员编号，未登录为 null
        /// </summary>
        protected int? AdminId
        {
            get { return ManageBasePage.IsAdminLogin ? (int?)ManageBasePage.AdminID : null; }
        }

        /// <summary>
        /// 后台 Cookie 名前缀
        /// </summary>
        private static string CookieNamePrefix()
        {
            return WebSite.CallParamter.CookiePrefix + "_";
        }

        /// <summary>
        /// 是否创始人
        /// </summary>
        private bool IsSuperAdmin()
        {
            return ManageBasePage.CheckCreatorPowerBool();
        }

        /// <summary>
        /// 切换站点与语言、设置分页数，输出管理员信息、站点语言列表与菜单
        /// </summary>
        private void ShowMenu()
        {
            AdminUserInfo admin = Data.AdminUser.AdminUser_GetModel(ManageBasePage.AdminID);
            AdminGroupInfo group = admin == null ? null : Data.AdminGroup.AdminGroup_GetModel(admin.GroupId);
            if (admin == null || group == null)
            {
                ManageBasePage.SetAdminLogout();
                Response.Redirect("Login.aspx");
            }
            int webid = CMSRequest.GetQueryInt("webid");
            int langid = CMSRequest.GetQueryInt("langid");
            if (webid > 0 && langid > 0)
            {
                LanguageInfo lang = Data.Language.Language_GetModel(langid);
                if (lang != null && lang.WebGroup_ID == webid && (IsSuperAdmin() || (("," + group.WebGroup_Id + ",").Contains("," + webid + ",") && ("," + group.Language_Id + ",").Contains("," + langid + ","))))
                {
                    ManageBasePage.SetWebGroupLanguage(admin.Username, webid, langid);
                    Response.Redirect("Index.aspx");
                }
            }
            if (CMSRequest.GetQueryInt("pagesize") > 0)
            {
                ManageBasePage.GetClientPageSize = CMSRequest.GetQueryInt("pagesize");
            }
            litAdmin.Text = "<div class=\"admin\">" + HttpUtility.HtmlEncode(admin.Username) + " (" + HttpUtility.HtmlEncode(group.GroupName) + ")"
                + " | <a href=\"Index.aspx?Action=RemoveCache\">清除缓存</a> | <a href=\"Index.aspx?Action=ClearCookie\">清除Cookie</a>"
                + " | 每页 <a href=\"Index.aspx?pagesize=20\">20</a> <a href=\"Index.aspx?pagesize=50\">50</a> <a href=\"Index.aspx?pagesize=100\">100</a> 条(" + ManageBasePage.GetClientPageSize + ")"
                + " | <a href=\"Login.aspx?action=logout\">退出</a></div>";
            Search(group);

            StringBuilder sb = new StringBuilder();
            MenuLanguageInfo menu;
            if (MenuConfig.GetLanguageDic.TryGetValue(ManageBasePage.Get_LanguageId(), out menu))
            {
                foreach (MenuTagInfo tag in menu.MenuTaglist)
                {
                    StringBuilder items = new StringBuilder();
                    foreach (MenuListInfo item in tag.Menulist)
                    {
                        items.Append(MenuItem(item.MenuName, item.Link, item.Index));
                    }
                    foreach (SubMenuListInfo sub in tag.SubMenulist)
                    {
                        StringBuilder subitems = new StringBuilder();
                        foreach (MenuListInfo item in sub.SubMenulist)
                        {
                            subitems.Append(MenuItem(item.MenuName, item.Link, item.Index));
                        }
                        if (ManageBasePage.CheckPowerBool(sub.Index ?? ""))
                        {
                            items.Append(MenuItem(sub.MenuName, sub.Link, sub.Index));
                            if (subitems.Length > 0)
                            {
                                items.Append("<li><ul>" + subitems + "</ul></li>");
                            }
                        }
                    }
                    if (items.Length > 0)
                    {
                        sb.Append("<div class=\"menu\"><h3>" + HttpUtility.HtmlEncode(tag.TagName) + "</h3><ul>" + items + "</ul></div>");
                    }
                }
            }
            litMenu.Text = sb.ToString();
        }

        /// <summary>
        /// 一个菜单项：无链接为分隔，权限不足不显示
        /// </summary>
        private static string MenuItem(string name, string link, string power)
        {
            if (string.IsNullOrEmpty(link) || link == "#")
            {
                return "<li class=\"sep\">" + HttpUtility.HtmlEncode(name) + "</li>";
            }
            if (!ManageBasePage.CheckPowerBool(power ?? ""))
            {
                return "";
            }
            return "<li><a href=\"" + HttpUtility.HtmlAttributeEncode(link) + "\" target=\"main\">" + HttpUtility.HtmlEncode(name) + "</a></li>";
        }

        /// <summary>
        /// 插件菜单：已启用且用于当前语言的插件
        /// </summary>
        private void LoadPluginList()
        {
            StringBuilder sb = new StringBuilder();
            string langid = ManageBasePage.Get_LanguageId().ToString();
            foreach (PluginConfigInfo plugin in PluginConfig.GetPluginlist)
            {
                if (plugin.Isused && (plugin.Languageid == null || plugin.Languageid.Length == 0 || Array.IndexOf(plugin.Languageid, langid) > -1))
                {
                    sb.Append("<li><a href=\"" + ResolveUrl("~/Plugins/" + plugin.Folder + "/") + "\" target=\"main\">" + HttpUtility.HtmlEncode(plugin.Folder) + "</a></li>");
                }
            }
            litPlugin.Text = sb.Length > 0 ? "<div class=\"menu\"><h3>插件</h3><ul>" + sb + "</ul></div>" : "";
        }

        /// <summary>
        /// 清除 Cookie（保留登录与会话 Cookie）
        /// </summary>
        private void CleanCookie()
        {
            foreach (string name in Request.Cookies.AllKeys)
            {
                if (name == WebSite.CallParamter.CookiePrefix + "_AdminID" || name == WebSite.CallParamter.CookiePrefix + "_AdminName" || name == "ASP.NET_SessionId")
                {
                    continue;
                }
                HttpCookie cookie = new HttpCookie(name);
                cookie.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(cookie);
            }
        }
    }
}
