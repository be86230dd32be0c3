namespace Common
{
    /// <summary>
    /// 标准类型转换
    /// </summary>
    public static class StdConvert
    {
        /// <summary>
        /// 转为整数，失败为 0
        /// </summary>
        public static int ToInt32(string str)
        {
            return Utils.StrToInt(str, 0);
        }
    }
}
