using System;

namespace BLL
{
    /// <summary>
    /// 参数转换
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// 参数转整数，不是整数时取默认值
        /// </summary>
        public static int GetIntParam(object value, int defaultValue)
        {
            int result;
            return value != null && int.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }
    }
}
