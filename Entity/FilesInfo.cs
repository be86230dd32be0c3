using System;

namespace Entity
{
    /// <summary>
    /// 上传的附件
    /// </summary>
    [Serializable]
    public class FilesInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 扩展名
        /// </summary>
        public string FileExt { get; set; }

        /// <summary>
        /// 文件大小（字节）
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 文件夹ID
        /// </summary>
        public int Folder_Id { get; set; }

        /// <summary>
        /// 分站ID
        /// </summary>
        public int WebGroup_Id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime Addtime { get; set; }

        /// <summary>
        /// 原文件名
        /// </summary>
        public string OldName { get; set; }

        /// <summary>
        /// 保留天数（0 为长期）
        /// </summary>
        public int KeepDay { get; set; }

        /// <summary>
        /// 文件长度
        /// </summary>
        public long FileLen { get; set; }

        /// <summary>
        /// 入库方式
        /// </summary>
        public string Store { get; set; }

        /// <summary>
        /// 说明编号
        /// </summary>
        public int Alt { get; set; }

        /// <summary>
        /// 下载次数
        /// </summary>
        public int Downloads { get; set; }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 是否图片
        /// </summary>
        public bool IsImg { get; set; }

        /// <summary>
        /// 引用此附件的内容编号列表
        /// </summary>
        public string CIDList { get; set; }
    }
}
