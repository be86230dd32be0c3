using System;
using System.IO;
using System.Web;
using Common;
using Config;

namespace PluginConfiguration
{
    internal class PluginConfigManager : DefaultConfigFileManager
    {
        /// <summary>
        /// The setter casts to PluginConfigListInfo, so assigning a non-null IConfigInfo of any
        /// other type throws InvalidCastException, while null passes through.
        /// </summary>
        public static IConfigInfo PluginConfig
        {
            get
            {
                return (IConfigInfo)_BizConfig;
            }
            set
            {
                _BizConfig = (PluginConfigListInfo)value;
            }
        }

        private static object _BizConfig;

        private static object _lockConfig = new object();

        /// <summary>
        /// Last-write time of the config file, passed by ref to LoadConfig so that call can read
        /// and update it.
        /// </summary>
        private static DateTime ConfigTimeStamp;

        public static object configPath;

        /// <summary>
        ///     the serilize path;
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                // The path is resolved once and cached in configPath, and later reads return the
                // cached string.
                if (configPath == null)
                {
                    HttpContext httpContext = HttpContext.Current;
                    // Outside a web request the path is built from the application base directory;
                    // inside one, /Config/Config.xml is tried first and /Config.xml at the site
                    // root is the fallback.
                    if (httpContext == null)
                    {
                        AppDomain appDomain = AppDomain.CurrentDomain;
                        configPath = Path.Combine((string)appDomain.BaseDirectory, ("Config/Config.xml"));
                    }
                    else
                    {
                        configPath = httpContext.Server.MapPath(("/Config/Config.xml"));
                        if (!File.Exists((string)configPath))
                        {
                            configPath = httpContext.Server.MapPath(("/Config.xml"));
                        }
                    }
                    if (!File.Exists((string)configPath))
                    {
                        throw new CMSException(
                            "Error : Can not find the Config.xml file.\r\nPlease Check your configuration.");
                    }
                }

                return (string)configPath;
            }
        }

        /// <summary>
        /// This runs before any static member is first used; if the file is missing, the
        /// CMSException surfaces wrapped in TypeInitializationException and the type stays
        /// unusable.
        /// </summary>
        static PluginConfigManager()
        {
            configPath = null;

            ConfigTimeStamp = File.GetLastWriteTime((string)ConfigPath);

            _BizConfig = (PluginConfigListInfo)DeserializeInfo((string)ConfigPath, typeof (PluginConfigListInfo));
        }

        /// <summary>
        /// Reload the config and check the file timestamp by the way.
        /// </summary>
        /// <returns></returns>
        public static PluginConfigListInfo LoadPluginConfig()
        {
            // The result of LoadConfig goes back through the PluginConfig setter's cast, so the
            // as-cast below yields null only when LoadConfig returns null.
            PluginConfig = DefaultConfigFileManager.LoadConfig(ref ConfigTimeStamp, ConfigPath, PluginConfig);
            return PluginConfig as PluginConfigListInfo;
        }

        public static PluginConfigListInfo LoadPluginConfigUncached()
        {
            // This is the same call as in LoadPluginConfig except for the extra false argument to
            // LoadConfig.
            PluginConfig = DefaultConfigFileManager.LoadConfig(ref ConfigTimeStamp, ConfigPath, PluginConfig, false);
            return PluginConfig as PluginConfigListInfo;
        }

        public override bool SaveConfig()
        {
            // The instance override writes the shared static config to the resolved path.
            return SaveConfig(ConfigPath, PluginConfig);
        }

        public PluginConfigManager()
        {
        }
    }
}
