/*
 * Stores one email template record as a serializable set of plain fields: a name, a type and
 * action label, the subject and body text, an in-use flag, and the web group and language IDs. No
 * property validates or transforms what it stores.
 */
using System;

namespace Entity
{
	[Serializable]
	public class EmailTemplateInfo
	{
		private int _ID;
		private string _TemplateName;
		private string _TemplateType;
		private string _TemplateAction;
		private string _SendTitle;
		private string _SendContent;
		/// <summary>
		/// IsUsed starts false, and nothing here stops several templates from being marked in use
		/// at the same time.
		/// </summary>
		private bool _IsUsed;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public string TemplateName
		{
			set{ _TemplateName=value;}
			get{return _TemplateName;}
		 }
		public string TemplateType
		{
			set{ _TemplateType=value;}
			get{return _TemplateType;}
		 }
		public string TemplateAction
		{
			set{ _TemplateAction=value;}
			get{return _TemplateAction;}
		 }
		public string SendTitle
		{
			set{ _SendTitle=value;}
			get{return _SendTitle;}
		 }
		public string SendContent
		{
			set{ _SendContent=value;}
			get{return _SendContent;}
		 }
		public bool IsUsed
		{
			set{ _IsUsed=value;}
			get{return _IsUsed;}
		 }
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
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
	}
}
