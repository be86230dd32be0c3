using System.Text;

namespace Common
{
    /// <summary>
    /// 汉字转拼音（取 GB2312 一级汉字的拼音首字母）
    /// </summary>
    public static class Hz2Py
    {
        /// <summary>
        /// 各首字母在 GB2312 中的起始区位码
        /// </summary>
        private static readonly int[] AreaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };

        private const string Letters = "abcdefghjklmnopqrstwxyz";

        /// <summary>
        /// 转换：字母、数字原样保留（转小写），汉字转拼音首字母，其余字符去掉
        /// </summary>
        public static string Convert(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str ?? "")
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                    {
                        sb.Append(char.ToLower(c));
                    }
                }
                else
                {
                    sb.Append(Initial(c));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 单个汉字的拼音首字母，查不到为空
        /// </summary>
        private static string Initial(char c)
        {
            byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(c.ToString());
            if (bytes.Length != 2)
            {
                return "";
            }
            int code = bytes[0] * 256 + bytes[1];
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= AreaCodes[i] && code < AreaCodes[i + 1])
                {
                    return Letters[i].ToString();
                }
            }
            return "";
        }
    }
}
