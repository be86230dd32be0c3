using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 通用工具类：文件与目录（参数为物理路径，CreateFolder/CreatFile/CopyFolder 另接受虚拟路径）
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
        /// 目录是否存在
        /// </summary>
        public static bool FolderExists(string folder)
        {
            return Directory.Exists(folder);
        }

        /// <summary>
        /// 目录是否存在（同 FolderExists）
        /// </summary>
        public static bool DirectoryExists(string folder)
        {
            return Directory.Exists(folder);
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
        /// 删除文件（同 DelFile）
        /// </summary>
        public static void FileDelete(string filename)
        {
            DelFile(filename);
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
        /// 复制目录（虚拟或物理路径），overwrite 为是否覆盖已有文件
        /// </summary>
        public static void CopyFolder(string sourcePath, string destPath, bool overwrite)
        {
            string src = GetMapPath(sourcePath), dst = GetMapPath(destPath);
            if (!Directory.Exists(src))
            {
                return;
            }
            Directory.CreateDirectory(dst);
            foreach (string file in Directory.GetFiles(src))
            {
                string target = Path.Combine(dst, Path.GetFileName(file));
                if (overwrite || !File.Exists(target))
                {
                    File.Copy(file, target, true);
                }
            }
            foreach (string dir in Directory.GetDirectories(src))
            {
                CopyFolder(dir, Path.Combine(dst, Path.GetFileName(dir)), overwrite);
            }
        }

        /// <summary>
        /// 目录下全部文件名（ToString() 为 "|" 连接的名称，可隐式转为 string[] 完整路径）
        /// </summary>
        public static NameList GetAllFile(string folder)
        {
            return new NameList(Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0]);
        }

        /// <summary>
        /// 目录下全部子目录名（ToString() 为 "|" 连接的名称，可隐式转为 string[] 完整路径）
        /// </summary>
        public static NameList GetAllFolder(string folder)
        {
            return new NameList(Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0]);
        }

        /// <summary>
        /// 文件或目录列表
        /// </summary>
        public sealed class NameList
        {
            private readonly string[] paths;

            /// <summary>
            /// 以完整路径构造（按名称排序）
            /// </summary>
            public NameList(string[] fullPaths)
            {
                paths = fullPaths.OrderBy(p => p, StringComparer.Ordinal).ToArray();
            }

            /// <summary>
            /// 以 "|" 连接的名称（不含目录）
            /// </summary>
            public override string ToString()
            {
                return string.Join("|", paths.Select(Path.GetFileName).ToArray());
            }

            /// <summary>
            /// 转为完整路径数组
            /// </summary>
            public static implicit operator string[](NameList list)
            {
                return (string[])list.paths.Clone();
            }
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
        /// 文件上传（创建）时间
        /// </summary>
        public static DateTime GetFileUploadDateTime(string filename)
        {
            return File.Exists(filename) ? File.GetCreationTime(filename) : DateTime.Now;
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
        /// 读取文本文件（物理路径，UTF-8）
        /// </summary>
        public static string ReadFile(string filename)
        {
            return File.Exists(filename) ? File.ReadAllText(filename, Encoding.UTF8) : "";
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
        /// 写日志到 App_Data/Log/yyyyMMdd.log
        /// </summary>
        public static void WriteLog(string message, string category)
        {
            string file = GetMapPath("/App_Data/Log/" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + category + "\t" + message + Environment.NewLine;
            File.AppendAllText(file, line, Encoding.UTF8);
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
