/*
 * Finds the watermark configuration file, keeps its deserialized list in one static slot, and
 * gives that slot to WatermarkConfig. The static constructor resolves the path, reads the file,
 * and records the file's last-write time. Both load methods pass that time by reference, the path
 * and the current instance to the inherited LoadConfig, then store its result back in the slot.
 * SaveConfig writes whatever the slot holds to the same path, so callers set the instance first.
 */
using System;
using System.IO;
using System.Web;
using Config;

namespace ConfigStorage
{
    internal class WatermarkFileManager : DefaultConfigFileManager
    {
        /// <summary>
        /// Holds the resolved path as an object and casts it to string on every read; null means no
        /// path has been resolved yet.
        /// </summary>
        public static object ConfigPath;

        private static object _ConfigInfo;

        private static object _ConfigInfoThreadLock;

        /// <summary>
        /// Written by the static constructor and passed by reference to LoadConfig, so the
        /// inherited loader can update it.
        /// </summary>
        private static DateTime _LastWriteTime;

        // 系统模块管理器存储xml数据定位，首先build bin目录下生成config目录，config里面放置xml文件的缓冲数据
        public static string GetConfigPath()
        {
            if (ConfigPath == null)
            {
                HttpContext context = HttpContext.Current;
                // Under a web request the path is mapped from the site; the second mapped path is
                // used only when no file exists at the first.
                if (context != null)
                {    //web,组合完整路径并返回bin目录下面所对应的config目录
                    ConfigPath = context.Server.MapPath(CoreConst.CmsUrl1450);
                    if (!File.Exists((string)ConfigPath))
                    {
                        ConfigPath = context.Server.MapPath(CoreConst.CmsUrl1504);
                    }
                }
                else
                {// App
                    ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CoreConst.CmsUrl1556);
                }
                // Only the last candidate is checked here, and its absence raises a CMSException.
                if (!File.Exists((string)ConfigPath))
                {
                    throw new Common.CMSException(CoreConst.CmsUrl1606);
                }
            }
            return (string)ConfigPath;
        }

        /// <summary>
        /// 配置信息
        /// </summary>
        public static IConfigInfo GetConfigInstance()
        {
            return (IConfigInfo)_ConfigInfo;
        }

        public static void SetConfigInstance(object value)
        {
            // A value of any other type throws InvalidCastException; null passes the cast.
            _ConfigInfo = (WatermarkConfigListInfo)value;
        }

        /// <summary>
        /// Runs once before first use; if the path check throws, the type fails to initialize and
        /// every later use throws TypeInitializationException.
        /// </summary>
        static WatermarkFileManager()
        {
            _ConfigInfoThreadLock = new object();
            _ConfigInfo = (WatermarkConfigListInfo)DeserializeInfo(GetConfigPath(), typeof(WatermarkConfigListInfo));
            _LastWriteTime = File.GetLastWriteTime(GetConfigPath());
        }

        /// <summary>
        /// 数据反序列化为对象
        /// </summary>
        /// <returns></returns>
        public static WatermarkConfigListInfo LoadWatermarkConfig()
        {
            SetConfigInstance(LoadConfig(ref _LastWriteTime, GetConfigPath(), GetConfigInstance()));

            return GetConfigInstance() as WatermarkConfigListInfo;
        }
        /// <summary>
        /// 重新加载xml数据文件目录信息表
        /// </summary>
        /// <returns></returns>
        public static WatermarkConfigListInfo LoadWatermarkConfigUncached()
        {
            // Differs from LoadWatermarkConfig only by the extra false argument given to
            // LoadConfig.
            SetConfigInstance(LoadConfig(ref _LastWriteTime, GetConfigPath(), GetConfigInstance(), false/*不一致*/));

            return GetConfigInstance() as WatermarkConfigListInfo;
        }

        /// <summary>
        /// 表的保存，对象序列化为数据
        /// </summary>
        /// <returns></returns>
        public override bool SaveConfig()
        {
            // Writes the instance currently in the slot, which WatermarkConfig.SaveConfig sets
            // just before calling this.
            return SaveConfig(GetConfigPath(), GetConfigInstance());
        }
    }
}
