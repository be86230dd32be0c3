/*
 * Keeps watermark settings in two static caches: the list read from the configuration file and a
 * dictionary built from it, keyed by WebID. The static constructor fills both and starts a timer
 * that calls ResetConfig every minute. ResetConfig and ResetRealConfig load through the two
 * different loaders of WatermarkFileManager, build a new dictionary to one side, then swap the
 * list and the dictionary in. SaveConfig hands a list to the file manager and writes it to disk,
 * but leaves these caches alone until the next reset.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    #region 水印配置文件

    /// <summary>
    /// 水印配置信息(text)
    /// </summary>
    [Serializable]
    public class WatermarkConfigListInfo : Config.IConfigInfo
    {
        /// <summary>
        /// Starts as an empty list, so a newly built instance has no entries rather than null; the
        /// setter can still replace it, null included.
        /// </summary>
        private System.Collections.Generic.List<WatermarkConfigInfo> _WatermarkList = new System.Collections.Generic.List<WatermarkConfigInfo>();

        /// <summary>
        /// 模型对话框表
        /// </summary>
        public System.Collections.Generic.List<WatermarkConfigInfo> WatermarkList
        {
            get { return _WatermarkList; }
            set { _WatermarkList = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WatermarkConfigListInfo()
        {

        }
    }

    /// <summary>
    /// 模型对话框内存缓存
    /// </summary>
    [Serializable]
    public class WatermarkConfigInfoDic
    {
        private System.Collections.Generic.Dictionary<int, WatermarkConfigInfo> _WatermarkDic;

        /// <summary>
        /// 模型对话框表
        /// </summary>
        public System.Collections.Generic.Dictionary<int, WatermarkConfigInfo> WatermarkDic
        {
            get { return _WatermarkDic; }
            set { _WatermarkDic = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WatermarkConfigInfoDic()
        {
            // Every new instance gets an empty dictionary, so callers can add to WatermarkDic at
            // once.
            WatermarkDic = new System.Collections.Generic.Dictionary<int, WatermarkConfigInfo>();
        }
    }

    /// <summary>
    /// 水印配置管理
    /// </summary>
    public class WatermarkConfig
    {
        //计算实时模型《硬盘上的xml数据文件、内存数据表对象》刷新时间：
        private static System.Timers.Timer _WatermarkTimer = null;

        //缓冲模型对话框内存表读取速度
        private static WatermarkConfigListInfo _ConfigInfo = null;

        // 存放缓存对话框
        private static WatermarkConfigInfoDic _ConfigInfoDic = null;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static WatermarkConfig()
        {
            //初始化内存模型对话框缓存大小
            WatermarkConfigInfoDic _ConfigInfoDic = new WatermarkConfigInfoDic();

            _ConfigInfoDic.WatermarkDic.Clear();

            //加入快速缓存
            WatermarkConfig._ConfigInfoDic = _ConfigInfoDic;

            // 60000 milliseconds gives one tick per minute; AutoReset true keeps the timer firing
            // after each tick instead of stopping after the first.
            _WatermarkTimer = new System.Timers.Timer(60000/*60000表示1分钟*/);
            _WatermarkTimer.AutoReset = true;
            _WatermarkTimer.Enabled = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so ResetConfig can run
            // at the same moment as readers of the caches.
            _WatermarkTimer.Elapsed += (n, o) =>
            WatermarkConfig.ResetConfig();
            _WatermarkTimer.Start();

            //加载xml数据文件(系统启动时加载或者一分钟加载一次)
            WatermarkConfig._ConfigInfo = (Config.WatermarkConfigListInfo)ConfigStorage.WatermarkFileManager.LoadWatermarkConfig();
                      
            //缓冲快速保存
            foreach (Config.WatermarkConfigInfo ContentMode in WatermarkConfig._ConfigInfo.WatermarkList)
            {
                //内存表加载
                if (!_ConfigInfoDic.WatermarkDic.ContainsKey(ContentMode.WebID))
                {
                    // When WebIDs repeat, the first entry in list order is kept: with WebIDs 3, 5,
                    // 3 the dictionary gets two keys, and key 3 maps to the first entry.
                    _ConfigInfoDic.WatermarkDic.Add(ContentMode.WebID, ContentMode);
                }
            }
        }

        /// <summary>
        /// 重置缓存
        /// </summary>
        public static void ResetConfig()
        {
            //重新加载硬盘上的xml数据文件-------
            WatermarkConfigListInfo ConfigInfo = (WatermarkConfigListInfo)ConfigStorage.WatermarkFileManager.LoadWatermarkConfig();

            //内存中的模型缓存（配置文件）
            Config.WatermarkConfigInfoDic ConfigInfoDic = new Config.WatermarkConfigInfoDic();

            ConfigInfoDic.WatermarkDic.Clear();

            // The dictionary is filled completely before it is published, so readers never see it
            // half built.
            foreach (Config.WatermarkConfigInfo ContentMode in ConfigInfo.WatermarkList)
            {
                if (!ConfigInfoDic.WatermarkDic.ContainsKey(ContentMode.WebID))
                {
                    ConfigInfoDic.WatermarkDic.Add(ContentMode.WebID, ContentMode);
                }
            }

            // The list is assigned before the dictionary, so for a moment a reader can get the new
            // list together with the old dictionary.
            WatermarkConfig._ConfigInfo = ConfigInfo;
            WatermarkConfig._ConfigInfoDic = ConfigInfoDic;
        }

        /// <summary>
        /// 硬盘上的XML数据文件为数据标准参考进行更新模型的缓存-------
        /// </summary>
        public static void ResetRealConfig()
        {
            //重新加载硬盘上的xml数据文件-------
            WatermarkConfigListInfo ConfigInfo = (WatermarkConfigListInfo)ConfigStorage.WatermarkFileManager.LoadWatermarkConfigUncached();

            //内存中的模型缓存（配置文件）
            Config.WatermarkConfigInfoDic ConfigInfoDic = new Config.WatermarkConfigInfoDic();

            ConfigInfoDic.WatermarkDic.Clear();

            // Same duplicate rule as ResetConfig: a later entry with an existing WebID is skipped.
            foreach (Config.WatermarkConfigInfo ContentMode in ConfigInfo.WatermarkList)
            {
                if (!ConfigInfoDic.WatermarkDic.ContainsKey(ContentMode.WebID))
                {
                    ConfigInfoDic.WatermarkDic.Add(ContentMode.WebID, ContentMode);
                }
            }

            // Only the loader differs from ResetConfig; the swap order is the same.
            WatermarkConfig._ConfigInfo = ConfigInfo;
            WatermarkConfig._ConfigInfoDic = ConfigInfoDic;
        }

        /// <summary>
        /// 获取硬盘数据表
        /// </summary>
        /// <returns></returns>
        public static WatermarkConfigListInfo GetConfig() => _ConfigInfo;

        /// <summary>
        /// 内存数据表
        /// </summary>
        /// <returns></returns>
        public static WatermarkConfigInfoDic GetConfigDic() => _ConfigInfoDic;

        /// <summary>
        /// 用于访问
        /// </summary>
        /// <returns></returns>
        public static List<WatermarkConfigInfo> GetWatermarklist => GetConfig().WatermarkList;

        /// <summary>
        /// Reads the current dictionary on every access; a reference taken earlier keeps pointing
        /// at the old dictionary after a reset replaces it.
        /// </summary>
        public static Dictionary<int, WatermarkConfigInfo> GetWatermarkDic => GetConfigDic().WatermarkDic;

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="WatermarkConfigInfo">要保存的水印配置列表</param>
        /// <returns></returns>
        public static bool SaveConfig(WatermarkConfigListInfo WatermarkConfigInfo)
        {
            // This instance exists only to call the overridden SaveConfig; the data it saves comes
            // from the static slot, not from this object.
            ConfigStorage.WatermarkFileManager ConfigManager = new ConfigStorage.WatermarkFileManager();

            // Replaces the file manager's shared instance, so later loads receive this list as
            // their current instance; _ConfigInfo and _ConfigInfoDic change only on the next
            // reset.
            ConfigStorage.WatermarkFileManager.SetConfigInstance(WatermarkConfigInfo);

            //保存到硬盘上的xml文件
            return ConfigManager.SaveConfig();
        }
    }
    #endregion
}
