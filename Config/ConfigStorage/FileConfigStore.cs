/*
 * Holds one process-wide copy of the menu configuration, deserialized from MenuConfig.xml on first
 * use of the type, together with the file's last write time. ConfigFilePath finds the file once
 * and caches its location. The load and reload methods pass the stored timestamp by reference and
 * the current copy to the inherited LoadConfig, then keep whatever it returns as the new current
 * copy. Saving writes the current copy back to that same path.
 */
using System;
using System.IO;
using System.Web;
using Common;
using Config;

namespace ConfigStorage
{
	/// <summary>
	/// 配置文件管理
	/// 对DefaultConfigFileManager进行封装，提供静态方法调用，简化调用过程
	/// </summary>
	internal class FileConfigStore : DefaultConfigFileManager	
	{
		private static object lockResource = new object();
        private static MenuConfigListInfo _MenuConfigInfo;
        /// <summary>
        /// Passed by reference to LoadConfig, so the inherited loader can both read and replace it
        /// between calls.
        /// </summary>
        private static DateTime LastWriteTime;
        public static object ConfigPath = null;
        
		static FileConfigStore()
		{
            // Runs on first use of the type; if the path cannot be resolved, the exception
            // surfaces as a type initialization failure.
            LastWriteTime = File.GetLastWriteTime(ConfigFilePath);
            _MenuConfigInfo = (MenuConfigListInfo)DeserializeInfo(ConfigFilePath, typeof(MenuConfigListInfo));
		}

		public static IConfigInfo GetCurrentConfigInfo()
		{
            return _MenuConfigInfo;
		}

		public static void SetCurrentConfigInfo(object value)
		{
            _MenuConfigInfo = (MenuConfigListInfo)value;
		}

        public static string ConfigFilePath
        {
            get
            {
                // The path is resolved only on the first call, and later calls return the cached
                // string without touching the file system. Under a web request it tries the
                // site-root Config folder and then the MenuEditor one; otherwise it uses the
                // application base directory.
                if (ConfigPath == null)
                {
                    HttpContext context = HttpContext.Current;

                    if (context != null)
                    {
                        ConfigPath = context.Server.MapPath(@"/Config/MenuConfig.xml");
                        if (!File.Exists((string)ConfigPath))
                            ConfigPath = context.Server.MapPath(@"/MenuEditor/Config/MenuConfig.xml");
                    }
                    else
                    {
                        ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config/MenuConfig.xml");
                    }

                    if (!File.Exists((string)ConfigPath))
                        throw new CMSException("配置文件没有找到，请检查!");
                }

                return (string)ConfigPath;

            }
        }
		/// <summary>
		/// 以DateTime缓存管理方式来反序列化菜单配置文件MenuConfig.xml
		/// </summary>
		/// <returns>MenuConfigListInfo 类型的文实体，通过转换处理应用程序都可以根据此类获取配置文件的具体配置信息</returns>
		public static MenuConfigListInfo LoadMenuConfig()
		{
			SetCurrentConfigInfo(LoadConfig(ref LastWriteTime, ConfigFilePath, GetCurrentConfigInfo()));
            return GetCurrentConfigInfo() as MenuConfigListInfo;
		}

		/// <summary>
		/// 反序列化菜单配置文件MenuConfig.xml
		/// </summary>
		public static MenuConfigListInfo ReloadMenuConfig()
		{
			SetCurrentConfigInfo(LoadConfig(ref LastWriteTime, ConfigFilePath, GetCurrentConfigInfo(), false));
            return GetCurrentConfigInfo() as MenuConfigListInfo;
		}

		public override bool SaveConfig()
		{
			return SaveConfig(ConfigFilePath, GetCurrentConfigInfo());
		}
	}
}
