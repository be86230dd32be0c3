/*
 * Locates, loads, caches and saves the table list file. The path is resolved once and cached. The
 * static constructor records the file's last write time and loads the file as the shared current
 * TableListInfo. The load methods pass that time by ref, with the current object, to the inherited
 * LoadConfig and make its result current. SaveConfig writes the current object back to the same
 * path.
 */
using System;
using System.Web;
using Common;
using System.IO;
using Config;

namespace ConfigStorage
{
    class FileConfigManager : DefaultConfigFileManager
    {
        static DateTime _datetime;
        static object _TableListInfo;
        static object _syncObject;
        public static string _xmlfilename;

        public static string GetConfigPath()
        {
            // The path is resolved and checked only while the cache is empty; later calls return
            // it directly.
            if (_xmlfilename == null)
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    // With a web request, the path is mapped from the site root; otherwise it is
                    // relative to the application base directory.
                    _xmlfilename = context.Server.MapPath("/Install/Config/TableList.Config");
                }
                else
                    _xmlfilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Install/Config/TableList.Config");

                if (!File.Exists(_xmlfilename))
                {
                    throw new CMSException("Config File Not Found : /Install/Config/TableList.Config !");
                }
            }

            return _xmlfilename;
        }

        static FileConfigManager()
        {
            _syncObject = new object();
            _xmlfilename = null;

            _datetime = File.GetLastWriteTime(GetConfigPath());
            _TableListInfo = (TableListInfo)DeserializeInfo(GetConfigPath(), typeof(TableListInfo));
        }

        public static IConfigInfo GetCurrentConfig()
        {
            return (IConfigInfo)_TableListInfo;
        }

        public static void SetCurrentConfig(object value)
        {
            // A value that is not a TableListInfo throws InvalidCastException; null is accepted.
            _TableListInfo = (TableListInfo)value;
        }

        public static TableListInfo LoadTableConfig()
        {
            SetCurrentConfig(DefaultConfigFileManager.LoadConfig(
                ref _datetime,
                GetConfigPath(),
                GetCurrentConfig()
                ));

            return GetCurrentConfig() as TableListInfo;
        }

        /// <summary>
        /// 加载实时配置文件
        /// </summary>
        public static TableListInfo LoadRealTableConfig()
        {
            SetCurrentConfig(DefaultConfigFileManager.LoadConfig(
                ref _datetime,
                GetConfigPath(),
                GetCurrentConfig(),
                false));

            return GetCurrentConfig() as TableListInfo;
        }
        
        public override bool SaveConfig()
        {
            return SaveConfig(GetConfigPath(), GetCurrentConfig());
        }
    }

}
