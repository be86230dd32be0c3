namespace Config
{
    /// <summary>
    /// 内容入库用到的数据库类型与附件入库方式
    /// </summary>
    public static class DataContent
    {
        /// <summary>
        /// 附件的入库方式
        /// </summary>
        public enum StoreType
        {
            /// <summary>
            /// 远程图片下载入库
            /// </summary>
            远程图片下载入库
        }

        /// <summary>
        /// 数据库类型（小写：access、sqlserver）
        /// </summary>
        public static string DataBaseType
        {
            get { return (BaseConfig.GetDbType ?? "").ToLower(); }
        }

        /// <summary>
        /// 入库方式记入文件表的文字
        /// </summary>
        public static string GetStoreTypes(StoreType type)
        {
            return type.ToString();
        }
    }
}
