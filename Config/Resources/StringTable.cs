namespace Resources
{
    /// <summary>
    /// 字符串表（网站组配置文件路径）
    /// </summary>
    internal static class StringTable
    {
        public static string Get(int id)
        {
            switch (id)
            {
                case 2006: return "~/Config/WebGroup.config";
                case 2058: return "/Config/WebGroup.config";
                case 2108: return "Config/WebGroup.config";
                case 2156: return "系统中缺少网站组配置文件（/Config/WebGroup.config）";
                default: return "";
            }
        }
    }
}

/// <summary>
/// 常量（水印配置文件路径）
/// </summary>
internal static class CoreConst
{
    public const string CmsUrl1450 = "~/Config/Watermark.config";
    public const string CmsUrl1504 = "/Config/Watermark.config";
    public const string CmsUrl1556 = "Config/Watermark.config";
    public const string CmsUrl1606 = "系统中缺少水印配置文件（/Config/Watermark.config）";
}
