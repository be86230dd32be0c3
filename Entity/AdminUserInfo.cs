/*
 * Carries one administrator account as a serializable record of plain fields: identity, password
 * text, profile details, login statistics and the group it belongs to. Each property only stores
 * or returns its backing field, so counters and timestamps change only when a caller assigns them.
 */
using System;

namespace Entity
{
	/// <summary>
	/// 管理员
	/// </summary>
	[Serializable]
	public class AdminUserInfo
	{
		private int _id;
		private string _Username;
		/// <summary>
		/// Password is stored and returned exactly as assigned; the class applies no hashing or
		/// other transformation.
		/// </summary>
		private string _Password;
		private DateTime _Addtime;
		private string _Sex;
		private string _Info;
		/// <summary>
		/// No code in this class increments Logincounts or stamps Lastlogintime; they start at 0
		/// and DateTime.MinValue.
		/// </summary>
		private int _Logincounts;
		private DateTime _Lastlogintime;
		private string _Lastloginip;
		/// <summary>
		/// GroupId and GroupName are independent fields, so setting one leaves the other unchanged.
		/// </summary>
		private int _GroupId;
		private string _GroupName;
		private string _DiyHeadMain;

		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			set { _id = value; }
			get { return _id; }
		}

		/// <summary>
		/// 账号
		/// </summary>
		public string Username
		{
			set { _Username=value; }
			get { return _Username; }
		}

		/// <summary>
		/// 密码
		/// </summary>
		public string Password
		{
			set { _Password=value; }
			get { return _Password; }
		}

		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime Addtime
		{
			set { _Addtime=value; }
			get { return _Addtime; }
		}

		/// <summary>
		/// 性别
		/// </summary>
		public string Sex
		{
			set { _Sex=value; }
			get { return _Sex; }
		}

		/// <summary>
		/// 简介
		/// </summary>
		public string Info
		{
			set { _Info=value; }
			get { return _Info; }
		}


		/// <summary>
		/// 登录次数
		/// </summary>
		public int Logincounts
		{
			set { _Logincounts=value; }
			get { return _Logincounts; }
		}

		/// <summary>
		/// 最后一次登录时间
		/// </summary>
		public DateTime Lastlogintime
		{
			set { _Lastlogintime=value; }
			get { return _Lastlogintime; }
		}
		/// <summary>
		/// 最后一次登录IP
		/// </summary>
		public string Lastloginip
		{
			set { _Lastloginip=value; }
			get { return _Lastloginip; }
		}

		/// <summary>
		/// 所属管理组ID
		/// </summary>
		public int GroupId
		{
			set { _GroupId=value; }
			get { return _GroupId; }
		}

		/// <summary>
		/// 所属管理组名称
		/// </summary>
		public string GroupName
		{
			set { _GroupName=value; }
			get { return _GroupName; }
		}


        public string DiyHeadMain
        {
            get
            {
                return _DiyHeadMain;
            }
            set
            {
                _DiyHeadMain = value;
            }
        }
    }
}
