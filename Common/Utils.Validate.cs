using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 通用工具类：格式校验
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 是否为整数（可带负号）
        /// </summary>
        public static bool IsInt(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^-?\d+$");
        }

        /// <summary>
        /// 数组各项是否都为整数
        /// </summary>
        public static bool IsIntArray(string[] array)
        {
            return array != null && array.All(IsInt);
        }

        /// <summary>
        /// 是否为以逗号分隔的整数列表
        /// </summary>
        public static bool IsNumberList(string str)
        {
            return !string.IsNullOrEmpty(str) && IsIntArray(str.Split(','));
        }

        /// <summary>
        /// 是否为以逗号分隔的整数列表（同 IsNumberList）
        /// </summary>
        public static bool IsNumericList(string str)
        {
            return IsNumberList(str);
        }

        /// <summary>
        /// 是否为日期时间
        /// </summary>
        public static bool IsDateTime(string str)
        {
            DateTime dt;
            return DateTime.TryParse(str, out dt);
        }

        /// <summary>
        /// 是否为电子邮件地址
        /// </summary>
        public static bool IsEmail(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 是否为 http(s) 地址
        /// </summary>
        public static bool IsUrl(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^https?://[^\s/$.?#][^\s]*$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 是否只含字母、数字和下划线
        /// </summary>
        public static bool IsNormalChar(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[A-Za-z0-9_]+$");
        }
    }
}
