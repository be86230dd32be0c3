/*
 * Holds one advertising plan as a serializable record. Every property is a plain get/set over its
 * own private field, with no validation, defaults or side effects. Times, the IsShow flag and the
 * integer IDs are stored exactly as assigned and read back unchanged.
 */
using System;

namespace Entity
{
	/// <summary>
	/// Runtime serialization of a Serializable type writes its private fields rather than its
	/// properties, so renaming or retyping a field changes the stored form even if the property
	/// names stay the same.
	/// </summary>
	[Serializable]
	public class AdPlanInfo
	{
		private int _ID;
		private string _ADPlanName;
		private string _Carousel;
		private bool _IsShow;
		/// <summary>
		/// Nothing here requires StartTime to come before EndTime; both stay DateTime.MinValue
		/// until assigned.
		/// </summary>
		private DateTime _StartTime;
		private DateTime _EndTime;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;
		private string _Index;

		/// <summary>
		/// 自动编号
		/// </summary>
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }

		/// <summary>
		/// 方案名
		/// </summary>
		public string ADPlanName
		{
			set{ _ADPlanName=value;}
			get{return _ADPlanName;}
		 }
        /// <summary>
        /// 轮显方式
        /// </summary>
		public string Carousel
		{
			set{ _Carousel=value;}
			get{return _Carousel;}
		}
        /// <summary>
        /// 是否启用
        /// </summary>
		public bool IsShow
		{
			set{ _IsShow=value;}
			get{return _IsShow;}
		}
        /// <summary>
        /// 广告开始时间
        /// </summary>
		public DateTime StartTime
		{
			set{ _StartTime=value;}
			get{return _StartTime;}
		}
        /// <summary>
        /// 广告结束时间
        /// </summary>
		public DateTime EndTime
		{
			set{ _EndTime=value;}
			get{return _EndTime;}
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
		/// <summary>
		/// 语言版本ID
		/// </summary>
		public int Language_Id
		{
			set{ _Language_Id=value;}
			get{return _Language_Id;}
		}
		/// <summary>
		/// 标识符
		/// </summary>
		public string Index
		{
			set{ _Index=value;}
			get{return _Index;}
		}
	}
}
