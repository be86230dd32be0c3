using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Common
{
    /// <summary>
    /// 通用工具类：字符串
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 字符串是否为 null 或空
        /// </summary>
        public static bool StrIsNullOrEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 字符串是否为 null、空或只有空白
        /// </summary>
        public static bool StrIsNullOrEmptyNoSpace(string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// 按分隔符拆分字符串（分隔符可为多字符），空串得到空数组
        /// </summary>
        public static string[] SplitString(string strContent, string strSplit)
        {
            if (string.IsNullOrEmpty(strContent))
            {
                return new string[0];
            }
            if (string.IsNullOrEmpty(strSplit))
            {
                return new[] { strContent };
            }
            return strContent.Split(new[] { strSplit }, StringSplitOptions.None);
        }

        /// <summary>
        /// 连接数组元素；separator 含 {0} 时作为每个元素的格式（{0} 为值，{1} 为文本）
        /// </summary>
        public static string ConvertArrayToString(Array array, string separator)
        {
            if (array == null)
            {
                return "";
            }
            IEnumerable<object> items = array.Cast<object>();
            if (separator != null && separator.Contains("{0}"))
            {
                return string.Concat(items.Select(o => string.Format(separator, o, o)));
            }
            return string.Join(separator, items);
        }

        /// <summary>
        /// 字符串是否在数组中（区分大小写）
        /// </summary>
        public static bool InArray(string str, string[] stringArray)
        {
            return stringArray != null && Array.IndexOf(stringArray, str) >= 0;
        }

        /// <summary>
        /// 字符串在数组中的下标（不区分大小写），不在为 -1
        /// </summary>
        public static int GetInArrayIndex(string str, string[] stringArray)
        {
            if (stringArray == null)
            {
                return -1;
            }
            return Array.FindIndex(stringArray, s => string.Equals(s, str, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 从 startIndex 起截取到末尾
        /// </summary>
        public static string CutString(string str, int startIndex)
        {
            return CutString(str, startIndex, int.MaxValue);
        }

        /// <summary>
        /// 从 startIndex 起截取至多 length 个字符（越界时取到末尾）
        /// </summary>
        public static string CutString(string str, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(str) || startIndex >= str.Length)
            {
                return "";
            }
            startIndex = Math.Max(0, startIndex);
            return str.Substring(startIndex, (int)Math.Min((long)length, str.Length - startIndex));
        }

        /// <summary>
        /// 按字节长度截取（汉字等非 ASCII 字符算 2），被截断时加上 tailString
        /// </summary>
        public static string GetSubString(string str, int length, string tailString)
        {
            if (string.IsNullOrEmpty(str) || length < 0)
            {
                return str ?? "";
            }
            int bytes = 0;
            for (int i = 0; i < str.Length; i++)
            {
                bytes += str[i] > 127 ? 2 : 1;
                if (bytes > length)
                {
                    return str.Substring(0, i) + tailString;
                }
            }
            return str;
        }

        /// <summary>
        /// 正则替换（不区分大小写）
        /// </summary>
        public static string ReplaceString(string sourceString, string searchString, string replaceString)
        {
            return ReplaceString(sourceString, searchString, replaceString, true);
        }

        /// <summary>
        /// 正则替换，可选是否区分大小写
        /// </summary>
        public static string ReplaceString(string sourceString, string searchString, string replaceString, bool isCaseInsensetive)
        {
            if (string.IsNullOrEmpty(sourceString) || string.IsNullOrEmpty(searchString))
            {
                return sourceString ?? "";
            }
            RegexOptions options = isCaseInsensetive ? RegexOptions.IgnoreCase : RegexOptions.None;
            return Regex.Replace(sourceString, searchString, replaceString ?? "", options);
        }

        /// <summary>
        /// 正则替换（不区分大小写，同 ReplaceString）
        /// </summary>
        public static string RegReplaceString(string sourceString, string searchString, string replaceString)
        {
            return ReplaceString(sourceString, searchString, replaceString, true);
        }

        /// <summary>
        /// 去掉 HTML 标签
        /// </summary>
        public static string RemoveHtml(string content)
        {
            return string.IsNullOrEmpty(content) ? "" : Regex.Replace(content, @"<[^>]*>", "");
        }

        /// <summary>
        /// HTML 编码
        /// </summary>
        public static string HtmlEncode(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }

        /// <summary>
        /// URL 编码（UTF-8）
        /// </summary>
        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str);
        }

        /// <summary>
        /// MD5（UTF-8 字节，32 位小写十六进制，不加盐）
        /// </summary>
        public static string MD5(string str)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }
}
