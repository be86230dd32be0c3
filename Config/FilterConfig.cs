using System;
using MenuConfigLoading;

namespace Config
{
    /// <summary>
    /// 关键字过滤配置信息
    /// </summary>
    [Serializable]
    public class FilterConfigInfo : IConfigInfo
    {
        /// <summary>
        /// 过滤字符（词表）
        /// </summary>
        public string Filterstring { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Isused { get; set; }
    }

    /// <summary>
    /// 关键字过滤配置（/Config/Filter.config）
    /// </summary>
    public class FilterConfig
    {
        /// <summary>
        /// 得到配置（文件修改后自动重新读取）
        /// </summary>
        public static FilterConfigInfo GetConfig()
        {
            return MenuConfigManager.LoadFilterConfig();
        }

        /// <summary>
        /// 强制重新读取
        /// </summary>
        public static void ResetRealConfig()
        {
            MenuConfigManager.LoadFilterConfigUnchecked();
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static bool SaveConfig(FilterConfigInfo info)
        {
            MenuConfigManager.SetConfigInfo(info);
            return new MenuConfigManager().SaveConfig();
        }
    }
}
