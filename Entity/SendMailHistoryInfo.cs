/*
 * Holds one record of a mail send run as a plain serializable bag of fields with no behaviour:
 * each property only reads or writes its own backing field, and nothing checks or links the
 * values.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class SendMailHistoryInfo
	{
		private int _ID;
		private int _SendMail_Id;
		private string _SendMail_Title;
		private string _EmailType;
        /// <summary>
        /// _DiyEmail is a free string kept beside _EmailType; nothing here ties the two together or
        /// validates either one.
        /// </summary>
        private string _DiyEmail;
		private bool _IsStart;
		private bool _IsOver;
		/// <summary>
		/// Left unset, _Addtime stays DateTime.MinValue, because the empty constructor assigns
		/// nothing.
		/// </summary>
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		private int _Email_Id;
		/// <summary>
		/// _IntervalTime is a bare int with no unit or lower bound enforced here, so zero or
		/// negative values pass through unchanged.
		/// </summary>
		private int _IntervalTime;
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
		public string SendMail_Title
		{
			get{return _SendMail_Title;}
			set{_SendMail_Title=value;}
		}
		public string EmailType
		{
			get{return _EmailType;}
			set{_EmailType=value;}
		}
        public string DiyEmail
        {
            get { return _DiyEmail; }
            set { _DiyEmail = value; }
        }
		public bool IsStart
		{
			get{return _IsStart;}
			set{_IsStart=value;}
		}
		public bool IsOver
		{
			get{return _IsOver;}
			set{_IsOver=value;}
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
		public int Email_Id
		{
			get{return _Email_Id;}
			set{_Email_Id=value;}
		}
		public int IntervalTime
		{
			get{return _IntervalTime;}
			set{_IntervalTime=value;}
		}
		public SendMailHistoryInfo()
		{
		}
	}
}
