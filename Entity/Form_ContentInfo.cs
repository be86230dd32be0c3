/*
 * Holds one form submission as a serializable record: Form_Id and User_Id with the user name, the
 * IP, the web group and language, a reply with its time, an audit flag, Content_ID, and a list of
 * Form_ValueFieldNameInfo values.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
	[Serializable]
	public class Form_ContentInfo
	{
		private int _ID;
		private int _Form_Id;
		private System.DateTime _Addtime;
		private string _Ip;
		private int _WebGroup_Id;
		private int _Language_Id;
		private int _User_Id;
		private string _UserName;
		private string _Reply;
		/// <summary>
		/// ReplyTime is DateTime.MinValue until assigned, whether or not Reply holds text.
		/// </summary>
		private System.DateTime _ReplyTime;
		private bool _IsAudit;
		private int _Content_ID;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public int Form_Id
		{
			set{ _Form_Id=value;}
			get{return _Form_Id;}
		 }
		public System.DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
		 }
		public string Ip
		{
			set{ _Ip=value;}
			get{return _Ip;}
		 }
		public int WebGroup_Id
		{
			set{ _WebGroup_Id=value;}
			get{return _WebGroup_Id;}
		 }
		public int Language_Id
		{
			set{ _Language_Id=value;}
			get{return _Language_Id;}
		 }
		public int User_Id
		{
			set{ _User_Id=value;}
			get{return _User_Id;}
		 }
		public string UserName
		{
			set{ _UserName=value;}
			get{return _UserName;}
		 }
		public string Reply
		{
			set{ _Reply=value;}
			get{return _Reply;}
		 }
		public System.DateTime ReplyTime
		{
			set{ _ReplyTime=value;}
			get{return _ReplyTime;}
		 }
		public bool IsAudit
		{
			set{ _IsAudit=value;}
			get{return _IsAudit;}
		 }

        /// <summary>
        /// Unlike the other fields, _valuelist starts as an empty List, so a new instance returns
        /// an empty collection rather than null. The setter can still replace it with null or with
        /// a list shared elsewhere.
        /// </summary>
        private IList<Form_ValueFieldNameInfo> _valuelist = new List<Form_ValueFieldNameInfo>();

        public IList<Form_ValueFieldNameInfo> Valuelist
        {
            get { return _valuelist; }
            set { _valuelist = value; }
        }

		public int Content_ID
		{
			set { _Content_ID = value; }
			get { return _Content_ID; }
		}
	}
}
