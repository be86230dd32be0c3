using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// 通用工具类：随机串
    /// </summary>
    public static partial class Utils
    {
        private const string AuthChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// 生成指定长度的随机字母数字串
        /// </summary>
        public static string CreateAuthStr(int len)
        {
            byte[] bytes = new byte[len];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            StringBuilder sb = new StringBuilder(len);
            foreach (byte b in bytes)
            {
                sb.Append(AuthChars[b % AuthChars.Length]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 随机密钥（32 位随机字母数字串）
        /// </summary>
        public static string CreateRandom
        {
            get { return CreateAuthStr(32); }
        }
    }
}
