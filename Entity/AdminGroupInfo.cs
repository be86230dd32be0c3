/*
 * Describes one administrator group as a serializable property bag in which each property reads
 * and writes its own private field with no checks. Permission data is kept as text in Powerstr,
 * PowerIdList and PowerLanguageId, and this class enforces no format for any of them.
 */
using System;

namespace Entity
{
	/// <summary>
	/// 管理员组
	/// </summary>
	[Serializable]
	public class AdminGroupInfo
	{
		private int _id;
		private string _GroupName;
		private DateTime _AddTime;
		private string _Powerstr;
		/// <summary>
		/// All string fields start null, and the class never turns null into an empty string.
		/// </summary>
		private string _PowerIdList;
		private string _PowerLanguageId;
		/// <summary>
		/// WebGroup_Id and Language_Id are strings in this class, while the other entities in this
		/// namespace hold fields of the same names as int, so a value moved between them has to be
		/// converted.
		/// </summary>
		private string _WebGroup_Id;
		private string _Language_Id;

		/// <summary>
		/// 表ID
		/// </summary>
		public int Id
		{
			set { _id = value; }
			get { return _id; }
		}

		/// <summary>
		/// 组名
		/// </summary>
		public string GroupName
		{
			set { _GroupName = value; }
			get { return _GroupName; }
		}

		/// <summary>
		/// 上次修改的时间
		/// </summary>
		public DateTime AddTime
		{
			set { _AddTime = value; }
			get { return _AddTime; }
		}

		/// <summary>
		/// 权限
		/// </summary>
		public string Powerstr
		{
			set { _Powerstr=value; }
			get { return _Powerstr; }
		}


        public string PowerIdList
        {
            get { return _PowerIdList; }
            set { _PowerIdList = value; }
        }



        public string PowerLanguageId
        {
            get
            {
                return _PowerLanguageId;
            }
            set
            {
                _PowerLanguageId = value;
            }
        }

        public string WebGroup_Id
        {
            get
            {
                return _WebGroup_Id;
            }
            set
            {
                _WebGroup_Id = value;
            }
        }

        public string Language_Id
        {
            get
            {
                return _Language_Id;
            }
            set
            {
                _Language_Id = value;
            }
        }
    }
}
