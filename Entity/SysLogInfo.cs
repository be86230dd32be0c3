/*
 * Carries one log entry as a plain serializable record; each property just reads or writes its
 * field, with no checks.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class SysLogInfo
	{
		private int _ID;
		private string _AdminUser;
		private string _Action;
		private string _Message;
		/// <summary>
		/// _Addtime stays DateTime.MinValue unless a caller sets it.
		/// </summary>
		private DateTime _Addtime;
		/// <summary>
		/// _Ip is kept as raw text, and no format check is made on it.
		/// </summary>
		private string _Ip;
		private int _WebGroup_Id;
		private int _Language_Id;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public string AdminUser
		{
			get{return _AdminUser;}
			set{_AdminUser=value;}
		}
		public string Action
		{
			get{return _Action;}
			set{_Action=value;}
		}
		public string Message
		{
			get{return _Message;}
			set{_Message=value;}
		}
		public DateTime Addtime
		{
			get{return _Addtime;}
			set{_Addtime=value;}
		}
		public string Ip
		{
			get{return _Ip;}
			set{_Ip=value;}
		}
		public int WebGroup_Id
		{
			get{return _WebGroup_Id;}
			set{_WebGroup_Id=value;}
		}
		public int Language_Id
		{
			get{return _Language_Id;}
			set{_Language_Id=value;}
		}
		public SysLogInfo()
		{
		}
	}
}
