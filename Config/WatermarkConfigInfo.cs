using System;

namespace Config
{
    /// <summary>
    /// 水印配置信息（每个网站一条）
    /// </summary>
    [Serializable]
    public class WatermarkConfigInfo
    {
        /// <summary>
        /// 网站ID
        /// </summary>
        public int WebID { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Isused { get; set; }

        /// <summary>
        /// 类型：1 图片水印，2 文字水印
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 位置（1-9）
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// 图片质量
        /// </summary>
        public int Quality { get; set; }

        /// <summary>
        /// 加水印的最小宽度
        /// </summary>
        public int MinWidth { get; set; }

        /// <summary>
        /// 加水印的最小高度
        /// </summary>
        public int MinHeight { get; set; }

        public string Font_family { get; set; }

        public int Font_size { get; set; }

        public string Font_text { get; set; }

        /// <summary>
        /// 水印图片路径
        /// </summary>
        public string Img_path { get; set; }

        /// <summary>
        /// 水印图片透明度
        /// </summary>
        public int Img_trans { get; set; }
    }
}
