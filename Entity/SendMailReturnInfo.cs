/*
 * Holds one per-address send result as a plain serializable record; its properties only read and
 * write their fields, and the two id fields are plain ints with no link enforced here.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class SendMailReturnInfo
	{
		private int _ID;
		private int _SendMail_Id;
		private int _History_Id;
		private string _Email;
		/// <summary>
		/// _IsSend and _IsError are independent flags, so both, neither or either one may be true;
		/// both start false.
		/// </summary>
		private bool _IsSend;
		private bool _IsError;
		/// <summary>
		/// _SendTime and _Addtime stay DateTime.MinValue until a caller sets them.
		/// </summary>
		private DateTime _SendTime;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public int SendMail_Id
		{
			get{return _SendMail_Id;}
			set{_SendMail_Id=value;}
		}
		public int History_Id
		{
			get{return _History_Id;}
			set{_History_Id=value;}
		}
		public string Email
		{
			get{return _Email;}
			set{_Email=value;}
		}
		public bool IsSend
		{
			get{return _IsSend;}
			set{_IsSend=value;}
		}
		public bool IsError
		{
			get{return _IsError;}
			set{_IsError=value;}
		}
		public DateTime SendTime
		{
			get{return _SendTime;}
			set{_SendTime=value;}
		}
		public DateTime Addtime
		{
			get{return _Addtime;}
			set{_Addtime=value;}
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
		public SendMailReturnInfo()
		{
		}
	}
}
