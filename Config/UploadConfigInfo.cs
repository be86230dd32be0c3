using System;

namespace Config
{
    [Serializable()]
    public class UploadConfigInfo : IConfigInfo
    {

        public UploadConfigInfo()
        {
        }

        /// <summary>
        /// 相对于网站根目录的父目录的上传目录
        /// </summary>
        private String _folder;
        /// <summary>
        /// 图片的扩展名
        /// </summary>
        private String _img_ext;
        /// <summary>
        /// 图片大小
        /// </summary>
        private int _img_size;
        /// <summary>
        /// 视频的扩件名
        /// </summary>
        private String _video_ext;
        /// <summary>
        ///  视频大小
        /// </summary>
        private int _video_size;
        /// <summary>
        /// 文件的扩展名
        /// </summary>
        private String _file_ext;
        /// <summary>
        /// 文件的大小
        /// </summary>
        private int _file_size;


        /// <summary>
        /// 文件上传的根路径，一般是指内容图片上传的位置 (避免和根目录中其他的目录混淆)， 以及这个Folder必须存在于web的根目录下面
        /// </summary>
        public String Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        /// <summary>
        /// 图片的扩展名（空白扩展名，则全部开放）
        /// </summary>
        public String Img_ext
        {
            get { return _img_ext; }
            set { _img_ext = value; }
        }
        /// <summary>
        /// 图片的文件大小限制
        /// </summary>
        public int Img_size
        {
            get { return _img_size; }
            set { _img_size = value; }
        }

        /// <summary>
        /// 视频文件的扩展名（空白扩展名，则全部开放）
        /// </summary>
        public String Video_ext
        {
            get { return _video_ext; }
            set { _video_ext = value; }
        }

        /// <summary>
        /// 视频文件的大小限制
        /// </summary>
        public int Video_size
        {
            get { return _video_size; }
            set { _video_size = value; }
        }


        /// <summary>
        /// 文件图片的扩展名（空白扩展名，则全部开放）
        /// </summary>
        public String File_ext
        {
            get { return _file_ext; }
            set { _file_ext = value; }
        }
        /// <summary>
        ///  文件大小
        /// </summary>
        public int File_size
        {
            get { return _file_size; }
            set { _file_size = value; }
        }

        /// <summary>
        /// 上传文件存放的网址目录（/上传目录/）
        /// </summary>
        public String StoreDomain
        {
            get { return "/" + (_folder ?? "").Trim('/') + "/"; }
        }

        /// <summary>
        /// 全部允许的扩展名（图片、视频、文件，| 分隔）
        /// </summary>
        public String FileAll
        {
            get { return (_img_ext + "," + _video_ext + "," + _file_ext).Replace(',', '|'); }
        }

        /// <summary>
        /// 图片大小上限（MB）
        /// </summary>
        public double FileSize
        {
            get { return _img_size / 1024.0; }
        }

    }

}
