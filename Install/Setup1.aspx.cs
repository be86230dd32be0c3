/*
 * Gates the installer's first step. Once configuration marks the system installed, the page
 * redirects to a site instead of running setup. Otherwise it builds ErrorMsg, an HTML fragment
 * holding the environment check's text and a pass/fail line. The check runs only when the request
 * path begins with /install, and other paths are reported as passing.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Config;
using Common;
using WebSite;

namespace Install
{
    public class Setup1 : InstallPage
    {

        /// <summary>
        /// 错误
        /// </summary>
        protected string ErrorMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebSiteConfigInfo configInfo = WebSiteConfig.GetConfig();
            if (configInfo.Installation)
            {
                Entity.VisitWebInfo vw = WebSiteDictionary.GetVisitWeb();
                if (vw != null)
                {
                    // The configured visit site wins, and Redirect ends the response here, so the
                    // code below does not run.
                    Response.Redirect("http://" + vw.WebUrl + (Utils.StrIsNullOrEmpty(vw.LanguageInfo.LanguagePath) ? "" : "/" + vw.LanguageInfo.LanguagePath));
                }
                //判断系统数据
                else if (WebSiteDictionary.GetWebList.Count <= 0)
                {
                    Response.Write("站点信息加载失败，请修改默认网站或者添加网站信息");
                    Response.End();
                }
                else
                {
                    // With no visit site, the first site that is not closed gets the redirect; if
                    // every site is closed, the loop falls through to the failure message.
                    foreach (var item in WebSiteDictionary.GetWebList)
                    {
                        vw = item.Value;
                        if (vw.IsClose)
                            continue;
                        Response.Redirect("http://" + vw.WebUrl + (Utils.StrIsNullOrEmpty(vw.LanguageInfo.LanguagePath) ? "" : "/" + vw.LanguageInfo.LanguagePath));
                    }

                    Response.Write("站点信息加载失败，请修改默认网站或者添加网站信息");
                    Response.End();
                }
            }

            bool SystemConfigStatus = false;

            if (CMSRequest.GetPagePath().ToLower().StartsWith("/install"))
            {
                try
                {
                    // If SystemValid throws, the negation and append are skipped, so the status
                    // stays as the ref left it.
                    string s = SystemValid(ref SystemConfigStatus);
                    SystemConfigStatus = !SystemConfigStatus; // SystemValid 传回的是“有错误”
                    ErrorMsg += s;
                }
                catch
                { }
            }
            else
            {
                // Paths outside /install skip validation and count as passing.
                SystemConfigStatus = true;
                ErrorMsg = "";
            }

            // The summary is appended after any validation text.
            ErrorMsg += "<p>";
            if (SystemConfigStatus)
            {
                #region 系统环境检测
                ErrorMsg += "系统环境检测 : <font style=\"color:green\">通过</font> <br/>";
                #endregion
            }
            else
            {
                #region 系统环境检测
                ErrorMsg += "系统环境检测 : <font style=\"color:red\">不通过</font> <br/>";
                #endregion
            }
            ErrorMsg += "<br/>";
        }
    }
}
