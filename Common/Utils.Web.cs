using System;
using System.Web;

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
    }
}
