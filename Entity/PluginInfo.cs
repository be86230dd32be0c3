using System;

namespace Entity
{
    [Serializable]
    public class PluginInfo
    {
        /// <summary>
        /// Empty strings instead of null let callers compare or join fields straight away. Database
        /// starts as "all", not empty, and the three version parts start at zero, so a new plugin
        /// reads as version 0.0.0.
        /// </summary>
        public PluginInfo()
        {
            Name = "";
            Author = "";
            CreatDate = "";
            Forcmsversion = "";
            Copyright = "";
            Folder = "";
            IsUsed = false;
            Description = "";
            IsSys = false;
            ThumbPic = "";
            IsInstall = false;
            Database = "all";
            Version = new PluginVersionInfo();
        }
        /// <summary>
        /// 插件名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Name;
        /// <summary>
        /// 插件作者
        /// </summary>
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }
        }
        private string _Author;
        /// <summary>
        /// 插件创建时间
        /// </summary>
        public string CreatDate
        {
            // CreatDate is a string, not a DateTime, so the date is kept in whatever form it was
            // given and is never parsed here.
            get { return _CreatDate; }
            set { _CreatDate = value; }
        }
        private string _CreatDate;
        /// <summary>
        /// 支持的程序版本
        /// </summary>
        public string Forcmsversion
        {
            // The target program version is also free text, so it is never compared numerically
            // with Version.
            get { return _Forcmsversion; }
            set { _Forcmsversion = value; }
        }
        private string _Forcmsversion;
        /// <summary>
        /// 版权所有
        /// </summary>
        public string Copyright
        {
            get { return _Copyright; }
            set { _Copyright = value; }
        }
        private string _Copyright;
        /// <summary>
        /// 插件目录
        /// </summary>
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private string _Folder;
        /// <summary>
        /// 是否已启用
        /// </summary>
        public bool IsUsed
        {
            // IsUsed, IsSys and IsInstall are independent flags; nothing here stops IsUsed being
            // true while IsInstall is false.
            get { return _IsUsed; }
            set { _IsUsed = value; }
        }
        private bool _IsUsed;
        /// <summary>
        /// 插件说明
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Description;
        /// <summary>
        /// 是否是系统
        /// </summary>
        public bool IsSys
        {
            get { return _IsSys; }
            set { _IsSys = value; }
        }
        private bool _IsSys;
        /// <summary>
        /// 缩略图
        /// </summary>
        public string ThumbPic
        {
            get { return _ThumbPic; }
            set { _ThumbPic = value; }
        }
        private string _ThumbPic;
        /// <summary>
        /// 是否已安装
        /// </summary>
        public bool IsInstall
        {
            get { return _IsInstall; }
            set { _IsInstall = value; }
        }
        private bool _IsInstall;
        /// <summary>
        /// 所属数据库
        /// </summary>
        public string Database
        {
            get { return _Database; }
            set { _Database = value; }
        }
        private string _Database;
        /// <summary>
        /// 版本信息
        /// </summary>
        public PluginVersionInfo Version
        {
            // The setter accepts null, which undoes the non-null default set by the constructor.
            get { return _Version; }
            set { _Version = value; }
        }
        private PluginVersionInfo _Version;
    }
    /// <summary>
    /// 版本信息
    /// </summary>
    public class PluginVersionInfo
    {
        /// <summary>
        /// 第一部分
        /// </summary>
        public int FileMajorPart { get; set; }

        /// <summary>
        /// 第二部分
        /// </summary>
        public int FileMinorPart { get; set; }

        /// <summary>
        /// 第三部分
        /// </summary>
        public int FileBuildPart { get; set; }
    }
}
