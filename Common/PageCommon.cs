using System.Web.UI;

namespace Common
{
    /// <summary>
    /// 页面公共输出
    /// </summary>
    public static class PageCommon
    {
        /// <summary>
        /// 输出管理后台提示页（如无权限提示）并结束响应
        /// </summary>
        public static void RegCommonAdminLoginHtml(Page page, string html)
        {
            page.Response.Clear();
            page.Response.Write(html);
            page.Response.End();
        }
    }
}
