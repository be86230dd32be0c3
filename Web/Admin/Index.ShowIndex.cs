/*
 * Builds the admin console's top navigation bar as one HTML string and writes it straight to the
 * response, which then ends. It reads three cookies: the admin language, the site group and the
 * admin user. If the site group cannot be resolved, it writes a prompt instead and stops.
 * Otherwise it emits the brand logo, an inline script of upload and watermark settings, a menu
 * tree showing only tags with at least one named entry, a language picker filtered by the group's
 * key, and a user dropdown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Config;
using Entity;
using Data;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        /// <summary>
        /// Nothing is returned; the method writes the whole fragment itself and ends the response,
        /// so callers must not expect to render anything afterwards.
        /// </summary>
        private void ShowIndex()
        {
            //设置语言
            VisitWebInfo visitWebInfo = VisitWebConfig.GetVisitWebInfo(CookieHelper.GetCookieValue("WebAdminLanguageId"));
            // The site name is encoded differently by context: HTML-encoded in the logo's alt
            // text, JavaScript-string-encoded in cpname, and read again and inserted as-is in the
            // version line.
            string title = CommonPlatform.GetConfigValue(ConfigKeyInfo.WebAdminSiteName);

            StringBuilder html = new StringBuilder();
            // The group id comes only from the "WebGroupIdAdmin" cookie; a missing or unknown id
            // yields null and takes the early exit below.
            WebGroupInfo webGroupInfo = Data.WebGroup.GetWebGroup(CookieHelper.GetCookieValue("WebGroupIdAdmin"));
            if (webGroupInfo == null)
            {
                Response.Write(CommonPlatform.GetLanguageValue("Index", "ChooseWebPage"));
                // Response.End normally aborts the request, so the return only matters if End does
                // not stop execution.
                Response.End();
                return;
            }
            //权限标示
            string authorizeKey = "";
            // authorizeKey starts empty and is appended once, so it equals TurnMD5 of the group
            // id; it is sent as the upload URL's s parameter and used to filter the language list.
            authorizeKey += CommonPlatform.TurnMD5(webGroupInfo.Id);


            html.Append("<div class=\"navbar navbar-fixed-top\">");
            html.Append("  <div class=\"navbar-inner\">");
            html.Append("    <div class=\"container-fluid\">");
            html.Append("      <a class=\"btn btn-navbar\" data-toggle=\"collapse\" data-target=\".nav-collapse\">");
            html.Append("		 <span class=\"icon-bar\"></span>");
            html.Append("		 <span class=\"icon-bar\"></span>");
            html.Append("		 <span class=\"icon-bar\"></span>");
            html.Append("	  </a>");
            // The logo path is Domain + "Web" + the upload directory setting + the logo file name,
            // concatenated with no separators added, so the config values must carry their own
            // slashes.
            html.Append("	  <a class=\"brand\" href=\"#\"><img src=\"" + Domain + "Web" + CommonPlatform.GetConfigValue(ConfigKeyInfo.AppendUploadDocumentDir) + CommonPlatform.GetConfigValue(ConfigKeyInfo.WebAdminLogo) + "\" alt=\"" + HttpUtility.HtmlEncode(title) + "\" style=\"max-height:40px;\" /></a>");

            UploadConfigInfo putInfo = UploadConfig.GetUploadConfig;
            // A fresh instance is the fallback, so Path stays as the default unless the group id
            // has its own watermark entry; this drives putwatermarkimg below.
            WatermarkConfigInfo wmpath = new WatermarkConfigInfo();
            if (WatermarkConfig.GetWatermarkDic.ContainsKey(CookieHelper.GetCookieValue("WebGroupIdAdmin")))
            {
                wmpath = WatermarkConfig.GetWatermarkDic[CookieHelper.GetCookieValue("WebGroupIdAdmin")];
            }
            html.Append("		    <script language=\"javascript\">");
            // The scheme is fixed to http and the host comes from SERVER_NAME, so the port and any
            // https scheme of the current request are not carried over.
            html.Append("			    var upurl = \"http://" + Request.ServerVariables["SERVER_NAME"] + "/Admin/Upload.ashx?s=" + authorizeKey + "\";");
            // Size, width and height are written unquoted, so they arrive in the page as
            // JavaScript numbers.
            html.Append("			    var putmaxsize=" + putInfo.MaxSize + ";");
            html.Append("			    var putdir = \"/" + putInfo.Dir + "/\";");//定义上传图片所要保存的目录
            html.Append("			    var putimgwidth = " + putInfo.Width + ";");//缩略图宽度
            html.Append("			    var putimgheight = " + putInfo.Height + ";");//缩略图高度
            html.Append("			    var cpname = \"" + HttpUtility.JavaScriptStringEncode(title) + "\"; ");//水印文字内容
            html.Append("			    var putwatermarkpath = \"" + wmpath.Path + "\"; ");//水印图片路径
            // Watermark images are enabled only when the group had an entry with a non-null Path;
            // text watermarks are always switched off.
            html.Append("			    var putwatermarkimg = " + (wmpath.Path != null ? "true" : "false") + "; ");//是否支持水印图片
            html.Append("			    var putwatermarktext = false; ");//是否支持水印文字
            html.Append("			    var putwatermarkfile = " + putInfo.Watermark + "; ");
            html.Append("		    </script>");
            html.Append("      <div class=\"nav-collapse collapse\">");

            html.Append("        <p class=\"visible-desktop\"><a href=\"http://" + Request.ServerVariables["SERVER_NAME"] + "\" target=\"_blank\">" + CommonPlatform.GetConfigValue(ConfigKeyInfo.WebAdminSiteName) + "V" + WebSite.WebSiteDictionary.AssemblyFileVersion.Major + "." + WebSite.WebSiteDictionary.AssemblyFileVersion.Minor + "." + WebSite.WebSiteDictionary.AssemblyFileVersion.Build + "." + WebSite.WebSiteDictionary.AssemblyFileVersion.Revision + " Powered by " + CommonPlatform.GetConfigValue(ConfigKeyInfo.CpName) + "</a></p>");

            html.Append("        <ul class=\"nav\">");
            // managerInfo may be null for an unknown cookie value; the dropdown below then shows
            // "Unknown".
            AdminUserInfo managerInfo = AdminUser.GetAdminUser(CookieHelper.GetCookieValue("AdminUserId"));
            // Menus exist per language; if the language cookie has no entry, the nav list is
            // emitted empty.
            if (MenuConfig.GetLanguageDic.ContainsKey(CookieHelper.GetCookieValue("WebAdminLanguageId")))
            {
                MenuLanguageInfo menu = MenuConfig.GetLanguageDic[CookieHelper.GetCookieValue("WebAdminLanguageId")];
                foreach (MenuTagInfo taginfo in menu.MenuTaglist)
                {
                    // A tag is shown if any name is non-blank at any level. For example, if all
                    // its Menulist names are blank and its one submenu is unnamed but holds an
                    // item named "Users", the third loop sets hasMenu.
                    bool hasMenu = false;
                    foreach (MenuListInfo menulist in taginfo.Menulist)
                    {
                        if (!string.IsNullOrWhiteSpace(menulist.Name))
                        {
                            hasMenu = true;
                            break;
                        }
                    }
                    if (!hasMenu && taginfo.SubMenulist != null)
                    {
                        foreach (SubMenuListInfo submenulist in taginfo.SubMenulist)
                        {
                            if (!string.IsNullOrWhiteSpace(submenulist.Name))
                            {
                                hasMenu = true;
                                break;
                            }
                            else if (submenulist.SubMenulist != null)
                            {
                                foreach (MenuListInfo l in submenulist.SubMenulist)
                                {
                                    if (!string.IsNullOrWhiteSpace(l.Name))
                                    {
                                        hasMenu = true;
                                        break;
                                    }
                                }
                                // The break inside the innermost loop only leaves that loop, so
                                // this second break is needed to stop scanning the remaining
                                // submenus.
                                if (hasMenu == true)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (hasMenu)
                    {
                        html.Append("      <li class=\"" + taginfo.CssClass + "\">");
                        // The onclick value is inserted without quotes, so Page must be a single
                        // token with no spaces. The icon text only fills the alt attribute; no src
                        // is set.
                        html.Append("        <a onclick=" + taginfo.Page + "><img class=\"title-icon\" alt=\"" + taginfo.Icon + "\"/>" + taginfo.Name + "");
                        if (taginfo.SubMenulist != null)
                        {
                            // The caret is shown whenever a submenu list exists, even if every
                            // entry in it is blank.
                            html.Append("<b class=\"caret\"></b>");
                        }
                        html.Append("</a>");
                        if (taginfo.SubMenulist != null)
                        {
                            // Submenu markup is built in its own buffer, so the wrapping ul is
                            // written only when at least one named submenu produced output.
                            StringBuilder subMenuHtml = new StringBuilder();
                            foreach (SubMenuListInfo submenulist in taginfo.SubMenulist)
                            {
                                // A submenu with a blank name is skipped, together with all the
                                // items nested under it.
                                if (!string.IsNullOrWhiteSpace(submenulist.Name))
                                {
                                    subMenuHtml.Append("<li class=\"submenu\"><a class=\"" + submenulist.CssClass + "\" onclick=" + submenulist.Page + "><img src=\"" + submenulist.SubMenuIcon + "\" alt=\"" + submenulist.SubMenuIcon + "\"/>" + submenulist.Name + "</a>");
                                    // Nested items are buffered too, so the inner ul is added only
                                    // when at least one of them is named.
                                    StringBuilder subMenu = new StringBuilder();
                                    if (submenulist.SubMenulist != null)
                                    {
                                        foreach (MenuListInfo subhrefinfo in submenulist.SubMenulist)
                                        {
                                            if (!string.IsNullOrWhiteSpace(subhrefinfo.Name))
                                            {
                                                subMenu.Append("<li><a class=\"" + subhrefinfo.CssClass + "\" onclick=" + subhrefinfo.Page + "><img src=\"" + subhrefinfo.Icon + "\" alt=\"" + subhrefinfo.Icon + "\"/>" + subhrefinfo.Name + "</a></li>");
                                            }
                                        }
                                    }
                                    if (subMenu.Length > 0)
                                    {
                                        subMenuHtml.Append("<ul class=\"submenu\">");
                                        subMenuHtml.Append(subMenu.ToString());
                                        subMenuHtml.Append("</ul>");
                                    }
                                    subMenuHtml.Append("</li>");
                                }
                            }
                            if (subMenuHtml.Length > 0)
                            {
                                html.Append("<ul class=\"nav\">");
                                html.Append(subMenuHtml.ToString());
                                html.Append("</ul>");
                            }
                            html.Append("</li>");
                        }
                    }
                }
            }
            html.Append("        </ul>");
            html.Append("        <div class=\"visible-phone leftmenu\" style=\"padding:5px 10px;\">");
            html.Append("            <ul class=\"unstyled\">");
            // The language label text comes from the "Common" resources.
            html.Append(CommonPlatform.GetLanguageValue("Common", "ChooseWebLan"));
            html.Append("<label class=\"dropdown toleft\">");
            // The dropdown heading shows the description of the language chosen from the language
            // cookie.
            html.Append("<a class=\"dropdown-toggle\" id=\"drop-lang\" role=\"button\" data-toggle=\"dropdown\" href=\"#\"><i class=\"icon-globe\"></i> " + visitWebInfo.Description + " <b class=\"caret\"></b></a>");
            html.Append("<ul class=\"dropdown-menu\">");
            AutoLoadCache.LanguageList.ForEach(delegate(LanguageInfo item)
            {
                // A language is listed only when TurnMD5 of its Id equals authorizeKey, that is,
                // when it hashes to the same value as the site group id. The picker therefore
                // holds only the entries whose ids match the current group.
                if (CommonPlatform.TurnMD5(item.Id) == authorizeKey)
                {
                    // Choosing an entry goes to SetWeb.aspx with the language id in the langid
                    // query parameter.
                    html.Append("<li><a href=\"/Admin/SetWeb.aspx?langid=" + item.Id + "\">" + item.Description + "</a></li>");
                }

            });
            html.Append("</ul></label>");
            html.Append("            </ul>");
            html.Append("        </div>");
            html.Append("        <ul class=\"nav pull-right\">");
            html.Append("          <li class=\"dropdown header-after\">");
            // The avatar is a fixed image under the site's Web/Images folder, not one taken from
            // the user record.
            html.Append("            <a href=\"#\" class=\"dropdown-toggle\" data-toggle=\"dropdown\"><img src=\"" + Domain + "Web/Images/menu/avatar.jpg\" class=\"nav-avatar\" />" + (managerInfo != null ? managerInfo.UserName : "Unknown") + "<b class=\"caret\"></b></a>");
            html.Append("            <ul class=\"dropdown-menu dropmenu-header\">");
            // These five tab links have no real href, so any behaviour must be attached on the
            // client by their dropmenu-tab class names.
            html.Append("              <li><a href=\"javascript:void(0)\" class=\"dropmenu-tabone\"><i class=\"icon-user\"></i> " + CommonPlatform.GetLanguageValue("Common", "MyTab1Header") + " </a></li>");
            html.Append("              <li><a href=\"javascript:void(0)\" class=\"dropmenu-tabtwo\"><i class=\"icon-cog\"></i> " + CommonPlatform.GetLanguageValue("Common", "MyTab2Header") + " </a></li>");
            html.Append("              <li><a href=\"javascript:void(0)\" class=\"dropmenu-tabthree\"><i class=\"icon-book\"></i> " + CommonPlatform.GetLanguageValue("Common", "MyTab3Header") + " </a></li>");
            html.Append("              <li><a href=\"javascript:void(0)\" class=\"dropmenu-tabfour\"><i class=\"icon-filter\"></i> " + CommonPlatform.GetLanguageValue("Common", "MyTab4Header") + " </a></li>");
            html.Append("              <li><a href=\"javascript:void(0)\" class=\"dropmenu-tabfive\"><i class=\"icon-folder-close\"></i> " + CommonPlatform.GetLanguageValue("Common", "MyTab5Header") + " </a></li>");
            html.Append("            </ul>");
            html.Append("          </li>");
            html.Append("        </ul>");
            html.Append("      </div>");
            html.Append("    </div>");
            html.Append("  </div>");
            html.Append("</div>");
            // All the markup is written in one call; Response.End then stops the page, so no other
            // rendering follows this fragment.
            Response.Write(html.ToString());
            Response.End();
        }
    }
}
