using System;
using System.Web;
using Common;
using Config;
using Entity;
using WebSite;

namespace Web.Admin
{
    /// <summary>
    /// 后台基类：登录状态、创始人权限、后台目录（各页面与 Action 处理程序调用）
    /// </summary>
    public partial class ManageBasePage : RewritePage
    {
        /// <summary>
        /// 会话中登录管理员的编号（登录页写入），未登录为 0
        /// </summary>
        public static int SessionAdminID
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context == null || context.Session == null ? 0 : Utils.StrToInt(context.Session["AdminUserId"], 0);
            }
        }

        /// <summary>
        /// 是否已登录：加密 Cookie 中的管理员与会话中的一致
        /// </summary>
        public static bool IsAdminLogin
        {
            get { return AdminID > 0 && AdminID == SessionAdminID; }
        }

        /// <summary>
        /// 是否已登录
        /// </summary>
        public bool CheckAdminLogin()
        {
            return IsAdminLogin;
        }

        /// <summary>
        /// 当前管理员是否为创始人（安装时的管理员）
        /// </summary>
        public static bool CheckCreatorPowerBool()
        {
            return IsAdminLogin && string.Compare(AdminName, WebSiteConfig.GetAdminName, true) == 0;
        }

        /// <summary>
        /// 不是创始人时结束请求
        /// </summary>
        public void CheckCreatorPower()
        {
            if (!CheckCreatorPowerBool())
            {
                PrintErrorGoBack("只有创始人管理员可以操作!", true);
            }
        }

        /// <summary>
        /// 当前站点的后台目录 URL（以 / 结尾）
        /// </summary>
        public static string ManagePath
        {
            get
            {
                VisitWebInfo web = WebSiteDictionary.GetVisitWeb();
                if (web == null)
                {
                    return "/admin/";
                }
                return "/" + (string.IsNullOrEmpty(web.WebFolder) ? "" : web.WebFolder + "/") + (string.IsNullOrEmpty(web.WebManage) ? "admin" : web.WebManage) + "/";
            }
        }

        /// <summary>
        /// 登录：写加密 Cookie 和会话，当前站点与语言取管理组的第一个，载入权限
        /// </summary>
        public static void SetAdminLogin(AdminUserInfo admin)
        {
            HttpContext context = HttpContext.Current;
            context.Session["AdminUserId"] = admin.Id;
            context.Response.Cookies[CallParamter.CookiePrefix + "_AdminID"].Value = Web.Helpers.UrlEncrypt.Encrypt(admin.Id.ToString());
            context.Response.Cookies[CallParamter.CookiePrefix + "_AdminName"].Value = Web.Helpers.UrlEncrypt.Encrypt(admin.Username);
            AdminGroupInfo group = Data.AdminGroup.AdminGroup_GetModel(admin.GroupId);
            int webid = group == null ? 0 : Utils.StrToInt((group.WebGroup_Id ?? "").Split(',')[0], 0);
            int langid = group == null ? 0 : Utils.StrToInt((group.Language_Id ?? "").Split(',')[0], 0);
            SetWebGroupLanguage(admin.Username, webid, langid);
            context.Session[GlobalConfig.Get_GroupSessionKey(admin.Username, "PowerList")] = null;
        }

        /// <summary>
        /// 设置后台当前站点与语言（会话与 Cookie 一致）
        /// </summary>
        public static void SetWebGroupLanguage(string adminName, int webid, int langid)
        {
            if (webid < 1 || langid < 1)
            {
                return;
            }
            HttpContext.Current.Session[GlobalConfig.Get_GroupSessionKey(adminName, "WebGroupId")] = webid.ToString();
            HttpContext.Current.Session[GlobalConfig.Get_GroupSessionKey(adminName, "LanguageId")] = langid.ToString();
            CallChannel.SetWebLanguage(webid, langid);
        }

        /// <summary>
        /// 退出：清除会话，使全部 Cookie 过期
        /// </summary>
        public static void SetAdminLogout()
        {
            HttpContext context = HttpContext.Current;
            context.Session.Abandon();
            foreach (string item in context.Request.Cookies.AllKeys)
            {
                HttpCookie cookie = new HttpCookie(item);
                cookie.Expires = DateTime.Now.AddDays(-1);
                context.Response.Cookies.Add(cookie);
            }
        }
    }

    /// <summary>
    /// 后台登录信息（CommonPage 的权限检查使用）
    /// </summary>
    public static class MyCookies
    {
        /// <summary>
        /// 当前登录的管理员名，未登录为空串
        /// </summary>
        public static string GetCookiesAdminName()
        {
            return ManageBasePage.IsAdminLogin ? ManageBasePage.AdminName : "";
        }

        /// <summary>
        /// 创始人管理员名
        /// </summary>
        public static string GetSuperAdminName()
        {
            return WebSiteConfig.GetAdminName ?? "";
        }

        /// <summary>
        /// 当前登录的管理员编号，未登录为 0
        /// </summary>
        public static int GetCookiesAdminId()
        {
            return ManageBasePage.IsAdminLogin ? ManageBasePage.AdminID : 0;
        }

        /// <summary>
        /// 后台当前站点编号
        /// </summary>
        public static int GetCookiesWebId()
        {
            return ManageBasePage.Get_WebGroupId();
        }

        /// <summary>
        /// 当前管理员的管理组编号
        /// </summary>
        public static int GetCookiesRoleId()
        {
            AdminUserInfo admin = new AdminManager().ReturnRowByCookie();
            return admin == null ? 0 : admin.GroupId;
        }

        /// <summary>
        /// 当前管理员所在管理组的权限代码列表（逗号分隔），经授权验证后载入（GetPowerstr）
        /// </summary>
        public static string GetCookiesAdminPowerList(string type)
        {
            return PowerAlias.Expand(ManageBasePage.GetPowerstr());
        }
    }

    /// <summary>
    /// 管理组编辑页（Sys/AdminGroupAdd）给出的功能代码所含的页面权限代码：功能包页面沿用首版各自的代码（如 LinkList、606），
    /// 组里勾了对应功能即拥有这些代码
    /// </summary>
    public static class PowerAlias
    {
        private static readonly System.Collections.Generic.Dictionary<string, string> map = new System.Collections.Generic.Dictionary<string, string>
        {
            { "link", "LinkList" },
            { "tag", "Tag_List" },
            { "keywordgroup", "00100101,00100201,00100301" },
            { "form", "DiyForm_List,form_add:添加表单,form_update:编辑表单,45,View,package_formcontent,package_formcontentsystem" },
            { "folder", "Package_FilesList,768" },
            { "task", "View,ApplyForProduct" },
            { "emailsubscribe", "EmailSubscribeRead,Package.EmailSubscribe.Add,Package.EmailSubscribe.Edit" },
            { "sendmail", "606,605,SendMailAdd,SendMailEdit,addEmail,modifyEmail" },
            { "EmailTemplateList", "Content_EmailTemplate_Add,Content_EmailTemplate_Update" },
            { "emailtemplate", "EmailTemplateList,Content_EmailTemplate_Add,Content_EmailTemplate_Update" },
            { "ketang_languagefield_edit", "ketang_languagefield_add" },
            { "template", "sys_template" },
            { "order", "order_list,order_print" },
            { "send_list", "TheUserApprove" },
            { "pay_list", "orderpay_m" },
            { "order_sendtype", "SendType" },
            { "expresstemplate", "modifyexpresstplt" },
            { "adplan", "dtJkX5R6wfayl" },
            { "user_field", "Online_Form_Add,Online_Form_Modify" },
            { "usergroup", "UserGroupList.aspx" },
            { "integral_log", "UserIntegralList.aspx" },
        };

        /// <summary>
        /// 权限代码列表加上其中功能代码所含的页面代码
        /// </summary>
        public static string Expand(string powers)
        {
            string result = powers;
            foreach (string power in powers.Split(','))
            {
                if (map.ContainsKey(power))
                {
                    result += "," + map[power];
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 常量
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 权限列表分隔符
        /// </summary>
        public const char SplitA = ',';
    }

    /// <summary>
    /// 当前请求的会话与输出
    /// </summary>
    public static class router
    {
        /// <summary>
        /// 读会话值
        /// </summary>
        public static object Session(string key)
        {
            return HttpContext.Current.Session[key];
        }

        /// <summary>
        /// 写会话值
        /// </summary>
        public static void Session(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }

        /// <summary>
        /// 输出文本
        /// </summary>
        public static void Write(string text)
        {
            HttpContext.Current.Response.Write(text);
        }

        /// <summary>
        /// 结束响应
        /// </summary>
        public static void End()
        {
            HttpContext.Current.Response.End();
        }
    }

    /// <summary>
    /// 会话键
    /// </summary>
    public static class GlobalConfig
    {
        /// <summary>
        /// 某管理员的会话键
        /// </summary>
        public static string Get_GroupSessionKey(string adminName, string key)
        {
            return CallParamter.CookiePrefix + "_" + adminName + "_" + key;
        }
    }

    /// <summary>
    /// 当前登录管理员
    /// </summary>
    public class AdminManager
    {
        /// <summary>
        /// 当前登录的管理员名
        /// </summary>
        public string AdminName()
        {
            return MyCookies.GetCookiesAdminName();
        }

        /// <summary>
        /// 当前登录的管理员记录，未登录为 null
        /// </summary>
        public AdminUserInfo ReturnRowByCookie()
        {
            int id = MyCookies.GetCookiesAdminId();
            return id > 0 ? Data.AdminUser.AdminUser_GetModel(id) : null;
        }
    }

    /// <summary>
    /// 管理组
    /// </summary>
    public class AdminGroupManager
    {
        /// <summary>
        /// 按编号取管理组
        /// </summary>
        public AdminGroupInfo ReturnRowByID(int id)
        {
            return id > 0 ? Data.AdminGroup.AdminGroup_GetModel(id) : null;
        }
    }

    /// <summary>
    /// 权限系统验证文件
    /// </summary>
    public static class CommEncrypt
    {
        /// <summary>
        /// 当前域名的授权码能否用公钥解出本域名且在有效期内（与 Sys/Authorize 同一解码）
        /// </summary>
        public static bool jbnbov_gTumWaQOSV()
        {
            string host = HttpContext.Current == null ? "" : HttpContext.Current.Request.Url.Host.ToLower();
            string code;
            if (!AuthorizeConfig.GetAuthorizeDic.TryGetValue(host, out code))
                return false;
            try
            {
                WebAuthorize wa = (WebAuthorize)SerializationHelper.DeSerialize(typeof(WebAuthorize), Sys.Authorize.Decrypt(code));
                return wa != null && wa.D == host && wa.ST <= DateTime.Now && DateTime.Now <= wa.ET;
            }
            catch
            {
                return false;
            }
        }
    }
}

namespace Web.Admin.Sys
{
    public partial class Authorize
    {
        /// <summary>
        /// 用公钥解出授权码
        /// </summary>
        internal static string Decrypt(string code)
        {
            return new Authorize().DecryptProcess(code);
        }
    }
}
