using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 通用工具类：HTML 内容、列表与 XML
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// HTML 中全部图片地址（img 的 src）
        /// </summary>
        public static string[] GetHtmlImageUrlList(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return new string[0];
            }
            MatchCollection ms = Regex.Matches(html, @"<img\b[^>]*?\bsrc\s*=\s*[""']?\s*(?<url>[^\s""'<>]+)", RegexOptions.IgnoreCase);
            return ms.Cast<Match>().Select(m => m.Groups["url"].Value).ToArray();
        }

        /// <summary>
        /// HTML 中引用的站内附件地址（src/href 指向带扩展名的站内文件）
        /// </summary>
        public static string[] GetContentFiles(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return new string[0];
            }
            MatchCollection ms = Regex.Matches(html, @"\b(?:src|href)\s*=\s*[""']?(?<url>/[^\s""'<>?#]+\.\w{1,5})", RegexOptions.IgnoreCase);
            return ms.Cast<Match>().Select(m => m.Groups["url"].Value).Distinct().ToArray();
        }

        /// <summary>
        /// 可按属性名排序、可绑定的业务对象列表
        /// </summary>
        public class BaseBusinessObjectList<T> : List<T>
        {
            /// <summary>
            /// 按属性名排序
            /// </summary>
            public void Sort(string propertyName, bool ascending)
            {
                PropertyInfo p = typeof(T).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p == null)
                {
                    return;
                }
                List<T> sorted = ascending ? this.OrderBy(x => p.GetValue(x, null)).ToList() : this.OrderByDescending(x => p.GetValue(x, null)).ToList();
                Clear();
                AddRange(sorted);
            }
        }
    }
}
