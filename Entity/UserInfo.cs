/*
 * Holds one user account's profile, contact, security, login and balance data as a plain
 * serializable record. Every property only reads or writes its backing field, so no value is
 * checked, trimmed, transformed or derived here, and nothing keeps related fields, such as the
 * counters and totals, consistent with each other. Because the constructor is empty, strings start
 * null, ints and floats start at zero, bools start false and dates start as DateTime.MinValue.
 */
using System;
using System.Web;

namespace Entity
{
	[Serializable]
	public class UserInfo
	{
		private int _ID;
		private string _UserName;
		/// <summary>
		/// _Password is stored exactly as a caller assigns it; this class applies no transformation
		/// or comparison to it.
		/// </summary>
		private string _Password;
		private string _Avatar;
		private string _NickName;
		private string _Sex;
		private string _Email;
		private string _QQ;
		private string _Msn;
		private string _Tel;
		private string _Phone;
		private string _Fax;
		private string _Zip;
		private string _Province;
		private string _City;
		private string _Area;
		private string _Address;
		/// <summary>
		/// _Birthday, _Height and _Weight are strings, so no date or number parsing happens here
		/// and any text is accepted.
		/// </summary>
		private string _Birthday;
		/// <summary>
		/// _SafeEmail, _SafeQuestion and _SafeAnswer are kept separate from _Email and are stored
		/// as given.
		/// </summary>
		private string _SafeEmail;
		private string _SafeQuestion;
		private string _SafeAnswer;
		private string _Profile;
		private string _Degree;
		private string _Office;
		private string _Company;
		private string _Industry;
		private string _Marry;
		private string _IdCard;
		private string _Ethnic;
		private string _Political;
		private string _Blood;
		private string _Height;
		private string _Weight;
		/// <summary>
		/// _SafeCode and _SafeCodeTime are independent fields; nothing here ties the code to its
		/// time or compares _SafeCodeTime with the current time.
		/// </summary>
		private string _SafeCode;
		private DateTime _SafeCodeTime;
		/// <summary>
		/// _Integral and _ConsumeIntegral are separate ints; nothing here adjusts one when the
		/// other changes.
		/// </summary>
		private int _Integral;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		/// <summary>
		/// _LastLoginIp, _LastLoginTime and _LoginCount are only stored; this class does not update
		/// them on any login.
		/// </summary>
		private string _LastLoginIp;
		private DateTime _LastLoginTime;
		private int _LoginCount;
		/// <summary>
		/// _IsClose, _IsGag and _IsAct are independent bools, all false by default, so any
		/// combination can be set.
		/// </summary>
		private bool _IsClose;
		private bool _IsGag;
		private bool _IsAct;
		/// <summary>
		/// _Balance and _ConsumeMoney are float values that change only through their setters; no
		/// arithmetic on them happens in this class.
		/// </summary>
		private float _Balance;
		private float _ConsumeMoney;
		private int _ConsumeIntegral;
		/// <summary>
		/// _TypeID is a bare int with no range check.
		/// </summary>
		private int _TypeID;
		public int ID
		{
			get{return _ID;}
			set{_ID=value;}
		}
		public string UserName
		{
			get{return _UserName;}
			set{_UserName=value;}
		}
		public string Password
		{
			get{return _Password;}
			set{_Password=value;}
		}
		public string Avatar
		{
			get{return _Avatar;}
			set{_Avatar=value;}
		}
		public string NickName
		{
			get{return _NickName;}
			set{_NickName=value;}
		}
		public string Sex
		{
			get{return _Sex;}
			set{_Sex=value;}
		}
		public string Email
		{
			get{return _Email;}
			set{_Email=value;}
		}
		public string QQ
		{
			get{return _QQ;}
			set{_QQ=value;}
		}
		public string Msn
		{
			get{return _Msn;}
			set{_Msn=value;}
		}
		public string Tel
		{
			get{return _Tel;}
			set{_Tel=value;}
		}
		public string Phone
		{
			get{return _Phone;}
			set{_Phone=value;}
		}
		public string Fax
		{
			get{return _Fax;}
			set{_Fax=value;}
		}
		public string Zip
		{
			get{return _Zip;}
			set{_Zip=value;}
		}
		public string Province
		{
			get{return _Province;}
			set{_Province=value;}
		}
		public string City
		{
			get{return _City;}
			set{_City=value;}
		}
		public string Area
		{
			get{return _Area;}
			set{_Area=value;}
		}
		public string Address
		{
			get{return _Address;}
			set{_Address=value;}
		}
		public string Birthday
		{
			get{return _Birthday;}
			set{_Birthday=value;}
		}
		public string SafeEmail
		{
			get{return _SafeEmail;}
			set{_SafeEmail=value;}
		}
		public string SafeQuestion
		{
			get{return _SafeQuestion;}
			set{_SafeQuestion=value;}
		}
		public string SafeAnswer
		{
			get{return _SafeAnswer;}
			set{_SafeAnswer=value;}
		}
		public string Profile
		{
			get{return _Profile;}
			set{_Profile=value;}
		}
		public string Degree
		{
			get{return _Degree;}
			set{_Degree=value;}
		}
		public string Office
		{
			get{return _Office;}
			set{_Office=value;}
		}
		public string Company
		{
			get{return _Company;}
			set{_Company=value;}
		}
		public string Industry
		{
			get{return _Industry;}
			set{_Industry=value;}
		}
		public string Marry
		{
			get{return _Marry;}
			set{_Marry=value;}
		}
		public string IdCard
		{
			get{return _IdCard;}
			set{_IdCard=value;}
		}
		public string Ethnic
		{
			get{return _Ethnic;}
			set{_Ethnic=value;}
		}
		public string Political
		{
			get{return _Political;}
			set{_Political=value;}
		}
		public string Blood
		{
			get{return _Blood;}
			set{_Blood=value;}
		}
		public string Height
		{
			get{return _Height;}
			set{_Height=value;}
		}
		public string Weight
		{
			get{return _Weight;}
			set{_Weight=value;}
		}
		public string SafeCode
		{
			get{return _SafeCode;}
			set{_SafeCode=value;}
		}
		public DateTime SafeCodeTime
		{
			get{return _SafeCodeTime;}
			set{_SafeCodeTime=value;}
		}
		public int Integral
		{
			get{return _Integral;}
			set{_Integral=value;}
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
		public string LastLoginIp
		{
			get{return _LastLoginIp;}
			set{_LastLoginIp=value;}
		}
		public DateTime LastLoginTime
		{
			get{return _LastLoginTime;}
			set{_LastLoginTime=value;}
		}
		public int LoginCount
		{
			get{return _LoginCount;}
			set{_LoginCount=value;}
		}
		public bool IsClose
		{
			get{return _IsClose;}
			set{_IsClose=value;}
		}
		public bool IsGag
		{
			get{return _IsGag;}
			set{_IsGag=value;}
		}
		public bool IsAct
		{
			get{return _IsAct;}
			set{_IsAct=value;}
		}
		public float Balance
		{
			get{return _Balance;}
			set{_Balance=value;}
		}
		public float ConsumeMoney
		{
			get{return _ConsumeMoney;}
			set{_ConsumeMoney=value;}
		}
		public int ConsumeIntegral
		{
			get{return _ConsumeIntegral;}
			set{_ConsumeIntegral=value;}
		}
		public int TypeID
		{
			get{return _TypeID;}
			set{_TypeID=value;}
		}
		public UserInfo()
		{
		}
	}
}
