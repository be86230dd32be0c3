/*
 * Holds one folder record as a serializable set of ID, name, web group ID and add time, each a
 * plain get/set field with no checks.
 */
using System;

namespace Entity
{
	[Serializable]
	public class FolderInfo
	{
		private int _ID;
		private string _FolderName;
		private int _WebGroup_Id;
		private DateTime _Addtime;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public string FolderName
		{
			set{ _FolderName=value;}
			get{return _FolderName;}
		 }
		public int WebGroup_Id
		{
			set{ _WebGroup_Id=value;}
			get{return _WebGroup_Id;}
		 }
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
		}
	}
}
