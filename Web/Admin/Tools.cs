using System;
using System.IO;
using System.Net;
using Common;

namespace Web.Admin
{
    /// <summary>
    /// 在线升级、远程图片本地化与附件链接过滤用到的小工具
    /// </summary>
    internal static class Tools
    {
        /// <summary>
        /// 转整数，不能转时为 0
        /// </summary>
        public static int ToInt(string value)
        {
            return Utils.StrToInt(value, 0);
        }

        /// <summary>
        /// 随机的小写字母与数字串（用作文件名、目录名）
        /// </summary>
        public static string GetRandom(int length)
        {
            return Utils.CreateAuthStr(length).ToLower();
        }

        /// <summary>
        /// 下载到文件；远程答复出错（如 404）时返回 false
        /// </summary>
        public static bool Download(string url, string path)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, path);
                }
            }
            catch (WebException)
            {
                return false;
            }
            return File.Exists(path) && new FileInfo(path).Length > 0;
        }

        /// <summary>
        /// 删除文件或目录（含内容）
        /// </summary>
        public static void DelFile(string path)
        {
            Utils.DelFolder(path);
            Utils.DelFile(path);
        }
        /// <summary>
        /// HTML 编码
        /// </summary>
        public static string StrToHtml(string str)
        {
            return Utils.HtmlEncode(str);
        }

        /// <summary>
        /// 取得远程地址的答复（GET）
        /// </summary>
        public static WebResponse GetHttpWebResponse(string url)
        {
            return WebRequest.Create(url).GetResponse();
        }

        /// <summary>
        /// 字符串为空时取默认值
        /// </summary>
        public static string GetStrValue(string str, string defaultValue)
        {
            return string.IsNullOrEmpty(str) ? defaultValue : str;
        }

        /// <summary>
        /// 文件的字节数，不是文件时为 0
        /// </summary>
        public static long GetFileLenght(string path)
        {
            return Utils.GetFileSize(path);
        }
    }
}
