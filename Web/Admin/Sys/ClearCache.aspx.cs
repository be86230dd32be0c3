using System;
using Cache;
using WebSite;
using Config;
namespace Web.Admin.Sys
{
    public partial class ClearCache : ManageBasePage
    {
        #region 事件
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected void lnbClearCache_Click(object sender, EventArgs e)
        {
            //清除所有缓存
            global::Cache.CMSCache cacheService = (global::Cache.CMSCache)global::Cache.CMSCache.GetCacheService();
            cacheService.FlushAll();
            // 清除本地缓存

            Config.AuthorizeConfig.ResetRealConfig();
            Config.FilterConfig.ResetRealConfig();
            Config.MenuConfig.ResetRealConfig();
            Config.PluginConfig.ResetRealConfig();
            Config.UploadConfig.ResetRealConfig();
            Config.WatermarkConfig.ResetRealConfig();
            Config.WebGroupConfig.ResetRealConfig();
            Config.WebSiteConfig.ResetRealConfig();
            WebSite.WebSiteDictionary.ResetWebSite();
            PrintOk("缓存已清除，一切正常", "ClearCache.aspx",false);
        }

        #endregion

    }
}
