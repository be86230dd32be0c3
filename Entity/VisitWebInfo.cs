/*
 * Describes the site, language, template and page currently in use, plus the language and channel
 * path data used alongside it, as a set of serializable holders with pass-through properties.
 * VisitWebInfo carries the current selection and its LanguageList holds VisitLanguageInfo items,
 * while VisiteChannelPathInfo maps string keys to VisitSingleChannelPath entries in
 * SingleChannelPath. Nothing here fills or checks these values; callers set them. Most id and page
 * fields start at -1 rather than 0, so an unset value can be told apart from a real 0.
 */
using System;
using System.Web;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// Every type here is marked Serializable, and because VisitWebInfo holds VisitLanguageInfo
    /// objects and VisiteChannelPathInfo holds VisitSingleChannelPath objects, those types must
    /// stay serializable too or serializing the outer object fails.
    /// </summary>
    [Serializable]
    public class VisitWebInfo
    {
        /// <summary>
        /// _WebId starts at -1 so an unset site id differs from a real 0; _LanguageId, _TemplateId,
        /// _ChannelId, _DetailId, _PageNo and _DetailPagerNo use the same -1 start.
        /// </summary>
        private int  _WebId = -1;
        private string _WebName;
        private string _WebHost;
        private string _WebUrl;
        private string _WebFolder;
        private string _WebManage;
        private bool _IsClose;
        private string _Icp;
        private string _TongJi;
        private string _PageType;
        /// <summary>
        /// _LanguageList starts as an empty List, so reading LanguageList on a fresh instance gives
        /// zero items rather than null; the setter can still replace it, null included.
        /// </summary>
        private IList<VisitLanguageInfo> _LanguageList=new List<VisitLanguageInfo>();
        /// <summary>
        /// _LanguageId and _LanguageInfo are set independently; nothing keeps
        /// _LanguageInfo.LanguageId equal to _LanguageId, or checks that the language is in
        /// _LanguageList.
        /// </summary>
        private int _LanguageId=-1;
        private VisitLanguageInfo _LanguageInfo;
        private int _TemplateId=-1;
        /// <summary>
        /// _TemplatePath and _SysTemplatePath are separate strings, and neither is derived from
        /// _TemplateId here.
        /// </summary>
        private string _TemplatePath;
        private string _SysTemplatePath;
        /// <summary>
        /// Unlike the current ids, _DefaultLanguageId starts at 0, not -1, and _DefaultLanguageInfo
        /// starts null; this pair is as loosely linked as the current language pair.
        /// </summary>
        private int _DefaultLanguageId;
        private VisitLanguageInfo _DefaultLanguageInfo;        
        private int _ChannelId=-1;
        private int _DetailId=-1;
        private int _PageNo=-1;
        /// <summary>
        /// _IndexNo starts at 0 while _PageNo starts at -1, so the two page numbers have different
        /// unset values.
        /// </summary>
        private int _IndexNo;
        private bool _IsManage;
        /// <summary>
        /// _DetailPagerNo starts at -1 and _DetailItemCount at 1, so a fresh instance describes a
        /// detail page size of one; a 0 or negative size set through the property is not rejected.
        /// </summary>
        private int _DetailPagerNo=-1;
        private int _DetailItemCount=1;
        /// <summary>
        /// 站点ID
        /// </summary>
        public int WebId
        {
            get { return _WebId; }
            set { _WebId= value; }
        }
        /// <summary>
        /// 站点名称
        /// </summary>
        public string WebName
        {
            get{return _WebName;}
            set{_WebName=value;}
        }
        /// <summary>
        /// 站点域名
        /// </summary>
        public string WebHost
        {
            get{return _WebHost;}
            set{_WebHost=value;}
        }
        /// <summary>
        /// 站点网址
        /// </summary>
        public string WebUrl
        {
            get{return _WebUrl;}
            set{_WebUrl=value;}
        }
        /// <summary>
        /// 投递文件夹
        /// </summary>
        public string WebFolder
        {
            get{return _WebFolder;}
            set{_WebFolder=value;}
        }
        /// <summary>
        /// 后台路径
        /// </summary>
        public string WebManage
        {
            get{return _WebManage;}
            set{_WebManage=value;}
        }
        /// <summary>
        /// 是否关站
        /// </summary>
        public bool IsClose
        {
            get{return _IsClose;}
            set{_IsClose=value;}
        }
        /// <summary>
        /// ICP备案号
        /// </summary>
        public string ICP
        {
            get{return _Icp;}
            set{_Icp=value;}
        }
        /// <summary>
        /// 统计代码
        /// </summary>
        public string TongJi
        {
            get{return _TongJi;}
            set{_TongJi=value;}
        }
        /// <summary>
        /// 页面类型
        /// </summary>
        public string PageType
        {
            get{return _PageType;}
            set{_PageType=value;}
        }
        /// <summary>
        /// 语言列表
        /// </summary>
        public IList<VisitLanguageInfo> LanguageList
        {
            get{return _LanguageList;}
            set{_LanguageList=value;}
        }
        /// <summary>
        /// 当前语言
        /// </summary>
        public int LanguageId
        {
            get { return _LanguageId; }
            set { _LanguageId= value; }
        }
        /// <summary>
        /// 当前语言
        /// </summary>
        public VisitLanguageInfo LanguageInfo {
            get { return _LanguageInfo; }
            set { _LanguageInfo = value; } 
        }
        /// <summary>
        /// 当前模板
        /// </summary>
        public int TemplateId
        {
            get{return _TemplateId;}
            set{_TemplateId= value;}
        }
        /// <summary>
        /// 当前模板路径
        /// </summary>
        public string TemplatePath
        {
            get{return _TemplatePath;}
            set{_TemplatePath=value;}
        }
        /// <summary>
        /// 系统模板路径
        /// </summary>
        public string SysTemplatePath {
            get { return _SysTemplatePath; }
            set { _SysTemplatePath = value; } 
        }
        /// <summary>
        /// 默认语言ID
        /// </summary>
        public int DefaultLanguageId
        {
            get { return _DefaultLanguageId; }
            set { _DefaultLanguageId = value; }
        }
        /// <summary>
        /// 默认语言
        /// </summary>
        public VisitLanguageInfo DefaultLanguageInfo
        {
            get { return _DefaultLanguageInfo; }
            set { _DefaultLanguageInfo = value; }
        }
        /// <summary>
        /// 当前栏目
        /// </summary>
        public int ChannelId
        {
            get{return _ChannelId;}
            set{_ChannelId=value;}
        }
        /// <summary>
        /// 当前详情
        /// </summary>
        public int DetailId
        {
            get{return _DetailId;}
            set{_DetailId=value;}
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageNo
        {
            get { return _PageNo; }
            set { _PageNo= value; }
        }
        /// <summary>
        /// 索引页码
        /// </summary>
        public int IndexNo
        {
            get{return _IndexNo;}
            set{_IndexNo=value;}
        }
        /// <summary>
        /// 是否进入后台管理
        /// </summary>
        public bool IsManage
        {
            get{return _IsManage;}
            set{_IsManage=value;}
        }
        /// <summary>
        /// 详情页分页码
        /// </summary>
        public int DetailPagerNo
        {
            get{return _DetailPagerNo;}
            set{_DetailPagerNo=value;}
        }
        /// <summary>
        /// 详情页分页大小
        /// </summary>
        public int DetailItemCount {
            get { return _DetailItemCount; }
            set { _DetailItemCount = value; }
        }
    }
    /// <summary>
    /// 站点语言类
    /// </summary>
    [Serializable]
    public class VisitLanguageInfo
    {
        /// <summary>
        /// _LanguageId starts at 0 here, unlike the -1 defaults in VisitWebInfo, and _LaNo is
        /// likewise 0 until set.
        /// </summary>
        private int _LanguageId;
        private string _LanguageName;
        private string _LanguageMark;
        /// <summary>
        /// _LanguagePath and _LanguageMark are separate strings; the path is not built from the
        /// mark in this class.
        /// </summary>
        private string _LanguagePath;
        private int _LaNo;
        /// <summary>
        /// 语言ID
        /// </summary>
        public int LanguageId
        {
            get { return _LanguageId; }
            set { _LanguageId= value; }
        }
        /// <summary>
        /// 语言名称
        /// </summary>
        public string LanguageName
        {
            get{return _LanguageName;}
            set{_LanguageName=value;}
        }
        /// <summary>
        /// 语言目录
        /// </summary>
        public string LanguageMark
        {
            get{return _LanguageMark;}
            set{_LanguageMark=value;}
        }
        /// <summary>
        /// 语言路径
        /// </summary>
        public string LanguagePath {
            get { return _LanguagePath; }
            set { _LanguagePath = value; }
            
        }
        /// <summary>
        /// 语言序号
        /// </summary>
        public int LaNo
        {
            get{return _LaNo;}
            set{_LaNo=value;}
        }
    }   
    /// <summary>
    /// 栏目路径
    /// </summary>
    [Serializable]
    public class VisiteChannelPathInfo
    {
        /// <summary>
        /// These fields hold one channel's directory, file names, rewrite strings and home
        /// template; all are stored as given, and the strings start null.
        /// </summary>
        private int _ChannelID;
        private string _ChannelName;
        private string _DirName;
        /// <summary>
        /// _WebGroup_ID and _Language_ID use the upper-case ID spelling, unlike the _Id fields of
        /// the other entities, so code that maps by property name has to match each spelling.
        /// </summary>
        private int _WebGroup_ID;
        private int _Language_ID;
        /// <summary>
        /// _IsSignleChannel and _IsSignlePage are independent flags, both false on a new instance.
        /// </summary>
        private bool _IsSignleChannel;
        private bool _IsSignlePage;
        private string _HomeFileName;
        private string _ListFileName;
        private string _DetailFileName;
        /// <summary>
        /// _SingleChannelPath starts as an empty Dictionary with the default string comparer, so
        /// keys are case-sensitive; adding a duplicate key with Add throws, while the indexer
        /// overwrites the existing entry.
        /// </summary>
        private Dictionary<string, VisitSingleChannelPath> _SingleChannelPath = new Dictionary<string, VisitSingleChannelPath>();
        /// <summary>
        /// _RewriteList and _RewriteDetail are plain strings kept apart from _ListFileName and
        /// _DetailFileName; nothing here applies or checks them.
        /// </summary>
        private string _RewriteList;
        private string _RewriteDetail;
        private string _HomeTemplate;
        public int ChannelID
        {
            get{return _ChannelID;}
            set{_ChannelID=value;}
        }
        public string ChannelName
        {
            get{return _ChannelName;}
            set{_ChannelName=value;}
        }
        public string DirName {
            get { return _DirName; }
            set { _DirName = value; }
        }
        public bool IsSignleChannel
        {
            get{return _IsSignleChannel;}
            set{_IsSignleChannel=value;}
        }
        public bool IsSignlePage {
            get { return _IsSignlePage; }
            set { _IsSignlePage = value; } 
        }
        public int WebGroup_ID
        {
            get{return _WebGroup_ID;}
            set{_WebGroup_ID=value;}
        }
        public int Language_ID
        {
            get{return _Language_ID;}
            set{_Language_ID=value;}
        }
        public string HomeFileName
        {
            get{return _HomeFileName;}
            set{_HomeFileName=value;}
        }
        public string ListFileName
        {
            get{return _ListFileName;}
            set{_ListFileName=value;}
        }
        public string DetailFileName
        {
            get{return _DetailFileName;}
            set{_DetailFileName=value;}
        }
        /// <summary>
        /// The setter swaps in a whole new dictionary, so a caller holding the old reference no
        /// longer sees changes made through this property.
        /// </summary>
        public Dictionary<string, VisitSingleChannelPath> SingleChannelPath
        {
            get{return _SingleChannelPath;}
            set{_SingleChannelPath=value;}
        }
        public string RewriteList
        {
            get { return _RewriteList; }
            set { _RewriteList = value; }
        }
        public string RewriteDetail
        {
            get { return _RewriteDetail; }
            set { _RewriteDetail = value; }
        }
         /// <summary>
        /// 栏目首页模板
        /// </summary>
        public string HomeTemplate {
            get { return _HomeTemplate; }
            set { _HomeTemplate = value; } 
        }
    }
    /// <summary>
    /// VisitSingleChannelPath repeats the channel, directory and file-name fields of
    /// VisiteChannelPathInfo, without the flags, rewrite strings or nested dictionary, for the
    /// entries stored in SingleChannelPath.
    /// </summary>
    [Serializable]
    public class VisitSingleChannelPath
    {
        /// <summary>
        /// These fields have no access modifier, so they are private by default, like the
        /// explicitly private fields in the other classes.
        /// </summary>
        int _ChannelID;
        string _ChannelName;
        string _DirName;
        string _HomeFileName;
        string _ListFileName;
        string _DetailFileName;
        /// <summary>
        /// 其他栏目ID
        /// </summary>
        public int ChannelID
        {
            get { return _ChannelID; }
            set { _ChannelID = value; }
        }
        /// <summary>
        /// 其他栏目名称
        /// </summary>
        public string ChannelName
        {
            get { return _ChannelName; }
            set { _ChannelName = value; }
        }
        /// <summary>
        /// 其他栏目目录名称
        /// </summary>
        public string DirName
        {
            get { return _DirName; }
            set { _DirName = value; }
        }
        /// <summary>
        /// 其他栏目首页文件名称
        /// </summary>
        public string HomeFileName
        {
            get { return _HomeFileName; }
            set { _HomeFileName = value; }
        }
        /// <summary>
        /// 其他栏目列表页文件名称
        /// </summary>
        public string ListFileName
        {
            get { return _ListFileName; }
            set { _ListFileName = value; }
        }
        /// <summary>
        /// 其他栏目详细页文件名称
        /// </summary>
        public string DetailFileName
        {
            get { return _DetailFileName; }
            set { _DetailFileName = value; }
        }
    }
}
