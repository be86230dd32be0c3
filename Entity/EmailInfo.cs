using System;

namespace Entity
{
	[Serializable]
	public class EmailInfo
	{
		private int _ID;
		/// <summary>
		/// UserName is stored apart from Emailname, and the class never copies one into the other.
		/// </summary>
		private string _Smtp;
		private string _Emailname;
		private string _Password;
		/// <summary>
		/// Port is 0 until assigned; nothing here supplies a default SMTP port.
		/// </summary>
		private int _Port;
		private string _UserName;
		private DateTime _Addtime;
		private int _WebGroup_Id;

		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }

		/// <summary>
		/// Smtp服务器
		/// </summary>
		public string Smtp
		{
			set{ _Smtp=value;}
			get{return _Smtp;}
		 }
		/// <summary>
		/// 邮件地址
		/// </summary>
		public string Emailname
		{
			set{ _Emailname=value;}
			get{return _Emailname;}
		 }

		/// <summary>
		/// 邮箱密码
		/// </summary>
		public string Password
		{
			set{ _Password=value;}
			get{return _Password;}
		 }

		/// <summary>
		/// 端口号
		/// </summary>
		public int Port
		{
			set{ _Port=value;}
			get{return _Port;}
		 }

		/// <summary>
		/// 用户名
		/// </summary>
		public string UserName
		{
			set{ _UserName=value;}
			get{return _UserName;}
		 }

		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
		 }

		/// <summary>
		/// 分站ID
		/// </summary>
		public int WebGroup_Id
		{
			set{ _WebGroup_Id=value;}
			get{return _WebGroup_Id;}
		 }
	}
}
