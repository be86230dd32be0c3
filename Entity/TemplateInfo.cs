/*
 * Holds one template record, a name and a path alongside WebGroup_Id and Language_Id, as a plain
 * serializable record with pass-through properties.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class TemplateInfo
	{
		private int _ID;
		private string _TemplateName;
		/// <summary>
		/// _TemplatePath is stored as given; no path joining or checking happens here.
		/// </summary>
		private string _TemplatePath;
		private int _WebGroup_Id;
		private int _Language_Id;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public string TemplateName
		{
			get{return _TemplateName;}
			set{_TemplateName=value;}
		}
		public string TemplatePath
		{
			get{return _TemplatePath;}
			set{_TemplatePath=value;}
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
		public TemplateInfo()
		{
		}
	}
}
