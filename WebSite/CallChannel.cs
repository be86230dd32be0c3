using System;
using System.Web;
using Common;
using Entity;

namespace WebSite
{
    /// <summary>
    /// 后台当前站点与语言：按 Cookie（前缀_WebGroupID、前缀_LanguageID）记录，未记录时取当前访问域名的站点及其默认语言
    /// </summary>
    public static class CallChannel
    {
        /// <summary>
        /// 读 Cookie 中的整数，无则 0
        /// </summary>
        private static int CookieInt(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Request.Cookies[CallParamter.CookiePrefix + name] == null)
            {
                return 0;
            }
            int value;
            return int.TryParse(context.Request.Cookies[CallParamter.CookiePrefix + name].Value, out value) ? value : 0;
        }

        /// <summary>
        /// 当前访问域名的站点 ID，无则 -1
        /// </summary>
        public static int VisitWebID
        {
            get
            {
                VisitWebInfo web = WebSiteDictionary.GetVisitWeb();
                return web == null ? -1 : web.WebId;
            }
        }

        /// <summary>
        /// 当前访问站点的语言标记，无则空串
        /// </summary>
        public static string VisitWebLanguage
        {
            get
            {
                VisitWebInfo web = WebSiteDictionary.GetVisitWeb();
                return web == null || web.LanguageInfo == null ? "" : (web.LanguageInfo.LanguageMark ?? "");
            }
        }

        /// <summary>
        /// 当前访问域名的站点（VisitWebInfo），无则 null
        /// </summary>
        public static object GetVisitWebModel()
        {
            return WebSiteDictionary.GetVisitWeb();
        }

        /// <summary>
        /// 后台当前站点 ID
        /// </summary>
        public static int WebGroupID
        {
            get
            {
                int id = CookieInt("_WebGroupID");
                if (id > 0)
                {
                    return id;
                }
                VisitWebInfo web = WebSiteDictionary.GetVisitWeb();
                return web == null ? 0 : web.WebId;
            }
        }

        /// <summary>
        /// 后台当前语言 ID
        /// </summary>
        public static int LanguageID
        {
            get
            {
                int id = CookieInt("_LanguageID");
                if (id > 0)
                {
                    return id;
                }
                VisitWebInfo web = WebSiteDictionary.GetVisitWeb();
                return web == null || web.LanguageId < 1 ? 0 : web.LanguageId;
            }
        }

        /// <summary>
        /// 设置后台当前站点与语言
        /// </summary>
        public static void SetWebLanguage(int webGroupId, int languageId)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return;
            }
            context.Response.Cookies[CallParamter.CookiePrefix + "_WebGroupID"].Value = webGroupId.ToString();
            context.Response.Cookies[CallParamter.CookiePrefix + "_LanguageID"].Value = languageId.ToString();
        }

        /// <summary>
        /// 后台当前站点
        /// </summary>
        public static WebGroupInfo GetModelByID()
        {
            int id = WebGroupID;
            return WebSiteDictionary.GetWebGroup(id) ?? Data.WebGroup.WebGroup_GetModel(id);
        }

        /// <summary>
        /// 后台当前语言
        /// </summary>
        public static LanguageInfo GetLangModelByID()
        {
            int id = LanguageID;
            return WebSiteDictionary.GetLanguage(id) ?? Data.Language.Language_GetModel(id);
        }
    }

    /// <summary>
    /// 当前请求的路径与参数
    /// </summary>
    public static class Callsys
    {
        /// <summary>
        /// 当前请求的页面路径
        /// </summary>
        public static string GetScriptName
        {
            get { return HttpContext.Current == null ? "" : HttpContext.Current.Request.Path; }
        }

        /// <summary>
        /// 查询串中的整数，无或非数字时 0
        /// </summary>
        public static int GetQueryInt(string name)
        {
            int value;
            return HttpContext.Current != null && int.TryParse(HttpContext.Current.Request.QueryString[name], out value) ? value : 0;
        }
    }

    /// <summary>
    /// 运行参数
    /// </summary>
    public static class CallParamter
    {
        /// <summary>
        /// Cookie 名前缀（同 Const.CookiePrefix）
        /// </summary>
        public static string CookiePrefix
        {
            get { return Const.CookiePrefix; }
        }
    }
}
