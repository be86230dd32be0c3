/*
 * Holds one configuration record, a Type string and its Xml text alongside WebGroup_Id and
 * Language_Id, with pass-through properties.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class WebConfigInfo
	{
		private int _ID;
		private int _WebGroup_Id;
		private int _Language_Id;
		private string _Type;
		/// <summary>
		/// _Xml is kept as raw text, and no parsing happens here.
		/// </summary>
		private string _Xml;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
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
		public string Type
		{
			get{return _Type;}
			set{_Type=value;}
		}
		public string Xml
		{
			get{return _Xml;}
			set{_Xml=value;}
		}
		public WebConfigInfo()
		{
		}
	}
}
