using System;

namespace Entity
{
    /// <summary>
    /// 模板信息类
    /// </summary>
    [Serializable]
    public class TemplateLibraryInfo
    {
        /// <summary>
        /// Empty strings mean a new object can be compared or joined without null checks; the false
        /// assignments repeat the bool default and only make the starting state explicit.
        /// </summary>
        public TemplateLibraryInfo()
        {
            Name = "";
            Author = "";
            CreatDate = "";
            Forcmsversion = "";
            Copyright = "";
            Folder = "";
            Thumbpic = "";
            WebName = "";
            IsUsed = false;
            IsUnzipped = false;
            IsFolder = false;
        }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Name;
        /// <summary>
        /// 模板作者
        /// </summary>
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }
        }
        private string _Author;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatDate
        {
            // The date and the target version are strings, kept as given and never parsed.
            get { return _CreatDate; }
            set { _CreatDate = value; }
        }
        private string _CreatDate;
        /// <summary>
        /// 支持的程序版本
        /// </summary>
        public string Forcmsversion
        {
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
        /// 模板目录
        /// </summary>
        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }
        private string _Folder;
        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumbpic
        {
            get { return _Thumbpic; }
            set { _Thumbpic = value; }
        }
        private string _Thumbpic;
        /// <summary>
        /// 适应网站名称
        /// </summary>
        public string WebName
        {
            get { return _WebName; }
            set { _WebName = value; }
        }
        private string _WebName;
        /// <summary>
        /// 是否已启用
        /// </summary>
        public bool IsUsed
        {
            get { return _IsUsed; }
            set { _IsUsed = value; }
        }
        private bool _IsUsed;
        /// <summary>
        /// 是否是解压过来的模板
        /// </summary>
        public bool IsUnzipped
        {
            // IsUnzipped and IsFolder are separate flags; no member enforces any link between them
            // or with IsUsed.
            get { return _IsUnzipped; }
            set { _IsUnzipped = value; }
        }
        private bool _IsUnzipped;
        /// <summary>
        /// 是否是目录模式
        /// </summary>
        public bool IsFolder
        {
            get { return _IsFolder; }
            set { _IsFolder = value; }
        }
        private bool _IsFolder;
    }
}
