/*
 * Base class for admin pages. OnLoad first resolves which site and language the request belongs
 * to, matching the request host against the configured site list. It then requires an admin login,
 * except on login.aspx, before applying a page size from the query string and the pageno field to
 * the shared pager. Admin ID, admin name and page size travel in cookies named with
 * CallParamter.CookiePrefix, and their values pass through UrlEncrypt. The Print helpers write an
 * alert script between bodyhtml and bodyendhtml and end the response, so nothing written after
 * them reaches the client.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;
using WebSite;
using WebSite.Cache;
using Config;
using Common;
using Entity;

namespace Web.Admin
{
    public partial class ManageBasePage : RewritePage
    {
        #region 变量
        protected string BtnName;
        protected Common.Pager pager;
        protected string[] fieldtypearray;
        protected string[] sysfilename;
        protected string[] dateformate;
        protected string[] timeformate;
        protected string[] datetimeformate;
        protected string GetOrderBy;
        protected string GetOrderSort;
        protected int pageno;
        protected string bodyhtml;
        protected string bodyendhtml;
        #endregion 变量

        /// <summary>
        /// 获取文件上传类型字典
        /// </summary>
        protected Dictionary<string, string> fileregex
        {
            get
            {
                Dictionary<string, string> list = null;
                list = new Dictionary<string, string>();
                string[] regexarray = { "数字", "^\\d+$", "整数", "^-?\\d+$", "小数", "^-?\\d+(\\.\\d+)?$", "英文", "^[A-Za-z]+$", "中文", "^[\\u4e00-\\u9fa5]+$", "电子邮件", "^[\\w.-]+@[\\w-]+(\\.[\\w-]+)+$", "网址", "^https?://\\S+$", "电话", "^[\\d-]{7,20}$", "手机", "^1\\d{10}$", "邮政编码", "^\\d{6}$" };
                // The array alternates display name and pattern, so each step of two adds one
                // entry; for example, i = 0 maps "数字" to "^\\d+$". A new dictionary is built on
                // every read, and Add would throw if a name appeared twice.
                for (int i = 0; i < regexarray.Length; i += 2) { list.Add(regexarray[i], regexarray[i + 1]); }
                return list;
            }
        }

        /// <summary>
        /// 当前网站分组模型
        /// </summary>
        public static WebGroupInfo Get_WebGroup_Model
        {
            get { return CallChannel.GetModelByID(); }
        }

        /// <summary>
        /// 当前语言模型
        /// </summary>
        public static LanguageInfo Get_Language_Model
        {
            get { return CallChannel.GetLangModelByID(); }
        }

        /// <summary>
        /// 初始化页面事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            #region "判断用户登录和权限"
            // Taken when the visiting site ID or language is not yet known. Every path through
            // this block ends the response.
            if (CallChannel.VisitWebID <= 0 || CallChannel.VisitWebLanguage == "")
            {
                VisitWebInfo vmodel = (VisitWebInfo)CallChannel.GetVisitWebModel();
                if (vmodel == null && WebSiteDictionary.GetWebList.Count > 0)
                {
                    string curhost = HTTPRUSH;//获得当前站点domain
                    foreach (KeyValuePair<string, VisitWebInfo> item in WebSiteDictionary.GetWebList)
                    {
                        vmodel = item.Value;
                        if (string.Compare(curhost, "http://" + vmodel.WebHost) == 0) { SetVisitWebLanguage(vmodel, true); break; }
                        SetVisitWebLanguage(vmodel, false);
                    }
                }
                if (vmodel == null)
                {
                    Response.Write("当前域名没有对应的站点!"); Response.End();
                }
                // The browser is sent to the resolved site's host. The request stops here even
                // when a site was found.
                Response.Write(bodyhtml + "<script>window.location.href='http://" + vmodel.WebHost + "';</script>" + bodyendhtml);
                Response.End();
            }
            if (CallChannel.WebGroupID < 1 || CallChannel.LanguageID < 1)
            {
                // login.aspx is exempt so that the login page can load before a group and language
                // are set.
                if (!Regex.IsMatch(Callsys.GetScriptName.ToLower(), "login\\.aspx")) { Response.Write("当前页面所属语言不能为空!"); Response.End(); }//当前页面所属语言不能为空
            }
            // A visitor who is not logged in goes to the login page, with the original URL passed
            // in ActionUrl so the login can return there.
            if (!CheckAdminLogin() && !Regex.IsMatch(Callsys.GetScriptName.ToLower(), "login\\.aspx")) { Response.Redirect(ManagePath + "Login.aspx?ActionUrl=" + Server.UrlEncode(Request.RawUrl)); }//未登录转到登录页
            #endregion
            // Only a positive pagesize from the query string is stored. The value is kept in a
            // cookie, so it also applies to later requests.
            if (Callsys.GetQueryInt("pagesize") > 0)
            {
                GetClientPageSize = Callsys.GetQueryInt("pagesize");
            }//用户查询分页的页数
            // The pager gets its page and size here, before base.OnLoad runs the page's own load
            // handlers.
            pager.ClientCurrentPage = pageno;
            pager.ClientPageSize = GetClientPageSize;
            // Called last so that derived pages load only after the site, language and login
            // checks have passed.
            base.OnLoad(e);
        }

        /// <summary>
        /// 管理员ID
        /// </summary>
        public static int AdminID
        {
            get
            {
                // The cookie is decrypted and converted to an int, with 0 passed as the fallback.
                // A missing cookie also returns 0.
                if (HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_AdminID"] != null)
                {
                    return Utils.StrToInt(Web.Helpers.UrlEncrypt.Decrypt(HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_AdminID"].Value), 0);
                }
                return 0;
            }
        }

        /// <summary>
        /// 管理员名称
        /// </summary>
        public static string AdminName
        {
            get
            {
                // Returns the decrypted name, or an empty string when the cookie is absent.
                if (HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_AdminName"] != null)
                {
                    return Web.Helpers.UrlEncrypt.Decrypt(HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_AdminName"].Value.ToString());
                }
                return "";
            }
        }

        /// <summary>
        /// 获存-用户分页显示分页数
        /// </summary>
        public static int GetClientPageSize
        {
            get
            {
                // Reads the request cookie, while the setter writes a response cookie. A missing
                // cookie gives 0.
                if (HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_WebPageSize"] != null)
                {
                    return Utils.StrToInt(Web.Helpers.UrlEncrypt.Decrypt(HttpContext.Current.Request.Cookies[CallParamter.CookiePrefix + "_WebPageSize"].Value), 0);
                }
                return 0;
            }
            set
            {
                // The number is turned into a string and encrypted before it is stored.
                HttpContext.Current.Response.Cookies[CallParamter.CookiePrefix + "_WebPageSize"].Value = Web.Helpers.UrlEncrypt.Encrypt(value.ToString());
            }
        }

        /// <summary>
        /// 显示成功信息
        /// </summary>
        /// <param name="e">字符串</param>
        /// <param name="eisstring">是否输出成功信息</param>
        protected void PrintOk(string e, bool eisstring)
        {
            // The message is HTML-encoded before it goes into the alert text.
            if (eisstring) { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');</script>" + bodyendhtml); }
            else { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');</script>" + bodyendhtml); }
            Response.End();
        }

        /// <summary>
        /// 显示成功信息返回上页
        /// </summary>
        /// <param name="e">字符串</param>
        /// <param name="eisstring">是否输出成功信息</param>
        protected void PrintOkGoBack(string e, bool eisstring)
        {
            // After the alert, history.go(-1) takes the browser back one page.
            if (eisstring) { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');history.go(-1);</script>" + bodyendhtml); }
            else { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');history.go(-1);</script>" + bodyendhtml); }
            Response.End();
        }

        /// <summary>
        /// 显示成功信息指向URL
        /// </summary>
        /// <param name="e">字符串</param>
        /// <param name="url">URL</param>
        /// <param name="eisstring">是否输出成功信息</param>
        protected void PrintOk(string e, string url, bool eisstring)
        {
            // After the alert, the browser is sent to url, which is placed into the script
            // unchanged.
            if (eisstring) { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');window.location.href='" + url + "';</script>" + bodyendhtml); }
            else { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');window.location.href='" + url + "';</script>" + bodyendhtml); }
            Response.End();
        }

        /// <summary>
        /// 显示失败信息
        /// </summary>
        /// <param name="e">字符串</param>
        /// <param name="eisstring">是否输出失败信息</param>
        protected void PrintError(string e, bool eisstring)
        {
            // When eisstring is false, the message is prefixed with a fixed error label. When it
            // is true, the message is shown as it is.
            if (eisstring) { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');</script>" + bodyendhtml); }
            else { Response.Write(bodyhtml + "<script>alert('错误信息:" + HTMLEncode(e) + "');</script>" + bodyendhtml); }
            Response.End();
        }

        /// <summary>
        /// 显示失败信息返回上页
        /// </summary>
        /// <param name="e">字符串</param>
        /// <param name="eisstring">是否输出失败信息</param>
        protected void PrintErrorGoBack(string e, bool eisstring)
        {
            // Uses the same label rule as PrintError, then goes back one page in the browser
            // history.
            if (eisstring) { Response.Write(bodyhtml + "<script>alert('" + HTMLEncode(e) + "');history.go(-1);</script>" + bodyendhtml); }
            else { Response.Write(bodyhtml + "<script>alert('错误信息:" + HTMLEncode(e) + "');history.go(-1);</script>" + bodyendhtml); }
            Response.End();
        }
    }
}
