/*
 * Plain data classes describe a menu tree per language. A MenuConfigListInfo holds a list of
 * MenuLanguageInfo, each pairing an integer language id with MenuTagInfo entries. Each tag carries
 * both flat MenuListInfo items and SubMenuListInfo groups that nest further MenuListInfo items,
 * and MenuConfigInfoDic offers the same per-language entries keyed by an int. Every property is a
 * plain field wrapper with no validation, and each constructor creates its lists so the collection
 * properties start non-null, though their setters accept null.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class MenuListInfo
    {
        private string _menuName;

        public string MenuName
        {
            get { return _menuName; }
            set { _menuName = value; }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _link;

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        /// <summary>
        /// Index reads and writes this field; the class has no property named IsDisplay.
        /// </summary>
        private string _isDisplay;

        public string Index
        {
            get { return _isDisplay; }
            set { _isDisplay = value; }
        }


        /// <summary>
        /// Strings start empty here, unlike SubMenuListInfo and MenuTagInfo, whose string fields
        /// stay null until set, so code comparing or concatenating them has to handle both cases.
        /// </summary>
        public MenuListInfo()
        {
            _menuName = "";
            _title = "";
            _link = "";
            _isDisplay = "";
        }
    }

    [Serializable]
    public class SubMenuListInfo
    {
        private string _menuName;

        public string MenuName
        {
            get { return _menuName; }
            set { _menuName = value; }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _link;

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        private string _isDisplay;

        public string Index
        {
            get { return _isDisplay; }
            set { _isDisplay = value; }
        }

        /// <summary>
        /// These are the items nested one level below this entry; MenuListInfo has no list of its
        /// own, so nesting under a tag stops at two levels.
        /// </summary>
        private List<MenuListInfo> _subMenulist;

        public List<MenuListInfo> SubMenulist
        {
            get { return _subMenulist; }
            set { _subMenulist = value; }
        }

        public SubMenuListInfo()
        {
            _subMenulist = new List<MenuListInfo>();
        }
    }

    public class MenuTagInfo
    {
        private string _tagName;

        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _link;

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        /// <summary>
        /// A tag keeps flat items here and grouped items in SubMenulist; the two lists are
        /// independent and nothing here keeps them in step.
        /// </summary>
        private List<MenuListInfo> _menulist;

        public List<MenuListInfo> Menulist
        {
            get { return _menulist; }
            set { _menulist = value; }
        }

        private List<SubMenuListInfo> _subMenulist;

        public List<SubMenuListInfo> SubMenulist
        {
            get { return _subMenulist; }
            set { _subMenulist = value; }
        }

        public MenuTagInfo()
        {
            _menulist = new List<MenuListInfo>();
            _subMenulist = new List<SubMenuListInfo>();
        }
    }

    public class MenuLanguageInfo
    {
        /// <summary>
        /// Nothing in this class ties this id to the key it is stored under in MenuConfigInfoDic.
        /// </summary>
        private int _languageId;

        public int LanguageId
        {
            get { return _languageId; }
            set { _languageId = value; }
        }

        private List<MenuTagInfo> _menuTaglist;

        public List<MenuTagInfo> MenuTaglist
        {
            get { return _menuTaglist; }
            set { _menuTaglist = value; }
        }


        public MenuLanguageInfo()
        {
            _menuTaglist = new List<MenuTagInfo>();
        }
    }

    [Serializable]
    public class MenuConfigListInfo : IConfigInfo
    {
        private List<MenuLanguageInfo> _languageList;

        public List<MenuLanguageInfo> LanguageList
        {
            get { return _languageList; }
            set { _languageList = value; }
        }

        public MenuConfigListInfo()
        {
            _languageList = new List<MenuLanguageInfo>();
        }
    }

    [Serializable]
    public class MenuConfigInfoDic 
    {

        /// <summary>
        /// Adding an existing key through Dictionary.Add throws ArgumentException, while assigning
        /// through the indexer overwrites the earlier entry.
        /// </summary>
        private Dictionary<int, MenuLanguageInfo> _languageDic;

        public Dictionary<int, MenuLanguageInfo> LanguageDic
        {
            get { return _languageDic; }
            set { _languageDic = value; }
        }

        public MenuConfigInfoDic()
        {
            _languageDic = new Dictionary<int, MenuLanguageInfo>();
        }
    }
}
