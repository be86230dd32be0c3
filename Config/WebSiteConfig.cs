using SiteSettings;

namespace Config
{
    /// <summary>
    /// 网站配置（/Data/WebSite.config）
    /// </summary>
    public class WebSiteConfig
    {
        /// <summary>
        /// 得到配置（文件修改后自动重新读取）
        /// </summary>
        public static WebSiteConfigInfo GetConfig()
        {
            return SiteConfigManager.LoadSiteConfig();
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static bool SaveConfig(WebSiteConfigInfo info)
        {
            SiteConfigManager.ConfigInfo = info;
            return new SiteConfigManager().SaveConfig();
        }

        /// <summary>
        /// 按路径反序列化网站配置
        /// </summary>
        public static object Deserialize(string path)
        {
            return DefaultConfigFileManager.DeserializeInfo(path, typeof(WebSiteConfigInfo));
        }

        /// <summary>
        /// 文件有变化时重新读取
        /// </summary>
        public static void ResetConfig()
        {
            SiteConfigManager.LoadSiteConfig();
        }

        /// <summary>
        /// 强制重新读取
        /// </summary>
        public static void ResetRealConfig()
        {
            SiteConfigManager.ReloadSiteConfig();
        }

        public static string GetWebUrl
        {
            get { return GetConfig().Weburl; }
        }

        public static string GetAdminName
        {
            get { return GetConfig().Adminname; }
        }

        public static bool GetMulitlanguage
        {
            get { return GetConfig().Mulitlanguage; }
        }

        public static bool GetMulitwebgroup
        {
            get { return GetConfig().Mulitwebgroup; }
        }

        public static bool GetAutoUpgarde
        {
            get { return GetConfig().AutoUpgarde; }
        }
    }
}
