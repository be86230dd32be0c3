using System;
using Common;
using Config;

namespace Persistence
{
    /// <summary>
    /// 授权配置文件管理（/Config/Authorize.config）
    /// </summary>
    internal class ConfigSerializer : DefaultConfigFileManager
    {
        private static DateTime _filetime;

        /// <summary>
        /// 当前授权配置（不与其它配置共用基类的静态成员）
        /// </summary>
        public static new IConfigInfo ConfigInfo { get; set; } = new AuthorizeConfigInfo();

        /// <summary>
        /// 配置文件路径，文件不存在时抛出异常
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                string path = Utils.GetMapPath(Const.Const_Config_Folder + "/Authorize.config");
                if (!System.IO.File.Exists(path))
                {
                    throw new CMSException("系统中缺少授权配置文件（/Config/Authorize.config）");
                }
                return path;
            }
        }

        /// <summary>
        /// 文件有变化时重新读取
        /// </summary>
        public static IConfigInfo LoadConfig()
        {
            return ConfigInfo = LoadConfig(ref _filetime, ConfigPath, ConfigInfo, true);
        }

        /// <summary>
        /// 强制重新读取
        /// </summary>
        public static IConfigInfo LoadRealConfig()
        {
            return ConfigInfo = LoadConfig(ref _filetime, ConfigPath, ConfigInfo, false);
        }

        public override bool SaveConfig()
        {
            return SaveConfig(ConfigPath, ConfigInfo);
        }
    }
}
