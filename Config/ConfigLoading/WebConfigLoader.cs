/*
 * Holds one process-wide copy of the web group list read from a config file, refreshed through the
 * inherited LoadConfig and written back through SaveConfig. Path, file time and loaded object are
 * all static, so every caller and instance shares them.
 */
using System;
using System.IO;
using System.Web;
using Config;

namespace ConfigLoading
{
    /// <summary>
    /// WebGroup配置文件管理
    /// </summary>
    internal class WebConfigLoader : DefaultConfigFileManager
    {
        private static object configInfo;
        private static object lockHelper = new object();
        public static object configPath = null;
        /// <summary>
        /// Passed by ref to LoadConfig, which can therefore update the remembered last-write time
        /// between calls.
        /// </summary>
        private static DateTime fileTime;

        static WebConfigLoader()
        {
            fileTime = File.GetLastWriteTime(ResolveConfigPath());
            configInfo = (WebGroupConfigListInfo)DeserializeInfo(ResolveConfigPath(), typeof(WebGroupConfigListInfo));
        }

        public static IConfigInfo GetConfigInfo()
        {
            return (IConfigInfo)configInfo;
        }

        public static void SetConfigInfo(object value)
        {
            // A value that is neither null nor a WebGroupConfigListInfo throws
            // InvalidCastException here.
            configInfo = (WebGroupConfigListInfo)value;
        }

        public static string ResolveConfigPath()
        {
            // The path is resolved only once and cached; later calls return it without checking
            // the file again.
            if (configPath == null)
            {
                HttpContext context = HttpContext.Current;

                if (context != null)
                {
                    configPath = context.Server.MapPath(Resources.StringTable.Get(2006));

                    // Inside a web request a second mapped path is tried when the first does not
                    // exist; outside one, the application base directory is used.
                    if (!File.Exists((string)configPath))
                    {
                        configPath = context.Server.MapPath(Resources.StringTable.Get(2058));
                    }
                }
                else
                {
                    configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.StringTable.Get(2108));
                }

                if (!File.Exists((string)configPath))
                {
                    throw new Common.CMSException(Resources.StringTable.Get(2156));
                }
            }
            return (string)configPath;
        }

        public static WebGroupConfigListInfo LoadWebGroupList()
        {
            SetConfigInfo(LoadConfig(ref fileTime, ResolveConfigPath(), GetConfigInfo()));

            return GetConfigInfo() as WebGroupConfigListInfo;
        }

        public static WebGroupConfigListInfo ReloadWebGroupList()
        {
            SetConfigInfo(LoadConfig(ref fileTime, ResolveConfigPath(), GetConfigInfo(), false));

            return GetConfigInfo() as WebGroupConfigListInfo;
        }

        public override bool SaveConfig()
        {
            // Saves whatever object is currently stored, so callers set it with SetConfigInfo
            // first.
            return SaveConfig(ResolveConfigPath(), GetConfigInfo());
        }
    }
}
