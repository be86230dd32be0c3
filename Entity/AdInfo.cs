using System;

namespace Entity
{
	/// <summary>
	/// Serializable makes the runtime's binary serialization write these private fields by name.
	/// Renaming or retyping one changes how earlier serialized copies map back onto the object.
	/// </summary>
	[Serializable]
	public class AdInfo
	{
		private int _ID;
		private string _AdName;
		private string _Link;
		private string _FileUrl;
		private int _Width;
		private int _Height;
		/// <summary>
		/// Hits is a plain stored counter. Nothing in this class ever increments it.
		/// </summary>
		private int _Hits;
		private int _Order_id;
		/// <summary>
		/// Addtime reads as DateTime.MinValue until it is assigned; nothing here fills in the
		/// current time.
		/// </summary>
		private System.DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		private int _Plan_id;
		/// <summary>
		/// OpenBlank is a string rather than a bool, so any text is accepted and callers must agree
		/// on the values they test for.
		/// </summary>
		private string _OpenBlank;
		private string _Intro;

		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }

		/// <summary>
		/// 广告名称
		/// </summary>
		public string AdName
		{
			set{ _AdName=value;}
			get{return _AdName;}
		 }

		/// <summary>
		/// 链接地址
		/// </summary>
		public string Link
		{
			set{ _Link=value;}
			get{return _Link;}
		 }

		/// <summary>
		/// 上传文件的地址
		/// </summary>
		public string FileUrl
		{
			set{ _FileUrl=value;}
			get{return _FileUrl;}
		 }

		/// <summary>
		/// 图片宽度
		/// </summary>
		public int Width
		{
			set{ _Width=value;}
			get{return _Width;}
		 }

		/// <summary>
		/// 图片高度
		/// </summary>
		public int Height
		{
			set{ _Height=value;}
			get{return _Height;}
		 }

		/// <summary>
		/// 点击次数
		/// </summary>
		public int Hits
		{
			set{ _Hits=value;}
			get{return _Hits;}
		 }

		/// <summary>
		/// 排序字段
		/// </summary>
		public int Order_id
		{
			set{ _Order_id=value;}
			get{return _Order_id;}
		 }

		/// <summary>
		/// 信息添加时间
		/// </summary>
		public System.DateTime Addtime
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

		/// <summary>
		/// 语言版本ID
		/// </summary>
		public int Language_Id
		{
			set{ _Language_Id=value;}
			get{return _Language_Id;}
		 }

		/// <summary>
		/// 广告方案ID
		/// </summary>
		public int Plan_id
		{
			set{ _Plan_id=value;}
			get{return _Plan_id;}
		 }

		/// <summary>
		/// 是否新窗口打开
		/// </summary>
		public string OpenBlank
		{
			set{ _OpenBlank=value;}
			get{return _OpenBlank;}
		 }

		/// <summary>
		/// 备注介绍
		/// </summary>
		public string Intro
		{
			set{ _Intro=value;}
			get{return _Intro;}
		 }
	}
}
