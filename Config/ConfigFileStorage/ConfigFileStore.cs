/*
 * Loads, caches and saves the schedule configuration held in a single XML file. The static
 * constructor resolves the file path, records the file's last write time and deserializes the file
 * into a shared ScheduleConfigInfo. Later callers read and replace that shared object through the
 * get and set methods. LoadScheduleConfig hands the stored read time to the base class's
 * LoadConfig, and SaveConfig writes the current object back to the same path.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Common;
using Config;


namespace ConfigFileStorage
{
    class ConfigFileStore : DefaultConfigFileManager
    {
        /*定义成员变量， 和约定相关参数*/

        private static ScheduleConfigInfo _configinfo;

        /// <summary>
        /// 缓存的存储路径
        /// </summary>
        public static Object ConfigPath;

        /// <summary>
        /// 配置文件的最新访问时间
        /// </summary>
        private static DateTime _configlastreadtime;

        /// <summary>
        /// If the file is missing, the exception from GetConfigPath escapes the static constructor,
        /// so the first use of the type fails with a TypeInitializationException.
        /// </summary>
        static ConfigFileStore()
        {
            // Clearing the path makes GetConfigPath fall back to the default location in the
            // config folder.
            ConfigPath = null;
            _configlastreadtime = File.GetLastWriteTime(GetConfigPath());
            _configinfo = (ScheduleConfigInfo)DeserializeInfo(GetConfigPath(), typeof(ScheduleConfigInfo));
        }

        public static IConfigInfo GetCurrentConfig()
        {
            return _configinfo;
        }

        public static void SetCurrentConfig(object value)
        {
            _configinfo = (ScheduleConfigInfo)value;
        }

        /// <summary>
        /// 获取配置文件的路径
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath()
        {
            if (ConfigPath == null)
            {
                //从默认的位置去读取
                ConfigPath = Utils.GetMapPath(Const.Const_Config_Folder + "/event.config");
            }

            // The file is checked on every call, not only when the path is first resolved, so
            // deleting the file later also throws.
            if (!File.Exists((string)ConfigPath))
            {
                throw new CMSException("Schedule config file not found.");
            }

            return (string)ConfigPath;
        }

        /// <summary>
        /// 载入配置文件， 能支持热加载。。。当修改了 配置文件之后， 会重新载入配置文件
        /// </summary>
        /// <returns></returns>
        public static ScheduleConfigInfo LoadScheduleConfig()
        {
            // The read time is passed by reference so that LoadConfig can update it after reading.
            SetCurrentConfig(LoadConfig(ref _configlastreadtime, GetConfigPath(), GetCurrentConfig(), true));

            return GetCurrentConfig() as ScheduleConfigInfo; 
        }

        //实现接口定义， 将XML保存到文件当中去
        public override bool SaveConfig()
        {
            return SaveConfig(GetConfigPath(), GetCurrentConfig());
        }

    }
}
