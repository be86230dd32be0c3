namespace Common
{
    /// <summary>
    /// 内容处理方法
    /// </summary>
    public static class Method
    {
        /// <summary>
        /// HTML 中全部图片地址
        /// </summary>
        public static string[] GetStringImgList(string html)
        {
            return Utils.GetHtmlImageUrlList(html);
        }
    }
}
