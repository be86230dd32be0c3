using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 通用工具类：文件与目录（参数为物理路径，CreateFolder/CreatFile 另接受虚拟路径）
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        public static bool FileExists(string filename)
        {
            return File.Exists(filename);
        }

        /// <summary>
        /// 创建目录（已存在则不做事），路径按站点根目录映射
        /// </summary>
        public static void CreateFolder(string folderPath)
        {
            string path = GetMapPath(folderPath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 删除文件（不存在则不做事）
        /// </summary>
        public static void DelFile(string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }

        /// <summary>
        /// 删除目录及其内容
        /// </summary>
        public static void DelFolder(string folder)
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// 复制文件（覆盖目标），目标目录不存在时创建
        /// </summary>
        public static bool BackupFile(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
            File.Copy(sourceFileName, destFileName, true);
            return true;
        }

        /// <summary>
        /// 目录下全部文件名（不含目录，按名称排序，以 "|" 连接）
        /// </summary>
        public static string GetAllFile(string folder)
        {
            return JoinNames(Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0]);
        }

        /// <summary>
        /// 目录下全部子目录名（不含目录，按名称排序，以 "|" 连接）
        /// </summary>
        public static string GetAllFolder(string folder)
        {
            return JoinNames(Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0]);
        }

        /// <summary>
        /// 完整路径按名称排序，以 "|" 连接名称
        /// </summary>
        private static string JoinNames(string[] fullPaths)
        {
            return string.Join("|", fullPaths.OrderBy(p => p, StringComparer.Ordinal).Select(Path.GetFileName).ToArray());
        }

        /// <summary>
        /// 文件扩展名（小写，不含点）
        /// </summary>
        public static string GetFileExtName(string filename)
        {
            if (StrIsNullOrEmpty(filename) || filename.IndexOf('.') < 0)
            {
                return "";
            }
            return filename.Substring(filename.LastIndexOf('.') + 1).ToLower();
        }

        /// <summary>
        /// 文件大小（字节），不存在为 0
        /// </summary>
        public static long GetFileSize(string filename)
        {
            return File.Exists(filename) ? new FileInfo(filename).Length : 0;
        }

        /// <summary>
        /// 文件最后修改时间
        /// </summary>
        public static DateTime GetFileWriteTime(string filename)
        {
            return File.Exists(filename) ? File.GetLastWriteTime(filename) : DateTime.Now;
        }

        /// <summary>
        /// 读取文本文件（UTF-8），路径按站点根目录映射；不存在时为空
        /// </summary>
        public static string GetFileText(string path)
        {
            return GetFileText(path, Encoding.UTF8);
        }

        /// <summary>
        /// 以指定编码读取文本文件，路径按站点根目录映射；不存在时为空
        /// </summary>
        public static string GetFileText(string path, Encoding encoding)
        {
            string file = GetMapPath(path);
            return File.Exists(file) ? File.ReadAllText(file, encoding) : "";
        }

        /// <summary>
        /// 写入文本文件（物理路径，UTF-8，覆盖）
        /// </summary>
        public static void WriteFile(string content, string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            File.WriteAllText(filename, content, new UTF8Encoding(false));
        }

        /// <summary>
        /// 创建（覆盖）文本文件，路径按站点根目录映射
        /// </summary>
        public static void CreatFile(string path, string content)
        {
            WriteFile(content, GetMapPath(path));
        }

        /// <summary>
        /// 字节数转为易读大小，如 "1.25 MB"
        /// </summary>
        public static string GetAutoSizeString(long size, int roundCount)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = size;
            int i = 0;
            while (value >= 1024 && i < units.Length - 1)
            {
                value /= 1024;
                i++;
            }
            return Math.Round(value, roundCount) + " " + units[i];
        }
    }
}
