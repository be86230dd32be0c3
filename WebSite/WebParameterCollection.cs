using System;

namespace WebSite
{
    /// <summary>
    /// 运行参数初始化
    /// </summary>
    public static class WebParameterCollection
    {
        /// <summary>
        /// 重建站点字典（站点、语言、模板）
        /// </summary>
        public static void Init()
        {
            WebSiteDictionary.GetWebSiteDictionaryService();
        }
    }
}
