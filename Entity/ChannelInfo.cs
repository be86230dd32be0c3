/*
 * Represents one site channel as a serializable record with many independent properties: tree
 * position, bound module, templates, static file names, URL rewrite rules, display flags and
 * counters. Every property is a bare get/set over its own private field. No property derives its
 * value from another, and nothing keeps related fields in agreement. A fresh instance has null
 * strings, false flags, zero integers and DateTime.MinValue times, so code that reads a new object
 * sees those values and not any channel defaults.
 */
using System;

namespace Entity
{
	/// <summary>
	/// Serialization through this attribute captures every private field below, so adding, removing
	/// or retyping one changes the serialized shape that earlier stored instances were written
	/// with.
	/// </summary>
	[Serializable]
	public class ChannelInfo
	{
		private int _ID;
		private string _ChannelName;
		private int _Order_ID;
	    /// <summary>
	    /// P_ID, NodePath and ChildCount are stored separately, and changing one never updates the
	    /// others. Any code that moves or adds channels has to set each of them itself on every
	    /// affected instance.
	    /// </summary>
	    private int _P_ID;
	    private string _NodePath;
	    private int _ChildCount;
	    /// <summary>
	    /// Module_ID is a bare integer; no module object is loaded or checked through it.
	    /// </summary>
	    private int _Module_ID;
	    private string _DirName;
	    private string _Pic;
	    private string _Intro;
	    private string _PageTitle;
	    private string _Keywords;
	    private string _Description;
	    /// <summary>
	    /// PageType is free text; nothing here restricts it to the values listed on its property.
	    /// </summary>
	    private string _PageType;
	    /// <summary>
	    /// The three template names and the three Aspx file names further down are separate fields,
	    /// so changing a template does not rename the matching output file.
	    /// </summary>
	    private string _PageHomeTemplate;
	    private string _PageListTemplate;
	    private string _PageDetailTemplate;
	    /// <summary>
	    /// Rewrite rules are kept as raw strings and are not parsed or checked for syntax in this
	    /// class.
	    /// </summary>
	    private string _RewriteList;
	    private string _RewriteDetail;
	    /// <summary>
	    /// ShowIndex, ShowAbout and IsShow all read false on a new instance until they are
	    /// assigned.
	    /// </summary>
	    private bool _ShowIndex;
	    private bool _ShowAbout;
	    private bool _IsShow;
	    private DateTime _Addtime;
		private string _AspxHomeFileName;
		private string _AspxListFileName;
		private string _AspxDetailFileName;
		/// <summary>
		/// WebGroup_Id and Language_Id are int here, so an unassigned channel reports 0 for both.
		/// </summary>
		private int _WebGroup_Id;
		private int _Language_Id;
		/// <summary>
		/// IsSinglePage and IsSingleChannel can both be true at once; the class does not treat them
		/// as mutually exclusive.
		/// </summary>
		private bool _IsSinglePage;
		private bool _IsSingleChannel;
		private string _Index;
		private bool _ShowChildren;
		/// <summary>
		/// No setter here refreshes LastEditTime; it changes only when assigned explicitly.
		/// </summary>
		private DateTime _LastEditTime;
		/// <summary>
		/// ItemCount and HtmlPageCount are stored totals, not counted from any collection, so they
		/// can differ from the actual content unless the code that changes the content also updates
		/// them.
		/// </summary>
		private int _ItemCount;
		private int _HtmlPageCount;
		private bool _IsLabel;

		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }

		/// <summary>
		/// 栏目名称
		/// </summary>
		public string ChannelName
		{
			set{ _ChannelName=value;}
			get{return _ChannelName;}
		 }

		/// <summary>
		/// 排序
		/// </summary>
		public int Order_ID
		{
			set{ _Order_ID=value;}
			get{return _Order_ID;}
		 }

		public int P_ID
	    {
	        get { return _P_ID; }
	        set { _P_ID = value; }
	    }

        public string NodePath
	    {
	        get { return _NodePath; }
	        set { _NodePath = value; }
	    }

        public int ChildCount
	    {
	        get { return _ChildCount; }
	        set { _ChildCount = value; }
	    }

	    /// <summary>
	    /// 内容模块的ID
	    /// </summary>
        public int Module_ID
	    {
	        get { return _Module_ID; }
	        set { _Module_ID = value; }
	    }

	    /// <summary>
	    /// 栏目文件夹名称
	    /// </summary>
        public string DirName
	    {
	        get { return _DirName; }
	        set { _DirName = value; }
	    }

	    /// <summary>
	    /// 栏目形象图片地址
	    /// </summary>
        public string Pic
	    {
	        get { return _Pic; }
	        set { _Pic = value; }
	    }

	    /// <summary>
	    /// 栏目简介
	    /// </summary>
        public string Intro
	    {
	        get { return _Intro; }
	        set { _Intro = value; }
	    }

	    /// <summary>
	    /// 当前在线编辑页的SEO标题
	    /// </summary>
        public string PageTitle
	    {
	        get { return _PageTitle; }
	        set { _PageTitle = value; }
	    }

	    /// <summary>
	    /// 当前在线编辑页的SEO关键字
	    /// </summary>
        public string Keywords
	    {
	        get { return _Keywords; }
	        set { _Keywords = value; }
	    }

	    /// <summary>
	    /// 当前在线编辑页的SEO描述
	    /// SEO Description
	    /// </summary>
        public string Description
	    {
	        get { return _Description; }
	        set { _Description = value; }
	    }

	    /// <summary>
	    /// 页面形式
	    /// ChannelList - 栏目列表页
	    /// ChannelDetail - 栏目详细页
	    /// Module - 已绑全模块
	    /// 模块文件夹名
	    /// </summary>
        public string PageType
	    {
	        get { return _PageType; }
	        set { _PageType = value; }
	    }

	    /// <summary>
	    /// 栏目首页对应的模板的名称，包括扩展名
	    /// </summary>
        public string PageHomeTemplate
	    {
	        get { return _PageHomeTemplate; }
	        set { _PageHomeTemplate = value; }
	    }

	    /// <summary>
	    /// 栏目内容列表页对应的模板的名称，包括扩展名
	    /// </summary>
        public string PageListTemplate
	    {
	        get { return _PageListTemplate; }
	        set { _PageListTemplate = value; }
	    }

	    /// <summary>
	    /// 栏目列表项详细页对应的模板的名称，包括扩展名
	    /// </summary>
        public string PageDetailTemplate
	    {
	        get { return _PageDetailTemplate; }
	        set { _PageDetailTemplate = value; }
	    }

	    /// <summary>
	    /// 内容列表页重写URL规则
	    /// </summary>
        public string RewriteList
	    {
	        get { return _RewriteList; }
	        set { _RewriteList = value; }
	    }

	    /// <summary>
	    /// 内容详细页重写URL规则
	    /// </summary>
        public string RewriteDetail
	    {
	        get { return _RewriteDetail; }
	        set { _RewriteDetail = value; }
	    }

	    /// <summary>
	    /// 是否显示到首页的菜单栏中
	    /// </summary>
        public bool ShowIndex
	    {
	        get { return _ShowIndex; }
	        set { _ShowIndex = value; }
	    }

	    /// <summary>
	    /// 是否显示到单位简介中
	    /// </summary>
        public bool ShowAbout
	    {
	        get { return _ShowAbout; }
	        set { _ShowAbout = value; }
	    }

	    /// <summary>
	    /// 是否显示
	    /// </summary>
        public bool IsShow
	    {
	        get { return _IsShow; }
	        set { _IsShow = value; }
	    }

	    /// <summary>
	    /// 添加时间
	    /// </summary>
        public DateTime Addtime
	    {
	        get { return _Addtime; }
	        set { _Addtime = value; }
	    }

		/// <summary>
		/// 栏目首页静态对应的文件名，包括扩展名
		/// </summary>
		public string AspxHomeFileName
		{
			set{ _AspxHomeFileName=value;}
			get{return _AspxHomeFileName;}
		 }

		/// <summary>
		/// 栏目内容列表页静态对应的文件名，包括扩展名
		/// </summary>
		public string AspxListFileName
		{
			set{ _AspxListFileName=value;}
			get{return _AspxListFileName;}
		 }

		/// <summary>
		/// 栏目列表项详细页静态对应的文件名，包括扩展名
		/// </summary>
		public string AspxDetailFileName
		{
			set{ _AspxDetailFileName=value;}
			get{return _AspxDetailFileName;}
		 }

		/// <summary>
		/// 分站ID
		/// </summary>
		public int WebGroup_Id
		{
			set{ _WebGroup_Id=value;}
			get{return _WebGroup_Id;}
		 }

		/// <summary>
		/// 语言版本ID
		/// </summary>
		public int Language_Id
		{
			set{ _Language_Id=value;}
			get{return _Language_Id;}
		 }

		/// <summary>
		/// 是否单页
		/// </summary>
		public bool IsSinglePage
		{
			set{ _IsSinglePage=value;}
			get{return _IsSinglePage;}
		 }

		/// <summary>
		/// 是否是单栏目
		/// </summary>
		public bool IsSingleChannel
		{
			set{ _IsSingleChannel=value;}
			get{return _IsSingleChannel;}
		 }
		/// <summary>
		/// 标识
		/// </summary>
		public string Index
		{
			set{ _Index=value;}
			get{return _Index;}
		 }

		/// <summary>
		/// 是否显示子栏目
		/// </summary>
		public bool ShowChildren
		{
			set{ _ShowChildren=value;}
			get{return _ShowChildren;}
		 }

		/// <summary>
		/// 最后编辑时间
		/// </summary>
		public DateTime LastEditTime
		{
			set{ _LastEditTime=value;}
			get{return _LastEditTime;}
		 }

		/// <summary>
		/// 该栏目下的总内容项
		/// </summary>
		public int ItemCount
		{
			set{ _ItemCount=value;}
			get{return _ItemCount;}
		 }

		/// <summary>
		/// 该栏目下的总静态文件数（包括静态分页的情况）
		/// </summary>
		public int HtmlPageCount
		{
			set{ _HtmlPageCount=value;}
			get{return _HtmlPageCount;}
		 }

		/// <summary>
		/// 是否作为专题标签的节点
		/// </summary>
		public bool IsLabel
		{
			set{ _IsLabel=value;}
			get{return _IsLabel;}
		}
	}
}
