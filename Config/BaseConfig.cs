using System;
using Common;

namespace Config
{
    /// <summary>
    /// 数据库配置信息（/Config/DB.config）
    /// </summary>
    [Serializable]
    public class BaseConfigInfo : IConfigInfo
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string Dbconnectstring { get; set; }

        /// <summary>
        /// 表前缀
        /// </summary>
        public string Tableprefix { get; set; }

        /// <summary>
        /// 数据库类型：SqlServer 或 Access
        /// </summary>
        public string Dbtype { get; set; }

        /// <summary>
        /// Access 数据库文件（如 /data/cms.mdb）
        /// </summary>
        public string Dbname { get; set; }

        /// <summary>
        /// 网站路径
        /// </summary>
        public string Webpath { get; set; }
    }

    /// <summary>
    /// 数据库配置文件管理
    /// </summary>
    internal class BaseConfigFileManager : DefaultConfigFileManager
    {
        private static IConfigInfo _configinfo = new BaseConfigInfo();
        private static DateTime _filetime;

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static string ConfigPath
        {
            get { return Utils.GetMapPath(Const.Const_Config_Folder + "/DB.config"); }
        }

        /// <summary>
        /// 读取配置文件，文件不存在时抛出异常
        /// </summary>
        public static BaseConfigInfo LoadConfig(bool checkTime)
        {
            if (!System.IO.File.Exists(ConfigPath))
            {
                throw new CMSException("系统中缺少数据库配置文件（/Config/DB.config）");
            }
            _configinfo = LoadConfig(ref _filetime, ConfigPath, _configinfo, checkTime);
            return (BaseConfigInfo)_configinfo;
        }

        public static bool SaveConfig(BaseConfigInfo info)
        {
            _configinfo = info;
            return new BaseConfigFileManager().SaveConfig(ConfigPath, info);
        }
    }

    /// <summary>
    /// 数据库配置
    /// </summary>
    public class BaseConfig
    {
        private static BaseConfigInfo _info;

        /// <summary>
        /// 得到配置
        /// </summary>
        public static BaseConfigInfo GetConfig()
        {
            return _info ?? (_info = BaseConfigFileManager.LoadConfig(false));
        }

        /// <summary>
        /// 重新读取配置文件
        /// </summary>
        public static void ResetConfig()
        {
            _info = BaseConfigFileManager.LoadConfig(false);
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static bool SaveConfig(BaseConfigInfo info)
        {
            bool ok = BaseConfigFileManager.SaveConfig(info);
            _info = info;
            return ok;
        }

        /// <summary>
        /// 数据库类型（SqlServer / Access）
        /// </summary>
        public static string GetDbType
        {
            get { return GetConfig().Dbtype; }
        }

        /// <summary>
        /// 表前缀
        /// </summary>
        public static string GetTablePrefix
        {
            get { return GetConfig().Tableprefix; }
        }

        /// <summary>
        /// Access 数据库文件路径
        /// </summary>
        public static string GetDBName
        {
            get { return GetConfig().Dbname; }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string GetDBConnectString
        {
            get { return GetConfig().Dbconnectstring; }
        }
    }
}
