using System;
using System.Globalization;
using System.Web;

namespace Common
{
    /// <summary>
    /// 当前请求的取值帮助类（无请求或无该值时为 "" / 0）
    /// </summary>
    public static class CMSRequest
    {
        private static HttpRequest Request
        {
            get { return HttpContext.Current == null ? null : HttpContext.Current.Request; }
        }

        /// <summary>
        /// 是否为 POST 请求
        /// </summary>
        public static bool IsPost()
        {
            return Request != null && Request.HttpMethod.Equals("POST", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 当前主机名（非 80 端口时带端口）
        /// </summary>
        public static string GetCurrentFullHost()
        {
            if (Request == null)
            {
                return "";
            }
            Uri url = Request.Url;
            return url.IsDefaultPort ? url.Host : url.Host + ":" + url.Port;
        }

        /// <summary>
        /// 当前页面路径（不含查询串）
        /// </summary>
        public static string GetPagePath()
        {
            return Request == null ? "" : Request.Path;
        }

        /// <summary>
        /// 来源页地址
        /// </summary>
        public static string GetUrlReferrer()
        {
            return Request == null || Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString();
        }

        /// <summary>
        /// 客户端 IP
        /// </summary>
        public static string GetIP()
        {
            if (Request == null)
            {
                return "127.0.0.1";
            }
            string ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = Request.UserHostAddress;
            }
            return string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip.Split(',')[0].Trim();
        }

        /// <summary>
        /// 查询串值
        /// </summary>
        public static string GetQueryString(string name)
        {
            return Request == null ? "" : Request.QueryString[name] ?? "";
        }

        /// <summary>
        /// 表单值
        /// </summary>
        public static string GetFormString(string name)
        {
            return Request == null ? "" : Request.Form[name] ?? "";
        }

        /// <summary>
        /// 先取查询串、无则取表单的值
        /// </summary>
        public static string GetString(string name)
        {
            string value = GetQueryString(name);
            return value != "" ? value : GetFormString(name);
        }

        /// <summary>
        /// 查询串整数值，失败为 0
        /// </summary>
        public static int GetQueryInt(string name)
        {
            return Utils.StrToInt(GetQueryString(name), 0);
        }

        /// <summary>
        /// 表单整数值，失败为 0
        /// </summary>
        public static int GetFormInt(string name)
        {
            return GetFormInt(name, 0);
        }

        /// <summary>
        /// 表单整数值，失败为 defValue
        /// </summary>
        public static int GetFormInt(string name, int defValue)
        {
            return Utils.StrToInt(GetFormString(name), defValue);
        }

        /// <summary>
        /// 查询串或表单的整数值，失败为 0
        /// </summary>
        public static int GetInt(string name)
        {
            return GetInt(name, 0);
        }

        /// <summary>
        /// 查询串或表单的整数值，失败为 defValue
        /// </summary>
        public static int GetInt(string name, int defValue)
        {
            return Utils.StrToInt(GetString(name), defValue);
        }

        /// <summary>
        /// 表单的浮点值，失败为 defValue
        /// </summary>
        public static float GetFormFloat(string name, float defValue)
        {
            return ToFloat(GetFormString(name), defValue);
        }

        /// <summary>
        /// 查询串或表单的浮点值，失败为 defValue
        /// </summary>
        public static float GetFloat(string name, float defValue)
        {
            return ToFloat(GetString(name), defValue);
        }

        private static float ToFloat(string value, float defValue)
        {
            float result;
            return float.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defValue;
        }
    }
}
