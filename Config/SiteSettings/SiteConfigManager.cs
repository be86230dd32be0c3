/*
 * Keeps one process-wide site configuration, deserialized from a WebSite.config file whose path is
 * resolved once and cached in a static field. The static initializers read the file's write time
 * and contents on first use of the type, so a missing file shows up as a type initialization
 * failure. LoadSiteConfig and ReloadSiteConfig pass that stored time by reference to the base
 * LoadConfig and store its result in ConfigInfo. SaveConfig writes ConfigInfo back to the same
 * path.
 */
using Common;
using Config;
using System;
using System.IO;
using System.Web;

namespace SiteSettings
{
internal class SiteConfigManager : Config.DefaultConfigFileManager
{
    private static object objLook = new object();
    public static object configFilePath = null;
    /// <summary>
    /// Static initializers run in declaration order, so configFilePath must stay above this line
    /// for ResolveConfigFilePath to start from null.
    /// </summary>
    private static DateTime m_LastTime = File.GetLastWriteTime(ResolveConfigFilePath);
    private static object m_WebConfig = (Config.WebSiteConfigInfo)Config.DefaultConfigFileManager.DeserializeInfo(ResolveConfigFilePath, typeof(Config.WebSiteConfigInfo));

    public static IConfigInfo ConfigInfo
    {
        get
        {
            return (IConfigInfo)m_WebConfig;
        }
        set
        {
            // The cast throws InvalidCastException for any IConfigInfo that is not a
            // WebSiteConfigInfo.
            m_WebConfig = (Config.WebSiteConfigInfo)value;
        }
    }

    public static string ResolveConfigFilePath
    {
        get
        {
            // Outside a request HttpContext.Current is null, so the path is built from the
            // application base directory. Inside a request the site-root path is tried first, then
            // the application-relative one.
            if (SiteConfigManager.configFilePath == null) {
                HttpContext context = HttpContext.Current;
                if (context == null) {
                    SiteConfigManager.configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/WebSite.config");
                }
                else {
                    SiteConfigManager.configFilePath = context.Server.MapPath("/data/WebSite.config");
                    if (!File.Exists(SiteConfigManager.configFilePath as string)) {
                        SiteConfigManager.configFilePath = context.Server.MapPath("~/data/WebSite.config");
                    }
                }
                if (!File.Exists(SiteConfigManager.configFilePath as string)) {
                    throw new CMSException("当前因为系统中缺少配置文件（/Data/WebSite.config或/Data/WebSite_网站ID.config）");
                }
            }
            return SiteConfigManager.configFilePath as string;
        }
    }

    public static Config.WebSiteConfigInfo LoadSiteConfig()
    {
        ConfigInfo = Config.DefaultConfigFileManager.LoadConfig(ref m_LastTime, ResolveConfigFilePath, ConfigInfo);
        return ConfigInfo as Config.WebSiteConfigInfo;
    }

    public static Config.WebSiteConfigInfo ReloadSiteConfig()
    {
        ConfigInfo = Config.DefaultConfigFileManager.LoadConfig(ref m_LastTime, ResolveConfigFilePath, ConfigInfo, false);
        return ConfigInfo as Config.WebSiteConfigInfo;
    }

    public override bool SaveConfig()
    {
        return SaveConfig(ResolveConfigFilePath, ConfigInfo);
    }
}
}
