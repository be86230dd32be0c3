/*
 * Holds one user group record as a plain serializable record; each property reads or writes its
 * field with no checks.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class UserGroupInfo
	{
		private int _ID;
		private string _GroupName;
		/// <summary>
		/// _Index is held as a string, not an int.
		/// </summary>
		private string _Index;
		/// <summary>
		/// _Integral accepts any int, and _IsUsed starts false because the constructor sets
		/// nothing.
		/// </summary>
		private int _Integral;
		private bool _IsUsed;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public string GroupName
		{
			get{return _GroupName;}
			set{_GroupName=value;}
		}
		public string Index
		{
			get{return _Index;}
			set{_Index=value;}
		}
		public int Integral
		{
			get{return _Integral;}
			set{_Integral=value;}
		}
		public bool IsUsed
		{
			get{return _IsUsed;}
			set{_IsUsed=value;}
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
		public UserGroupInfo()
		{
		}
	}
}
