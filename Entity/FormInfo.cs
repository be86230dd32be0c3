/*
 * Describes the settings of one form as a serializable record. It holds behaviour flags, success
 * and error texts, template HTML, CSS and JavaScript, email notification settings, the ShowField
 * and ExportField strings, AssociateModule_ID and AddIntegral. Every property is a bare get/set,
 * so inside this class no flag affects any other field.
 */
using System;

namespace Entity
{
	[Serializable]
	public class FormInfo
	{
		private int _ID;
		private string _Form_name;
		private bool _IsOpen;
		private System.DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		private bool _NeedAudit;
		private bool _NeedReply;
		private string _SuccessInfo;
		private string _ErrorInfo;
		/// <summary>
		/// All bool flags, NoLogin among them, read false until assigned, so a newly built FormInfo
		/// has every option switched off.
		/// </summary>
		private bool _NoLogin;
		private bool _RefreshPage;
		/// <summary>
		/// TemplateSysType is a bool, and TemplateHtml, TemplateCss and TemplateJs below are kept
		/// whatever its value.
		/// </summary>
		private bool _TemplateSysType;
		private string _TemplateHtml;
		private string _TemplateCss;
		private string _TemplateJs;
		/// <summary>
		/// SendEmail neither clears nor requires EmailType, EmailID, EmailAddress, EmailField,
		/// EmailTitle or EmailBody; those keep whatever was last assigned even when SendEmail is
		/// false.
		/// </summary>
		private bool _SendEmail;
		private int _EmailType;
		private int _EmailID;
		private string _EmailAddress;
		private string _EmailField;
		private string _EmailTitle;
		/// <summary>
		/// EmailSysBody and EmailBody are independent; the class does not choose one body over the
		/// other.
		/// </summary>
		private bool _EmailSysBody;
		private string _EmailBody;
		/// <summary>
		/// ShowField and ExportField are single strings; any list structure inside them is not
		/// parsed here.
		/// </summary>
		private string _ShowField;
		private string _ExportField;
		private int _AssociateModule_ID;
		/// <summary>
		/// AddIntegral is an int that can hold zero or a negative value; nothing here restricts its
		/// range.
		/// </summary>
		private int _AddIntegral;
		private bool _NeedCode;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public string Form_name
		{
			set{ _Form_name=value;}
			get{return _Form_name;}
		 }
		public bool IsOpen
		{
			set{ _IsOpen=value;}
			get{return _IsOpen;}
		 }
		public System.DateTime Addtime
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

		public bool NeedAudit
		{
			set{ _NeedAudit=value;}
			get{return _NeedAudit;}
		 }
		public bool NeedReply
		{
			set{ _NeedReply=value;}
			get{return _NeedReply;}
		 }
		public string SuccessInfo
		{
			set{ _SuccessInfo=value;}
			get{return _SuccessInfo;}
		 }
		public string ErrorInfo
		{
			set{ _ErrorInfo=value;}
			get{return _ErrorInfo;}
		 }
		public bool NoLogin
		{
			set{ _NoLogin=value;}
			get{return _NoLogin;}
		 }
		public bool RefreshPage
		{
			set{ _RefreshPage=value;}
			get{return _RefreshPage;}
		}
		public bool TemplateSysType
		{
			set{ _TemplateSysType=value;}
			get{return _TemplateSysType;}
		}
		public string TemplateHtml
		{
			set{ _TemplateHtml=value;}
			get{return _TemplateHtml;}
		}
		public string TemplateCss
		{
			set{ _TemplateCss=value;}
			get{return _TemplateCss;}
		}
		public string TemplateJs
		{
			set{ _TemplateJs=value;}
			get{return _TemplateJs;}
		}
		public bool SendEmail
		{
			set{ _SendEmail=value;}
			get{return _SendEmail;}
		}
		public int EmailType
		{
			set{ _EmailType=value;}
			get{return _EmailType;}
		}
		public int EmailID
		{
			set{ _EmailID=value;}
			get{return _EmailID;}
		}
		public string EmailAddress
		{
			set{ _EmailAddress=value;}
			get{return _EmailAddress;}
		}
		public string EmailField
		{
			set{ _EmailField=value;}
			get{return _EmailField;}
		}
		public string EmailTitle
		{
			set{ _EmailTitle=value;}
			get{return _EmailTitle;}
		}
		public bool EmailSysBody
		{
			set{ _EmailSysBody=value;}
			get{return _EmailSysBody;}
		}
		public string EmailBody
		{
			set{ _EmailBody=value;}
			get{return _EmailBody;}
		}
		public string ShowField
		{
			set{ _ShowField=value;}
			get{return _ShowField;}
		}
		public string ExportField
		{
			set{ _ExportField=value;}
			get{return _ExportField;}
		}

		public int AssociateModule_ID
		{
			set{ _AssociateModule_ID=value;}
			get{return _AssociateModule_ID;}
		}
		public int AddIntegral
		{
			set{ _AddIntegral=value;}
			get{return _AddIntegral;}
		}
		public bool NeedCode
		{
			set{ _NeedCode=value;}
			get{return _NeedCode;}
        }  
	}
}
