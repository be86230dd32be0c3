namespace Web.Admin
{
    /// <summary>
    /// 标签默认参数值（ManageBasePage 生成模块标签时使用）
    /// </summary>
    public static class CC
    {
        /// <summary>
        /// 按编号取标签参数的默认值，各内容类型相同；未知编号返回空串
        /// </summary>
        public static string GetResource(string contentType, int id)
        {
            switch (id)
            {
                case 9001: return "1";          // SearchRange
                case 9002: return "0";          // ShowAd、NotCommend、Num、Page、Title、ImgWidth 等数值项
                case 9003: return "0";          // FromUrl
                case 9005: return "10";         // Top
                case 9006: return "0";          // NoTop
                case 9007: return "1";          // StyleID
                case 9008: return "0";          // TemplateID
                case 9009: return "%Y-%m-%d";   // DateFormat
                default: return "";
            }
        }
    }
}
