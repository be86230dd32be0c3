/*
 * Records one logged error as a serializable row: the request URL, message, source, trace text,
 * client IP, agent string, and the web group and language IDs, each kept exactly as assigned.
 */
using System;

namespace Entity
{
	[Serializable]
	public class ErrorLogInfo
	{
		private int _ID;
		private string _Url;
		private string _Message;
		private string _Source;
		/// <summary>
		/// No length limit is applied to Trace or Message here, so long stack text passes through
		/// unchanged.
		/// </summary>
		private string _Trace;
		private DateTime _Addtime;
		private string _Ip;
		private string _Agent;
		private int _WebGroup_Id;
		private int _Language_Id;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public string Url
		{
			set{ _Url=value;}
			get{return _Url;}
		 }
		public string Message
		{
			set{ _Message=value;}
			get{return _Message;}
		 }
		public string Source
		{
			set{ _Source=value;}
			get{return _Source;}
		 }
		public string Trace
		{
			set{ _Trace=value;}
			get{return _Trace;}
		 }
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
		 }
		public string Ip
		{
			set{ _Ip=value;}
			get{return _Ip;}
		 }
		public string Agent
		{
			set{ _Agent=value;}
			get{return _Agent;}
		 }
		public int WebGroup_Id
		{
			set{ _WebGroup_Id=value;}
			get{return _WebGroup_Id;}
		 }
		public int Language_Id
		{
			set{ _Language_Id=value;}
			get{return _Language_Id;}
		 }
	}
}
