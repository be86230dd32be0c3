using System.Web;
using Config;

namespace Web.Admin
{
    /// <summary>
    /// 编辑器上传图片的地址与文件表的排序（Revert_Attachment 用）
    /// </summary>
    public static class ManageAction
    {
        /// <summary>
        /// 本站地址（不含 http://）
        /// </summary>
        public static string SysUrl
        {
            get { return HttpContext.Current.Request.Url.Authority; }
        }

        /// <summary>
        /// 上传目录（Sys/Upload 的设置）
        /// </summary>
        public static string SysUploadImage
        {
            get { return UploadConfig.GetConfig().StoreDomain; }
        }

        /// <summary>
        /// 缩略图子目录（上传不另存缩略图）
        /// </summary>
        public const string SysImageThumbnailUrl = "";

        /// <summary>
        /// 文件表排序字段
        /// </summary>
        public const string SysOrderId = "ID";

        /// <summary>
        /// 文件表排序方向
        /// </summary>
        public const string SysSortId = "desc";
    }

    /// <summary>
    /// 后台公用的分隔符
    /// </summary>
    public static class Pub
    {
        /// <summary>
        /// 附件值中文件名与说明的分隔符（Filter_Attachment 按 / 拆分）
        /// </summary>
        public const string SelectSeparators = "/";
    }
}
