/*
 * Keeps one process-wide copy of the filter configuration from Config/Filter.config in static
 * fields, together with the file's last write time. The static constructor resolves the path,
 * records the timestamp and deserializes the file as FilterConfigInfo, so the first use of the
 * class fails if the file cannot be found. The load methods pass the timestamp by ref, the path
 * and the current object to the inherited LoadConfig, then store whatever it returns. SaveConfig
 * writes the current object back to the same path.
 */
using System;
using System.Resources;
using System.IO;
using System.Web;
using Common;
using Config;

namespace MenuConfigLoading
{
    class MenuConfigManager : DefaultConfigFileManager
    {
        static object configInfo;
        static object obj;
        /// <summary>
        /// The static constructor replaces this value; it is then passed by ref to LoadConfig, so
        /// that call can update it.
        /// </summary>
        static DateTime configLastWriteTime = new DateTime();
        public static object ConfigFilePath2;

        static MenuConfigManager()
        {
            #region 静态构造函数
            obj = new object();
            ConfigFilePath2 = null;
            configLastWriteTime = File.GetLastWriteTime(ResolveConfigPath());
            configInfo = DeserializeInfo(ResolveConfigPath(), typeof(FilterConfigInfo));
            #endregion
        }


        public static IConfigInfo GetConfigInfo()
        {
            return (IConfigInfo)configInfo;
        }

        public static void SetConfigInfo(object value)
        {
            // The cast accepts null but throws InvalidCastException for any other type, so
            // configInfo only ever holds a FilterConfigInfo or null.
            configInfo = (FilterConfigInfo)value;
        }

        public static string ResolveConfigPath()
        {
            #region 获取AppData的物理路径
            HttpContext context = HttpContext.Current;

            // The path is worked out once and cached in ConfigFilePath2; in a web request the
            // app-relative path is tried before the site-root one.
            if (ConfigFilePath2 == null)
            {
                if (context != null)//web环境
                {
                    ConfigFilePath2 = context.Server.MapPath(@"~/Config/Filter.config");
                    if (!File.Exists((string)ConfigFilePath2))
                    {
                        ConfigFilePath2 = context.Server.MapPath(@"/Config/Filter.config");
                    }
                }
                else
                {
                    ConfigFilePath2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config/Filter.config");//window环境
                }
                if (!File.Exists((string)ConfigFilePath2))
                {
                    throw new CMSException("文件路径为空");
                }
            }
            return (string)ConfigFilePath2;
            #endregion

        }

        public static FilterConfigInfo LoadFilterConfig()
        {
            SetConfigInfo(LoadConfig(ref configLastWriteTime, ResolveConfigPath(), GetConfigInfo()));
            return GetConfigInfo() as FilterConfigInfo;
        }

        public static FilterConfigInfo LoadFilterConfigUnchecked()
        {
            SetConfigInfo(LoadConfig(ref configLastWriteTime, ResolveConfigPath(), GetConfigInfo(), false));
            return GetConfigInfo() as FilterConfigInfo;
        }

        public override bool SaveConfig()
        {
            return SaveConfig(ResolveConfigPath(), GetConfigInfo());
        }
    }

   
}
