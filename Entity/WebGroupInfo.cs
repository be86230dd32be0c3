using System;
using System.Web;

namespace Entity
{
	/// <summary>
	/// This class has no [Serializable] attribute, unlike the other entities here, so formatters
	/// that require it reject instances. Names also differ from VisitWebInfo: IsClosed vs IsClose,
	/// WebManagePath vs WebManage, Tongji vs TongJi.
	/// </summary>
	public class WebGroupInfo
	{
		private int _ID;
		private string _WebName;
		private string _WebUrl;
		private string _WebFolder;
		private bool _IsClosed;
		private string _WebManagePath;
		private string _PageType;
		private DateTime _Addtime;
		private string _Icp;
		private string _Tongji;
		/// <summary>
		/// 站点编号
		/// </summary>
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		/// <summary>
		/// 英文站点名称
		/// </summary>
		public string WebName
		{
			get{return _WebName;}
			set{_WebName=value;}
		}
		/// <summary>
		/// 站点域名
		/// </summary>
		public string WebUrl
		{
			get{return _WebUrl;}
			set{_WebUrl=value;}
		}
		/// <summary>
		/// 站点文件夹
		/// </summary>
		public string WebFolder
		{
			get{return _WebFolder;}
			set{_WebFolder=value;}
		}
		/// <summary>
		/// 是否关站点
		/// </summary>
		public bool IsClosed
		{
			get{return _IsClosed;}
			set{_IsClosed=value;}
		}
		/// <summary>
		/// 后台路径
		/// </summary>
		public string WebManagePath
		{
			get{return _WebManagePath;}
			set{_WebManagePath=value;}
		}
		/// <summary>
		/// 页面文件格式
		/// </summary>
		public string PageType
		{
			get{return _PageType;}
			set{_PageType=value;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime Addtime
		{
			get{return _Addtime;}
			set{_Addtime=value;}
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
        public string Tongji
		{
			get{return _Tongji;}
			set{_Tongji=value;}
		}
		public WebGroupInfo()
		{
		}
	}
}
