using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 通用工具类：类型转换
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 转为整数，失败为 0
        /// </summary>
        public static int StrToInt(string str)
        {
            return StrToInt(str, 0);
        }

        /// <summary>
        /// 转为整数，失败为 defValue（接受 "12.0" 这类小数写法，取整数部分）
        /// </summary>
        public static int StrToInt(string str, int defValue)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return defValue;
            }
            int result;
            if (int.TryParse(str.Trim(), out result))
            {
                return result;
            }
            decimal d;
            if (decimal.TryParse(str.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d) && d >= int.MinValue && d <= int.MaxValue)
            {
                return (int)d;
            }
            return defValue;
        }

        /// <summary>
        /// 对象转为整数，失败为 defValue
        /// </summary>
        public static int StrToInt(object obj, int defValue)
        {
            return obj == null || obj is DBNull ? defValue : StrToInt(obj.ToString(), defValue);
        }

        /// <summary>
        /// 对象转为整数，失败为 0
        /// </summary>
        public static int ObjectToInt(object obj)
        {
            return StrToInt(obj, 0);
        }

        /// <summary>
        /// 转为整数，失败为 0（同 StrToInt）
        /// </summary>
        public static int ToInt(string str)
        {
            return StrToInt(str, 0);
        }

        /// <summary>
        /// 转为单精度数，失败为 0
        /// </summary>
        public static float StrToFloat(string str)
        {
            float result;
            return float.TryParse((str ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// 转为布尔值："true"/"1" 为真，"false"/"0" 为假，其余为 defValue
        /// </summary>
        public static bool StrToBool(string str, bool defValue)
        {
            string s = (str ?? "").Trim().ToLower();
            if (s == "true" || s == "1")
            {
                return true;
            }
            if (s == "false" || s == "0")
            {
                return false;
            }
            return defValue;
        }

        /// <summary>
        /// 对象转为布尔值，失败为 defValue
        /// </summary>
        public static bool StrToBool(object obj, bool defValue)
        {
            return obj == null || obj is DBNull ? defValue : StrToBool(obj.ToString(), defValue);
        }

        /// <summary>
        /// 对象转为布尔值，失败为 defValue
        /// </summary>
        public static bool ObjectToBool(object obj, bool defValue)
        {
            return StrToBool(obj, defValue);
        }

        /// <summary>
        /// 转为日期，失败为当前时间
        /// </summary>
        public static DateTime StrToDateTime(string str)
        {
            return StrToDateTime(str, DateTime.Now);
        }

        /// <summary>
        /// 转为日期，失败为 defValue（也接受 "yyyy-MM-dd H m s" 这种以空格分隔时分秒的写法）
        /// </summary>
        public static DateTime StrToDateTime(string str, DateTime defValue)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return defValue;
            }
            string s = Regex.Replace(str.Trim(), @"^(\S+) (\d{1,2}) (\d{1,2}) (\d{1,2})$", "$1 $2:$3:$4");
            DateTime result;
            return DateTime.TryParse(s, out result) ? result : defValue;
        }

        /// <summary>
        /// 对象转为日期，失败为当前时间
        /// </summary>
        public static DateTime ObjectToDateTime(object obj)
        {
            return ObjectToDateTime(obj, DateTime.Now);
        }

        /// <summary>
        /// 对象转为日期，失败为 defValue
        /// </summary>
        public static DateTime ObjectToDateTime(object obj, DateTime defValue)
        {
            if (obj is DateTime)
            {
                return (DateTime)obj;
            }
            return obj == null || obj is DBNull ? defValue : StrToDateTime(obj.ToString(), defValue);
        }
    }
}
