using System;
using System.Security.Cryptography;
using System.Text;

namespace Web.Helpers
{
    /// <summary>
    /// 后台 Cookie 值的对称加密（AES，密钥取安装时生成的 WebSiteConfigInfo.AdminCookieKey），结果可放进 URL/Cookie
    /// </summary>
    public static class UrlEncrypt
    {
        /// <summary>
        /// 由站点配置的 AdminCookieKey 得到 AES 密钥
        /// </summary>
        private static byte[] Key
        {
            get
            {
                string key = Config.WebSiteConfig.GetConfig().AdminCookieKey ?? "";
                using (SHA256 sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes("CMS:" + key));
                }
            }
        }

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(all).Replace('+', '-').Replace('/', '_').TrimEnd('=');
            }
        }

        /// <summary>
        /// 解密，密文无效时返回空串
        /// </summary>
        public static string Decrypt(string text)
        {
            try
            {
                string b64 = (text ?? "").Replace('-', '+').Replace('_', '/');
                b64 = b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=');
                byte[] all = Convert.FromBase64String(b64);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Key;
                    byte[] iv = new byte[16];
                    Buffer.BlockCopy(all, 0, iv, 0, 16);
                    aes.IV = iv;
                    byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
