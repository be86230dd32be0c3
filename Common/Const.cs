namespace Common
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// 配置文件目录（相对站点根目录）
        /// </summary>
        public const string Const_Config_Folder = "/Config";

        /// <summary>
        /// Cookie 名称前缀
        /// </summary>
        public const string CookiePrefix = "CMS";
    }
}
