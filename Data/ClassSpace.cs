using Config;

namespace Data
{
    /// <summary>
    /// 数据层读取的配置
    /// </summary>
    public static class ClassSpace
    {
        /// <summary>
        /// 上传设置（Sys/Upload 保存的 Upload.config）
        /// </summary>
        public static UploadConfigInfo Upload_Config_GetModel()
        {
            return UploadConfig.GetConfig();
        }
    }
}
