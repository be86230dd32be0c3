/*
 * Holds one tag record as a plain serializable bag of fields; its properties only read and write
 * their backing fields, and nothing is validated or computed.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class TagInfo
	{
		private int _ID;
		private string _TagName;
		private string _TagTitle;
		/// <summary>
		/// _TagLink and _TagTarget are stored unchanged as free strings, with no validation in this
		/// class.
		/// </summary>
		private string _TagLink;
		private string _TagTarget;
		/// <summary>
		/// _TagCount and _Order_Id start at zero and accept any int, negative values included.
		/// </summary>
		private int _TagCount;
		private int _WebGroup_Id;
		private int _Language_Id;
		private DateTime _Addtime;
		private int _Order_Id;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public string TagName
		{
			get{return _TagName;}
			set{_TagName=value;}
		}
		public string TagTitle
		{
			get{return _TagTitle;}
			set{_TagTitle=value;}
		}
		public string TagLink
		{
			get{return _TagLink;}
			set{_TagLink=value;}
		}
		public string TagTarget
		{
			get{return _TagTarget;}
			set{_TagTarget=value;}
		}
		public int TagCount
		{
			get{return _TagCount;}
			set{_TagCount=value;}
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
		public DateTime Addtime
		{
			get{return _Addtime;}
			set{_Addtime=value;}
		}
		public int Order_Id
		{
			get{return _Order_Id;}
			set{_Order_Id=value;}
		}
		public TagInfo()
		{
		}
	}
}
