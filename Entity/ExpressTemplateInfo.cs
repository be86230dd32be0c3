/*
 * Defines a serializable express template record plus two helper types, one describing a printable
 * area and one grouping such areas into a list. The template stores a name, a picture URL, a
 * Config string, an in-use flag, and the web group and language IDs. The area types hold font,
 * text and position values as strings and are linked only through the List property of the list
 * type.
 */
using System;

namespace Entity
{
	[Serializable]
	public class ExpressTemplateInfo
	{
		private int _ID;
		private string _TemplateName;
		private string _PicUrl;
		/// <summary>
		/// Config is opaque text to this class; it is neither parsed into nor built from the print
		/// area types below.
		/// </summary>
		private string _Config;
		private bool _IsUsed;
		private DateTime _Addtime;
		private int _WebGroup_Id;
		private int _Language_Id;

		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		 }
		public string TemplateName
		{
			set{ _TemplateName=value;}
			get{return _TemplateName;}
		 }
		public string PicUrl
		{
			set{ _PicUrl=value;}
			get{return _PicUrl;}
		 }
		public string Config
		{
			set{ _Config=value;}
			get{return _Config;}
		 }
		public bool IsUsed
		{
			set{ _IsUsed=value;}
			get{return _IsUsed;}
		 }
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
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

    #region 扩展的实体类，不是数据表
	/// <summary>
	/// Every property of this type is a string, including positions and sizes, so no unit, number
	/// format or range is checked; "12px" and "12" are both stored as given.
	/// </summary>
	[Serializable]
    public class ExpressPrintAreaInfo
	{
        private string _Fontfamily;
        private string _Fontsize;
        private string _Letterspacing;
        private string _Fontweight;
        private string _Textdecoration;
        private string _Text;
        /// <summary>
        /// Left, Top, Height and Width are null on a new instance, so a reader has to handle an
        /// area whose position was never set.
        /// </summary>
        private string _Left;
        private string _Top;
        private string _Height;
        private string _Width;

        public string Fontfamily
        {
            get { return _Fontfamily; }
            set { _Fontfamily = value; }
        }


        public string Fontsize
        {
            get
            {
                return _Fontsize;
            }
            set
            {
                _Fontsize = value;
            }
        }

        public string Letterspacing
        {
            get
            {
                return _Letterspacing;
            }
            set
            {
                _Letterspacing = value;
            }
        }

        public string Fontweight
        {
            get
            {
                return _Fontweight;
            }
            set
            {
                _Fontweight = value;
            }
        }

        public string Textdecoration
        {
            get
            {
                return _Textdecoration;
            }
            set
            {
                _Textdecoration = value;
            }
        }


        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }

        public string Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        public string Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }

        public string Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        public string Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }
	} 

    [Serializable]
    public class ExpressPrintAreaListInfo
    {
        /// <summary>
        /// _List is not initialized, so on a new instance List returns null, and calling Count or
        /// Add on it throws NullReferenceException until a list is assigned.
        /// </summary>
        private System.Collections.Generic.List<ExpressPrintAreaInfo> _List;

        /// <summary>
        /// The setter keeps the list reference it is given, so later changes made to that list
        /// through another reference show up here too.
        /// </summary>
        public System.Collections.Generic.List<ExpressPrintAreaInfo> List
        {
            get { return _List; }
            set { _List = value; }
        }
    }

    #endregion
}
