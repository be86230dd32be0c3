using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace Common
{
    /// <summary>
    /// 通用工具类：请求与输出
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 表单值，无则为空
        /// </summary>
        public static string GetFormValue(string name)
        {
            return CMSRequest.GetFormString(name);
        }

        /// <summary>
        /// 表单值，截至多 maxLength 个字符
        /// </summary>
        public static string GetFormValue(string name, int maxLength)
        {
            return CutString(GetFormValue(name), 0, maxLength);
        }

        /// <summary>
        /// 表单值（同 GetFormValue）
        /// </summary>
        public static string GetFormString(string name)
        {
            return CMSRequest.GetFormString(name);
        }

        /// <summary>
        /// 表单整数值，无则为 0
        /// </summary>
        public static int GetFormInt(string name)
        {
            return CMSRequest.GetFormInt(name, 0);
        }

        /// <summary>
        /// 表单整数值，无则为 defValue
        /// </summary>
        public static int GetFormInt(string name, int defValue)
        {
            return CMSRequest.GetFormInt(name, defValue);
        }

        /// <summary>
        /// 查询串值，无则为空
        /// </summary>
        public static string GetQueryStringValue(string name)
        {
            return CMSRequest.GetQueryString(name);
        }

        /// <summary>
        /// 查询串整数值，无则为 0
        /// </summary>
        public static int GetQueryInt(string name)
        {
            return CMSRequest.GetQueryInt(name);
        }

        /// <summary>
        /// 输出内容并结束响应
        /// </summary>
        public static void ResponseWrite(string str)
        {
            WriteEnd(str);
        }

        /// <summary>
        /// 结束响应
        /// </summary>
        public static void WriteEnd()
        {
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 输出内容并结束响应
        /// </summary>
        public static void WriteEnd(string str)
        {
            HttpContext.Current.Response.Write(str);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 弹出提示后返回上页（url 为 "back"）或转到 url，并结束响应
        /// </summary>
        public static void ShowAlert(string message, string url)
        {
            string msg = HttpUtility.JavaScriptStringEncode(message);
            string go = url == "back" ? "history.back();" : "location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';";
            WriteEnd("<script type=\"text/javascript\">alert('" + msg + "');" + go + "</script>");
        }

        /// <summary>
        /// 设置控件是否显示
        /// </summary>
        public static void SetVisible(Control control, bool visible)
        {
            control.Visible = visible;
        }

        /// <summary>
        /// 把指向本站的绝对地址（http(s)://当前主机）改为站内路径；convert 为假时原样返回
        /// </summary>
        public static string ConvertToLocalPath(bool convert, string content, Page page, string tag)
        {
            if (!convert || string.IsNullOrEmpty(content) || page == null)
            {
                return content;
            }
            string host = Regex.Escape(page.Request.Url.Authority);
            return Regex.Replace(content, @"https?://" + host + "(?=/)", "", RegexOptions.IgnoreCase);
        }
    }
}
