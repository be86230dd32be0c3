/*
 * Defines sixteen plain record classes for forms, form values, Im entries, keyword groups, labels,
 * languages, language fields, links, modules, module contents, module fields, prices and module
 * values. Each class keeps private backing fields and exposes them through get/set properties that
 * hold no logic. Records point at one another only by integer IDs such as Form_ID, Module_ID,
 * Content_ID, Field_ID, WebGroup_Id and Language_Id, never by object references. The one exception
 * is Module_ContentInfo, whose Valuelist holds Module_ValueFieldNameInfo objects directly. Only
 * Module_ContentInfo declares a constructor, so every other record starts with default field
 * values until its setters run.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// Marked [Serializable], so runtime formatters such as BinaryFormatter read and write the
    /// private fields directly rather than the properties. Renaming a backing field therefore
    /// changes the serialized form even when the property name stays the same.
    /// </summary>
    [Serializable]
    public class Form_FieldInfo
    {
        /// <summary>
        /// Each field starts at its type's default until a setter runs: ints at 0, bools at false,
        /// strings at null, DateTime at DateTime.MinValue. Nothing in this class assigns any other
        /// starting value.
        /// </summary>
        private int _ID;
        /// <summary>
        /// Holds the form's ID as a bare int. This record keeps no reference to a form object and
        /// never checks that the number matches one.
        /// </summary>
        private int _Form_ID;
        private string _DesTitle;
        private string _FieldType;
        private string _FieldName;
        private string _Tips;
        private string _Values;
        private string _ErrorTips;
        /// <summary>
        /// IsShow and IsNull are separate flags, and both are false on a new instance. Code that
        /// reads them gets false until a caller sets them explicitly.
        /// </summary>
        private bool _IsShow;
        private int _Order_ID;
        /// <summary>
        /// No code here stamps the current time. A record that was never assigned an Addtime
        /// reports DateTime.MinValue, with DateTimeKind Unspecified.
        /// </summary>
        private DateTime _Addtime;
        private bool _IsNull;
        /// <summary>
        /// Height and Width accept any int, including zero and negative numbers, because the
        /// setters store the value unchanged.
        /// </summary>
        private int _Height;
        private int _Width;
        private int _Webgroup_id;
        private int _Language_id;
        private string _DateFormat;
        /// <summary>
        /// This property shows the pattern every property in the file follows: get returns the
        /// backing field and set stores the given value as is. There is no validation, trimming,
        /// null check or change notification.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int Form_ID
        {
            get { return _Form_ID; }
            set { _Form_ID = value; }
        }

        public string DesTitle
        {
            get { return _DesTitle; }
            set { _DesTitle = value; }
        }

        public string FieldType
        {
            get { return _FieldType; }
            set { _FieldType = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string Tips
        {
            get { return _Tips; }
            set { _Tips = value; }
        }

        public string Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        public string ErrorTips
        {
            get { return _ErrorTips; }
            set { _ErrorTips = value; }
        }

        public bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }
        public bool IsNull
        {
            get { return _IsNull; }
            set { _IsNull = value; }
        }

        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public int Webgroup_id
        {
            get { return _Webgroup_id; }
            set { _Webgroup_id = value; }
        }

        public int Language_id
        {
            get { return _Language_id; }
            set { _Language_id = value; }
        }

        public string DateFormat
        {
            get { return _DateFormat; }
            set { _DateFormat = value; }
        }
    }

    /// <summary>
    /// Stores one value row with both Field_ID and Field_Name alongside Form_ID and Content_ID.
    /// Nothing keeps the ID and the name consistent if a caller changes only one of them.
    /// </summary>
    [Serializable]
    public class Form_ValueInfo
    {
        private int _Form_ID;
        private int _Content_ID;
        private int _Field_ID;
        /// <summary>
        /// Field_Value is a plain string whatever kind of field it belongs to, so any number or
        /// date arrives here as text and is not converted by this class.
        /// </summary>
        private string _Field_Value;
        private string _Field_Name;

        public int Form_ID
        {
            get { return _Form_ID; }
            set { _Form_ID = value; }
        }

        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public int Field_ID
        {
            get { return _Field_ID; }
            set { _Field_ID = value; }
        }

        public string Field_Value
        {
            get { return _Field_Value; }
            set { _Field_Value = value; }
        }
        public string Field_Name
        {
            get { return _Field_Name; }
            set { _Field_Name = value; }
        }
    }

    /// <summary>
    /// Holds FieldName and FieldValue for a Form_ID and Content_ID, with no Field_ID, so a row can
    /// be matched to its field only by name. It has no [Serializable] attribute, and
    /// BinaryFormatter-style serialization of an instance throws SerializationException.
    /// </summary>
    public class Form_ValueFieldNameInfo
    {
        private int _Form_ID;
        private int _Content_ID;
        private string _FieldName;
        private string _FieldValue;

        public int Form_ID
        {
            get { return _Form_ID; }
            set { _Form_ID = value; }
        }

        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string FieldValue
        {
            get { return _FieldValue; }
            set { _FieldValue = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. Its Im_Html string is stored exactly as the caller passes it, and
    /// this class neither builds nor alters it.
    /// </summary>
    [Serializable]
    public class ImInfo
    {
        private int _ID;
        private string _Im_Name;
        private string _Im_Type;
        private string _Im_Style;
        private string _Im_Account;
        private string _Im_Alt;
        private string _Im_Html;
        private bool _IsShow;
        private DateTime _Addtime;
        private int _WebGroup_Id;
        private int _Language_Id;
        /// <summary>
        /// This field name is lowercase _order_id, while the property is Order_id. Serializers that
        /// work on fields use the field's spelling, and those that work on properties use the
        /// property's.
        /// </summary>
        private int _order_id;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Im_Name
        {
            get { return _Im_Name; }
            set { _Im_Name = value; }
        }

        public string Im_Type
        {
            get { return _Im_Type; }
            set { _Im_Type = value; }
        }

        public string Im_Style
        {
            get { return _Im_Style; }
            set { _Im_Style = value; }
        }

        public string Im_Account
        {
            get { return _Im_Account; }
            set { _Im_Account = value; }
        }

        public string Im_Alt
        {
            get { return _Im_Alt; }
            set { _Im_Alt = value; }
        }

        public string Im_Html
        {
            get { return _Im_Html; }
            set { _Im_Html = value; }
        }

        public bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        public int Order_id
        {
            get { return _order_id; }
            set { _order_id = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. PageTitle, Keywords and Description are free strings with no length
    /// or format limit here; null is kept as null.
    /// </summary>
    [Serializable]
    public class KeywordGroupInfo
    {
        private int _ID;
        private string _GroupName;
        private string _PageTitle;
        private string _Keywords;
        private string _Description;
        private int _WebGroup_Id;
        private int _Language_Id;
        private DateTime _Addtime;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string PageTitle
        {
            get { return _PageTitle; }
            set { _PageTitle = value; }
        }

        /// <summary>
        /// The setter is written before the getter. Accessor order inside a property has no effect
        /// in C#, so this behaves like the other properties.
        /// </summary>
        public string GroupName
        {
            set { _GroupName = value; }
            get { return _GroupName; }
            
        }

        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. LblXml holds XML only as a string. It is never parsed here, so
    /// malformed markup is accepted and stored without error.
    /// </summary>
    [Serializable]
    public class LabelInfo
    {
        private int _ID;
        private string _LblName;
        private string _LblXml;
        private string _LblType;
        private DateTime _Addtime;
        private int _WebGroup_Id;
        private int _Language_Id;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string LblName
        {
            get { return _LblName; }
            set { _LblName = value; }
        }

        public string LblXml
        {
            get { return _LblXml; }
            set { _LblXml = value; }
        }

        public string LblType
        {
            get { return _LblType; }
            set { _LblType = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. IsDefault is a flag on each record, and nothing in this class stops
    /// several LanguageInfo objects with the same WebGroup_ID from all having IsDefault true.
    /// </summary>
    [Serializable]
    public class LanguageInfo
    {
        private int _ID;
        private int _WebGroup_ID;
        private string _LanguageName;
        private string _LanguageMark;
        private string _LanguagePath;
        private DateTime _Addtime;
        /// <summary>
        /// TemplateId is a bare int with default 0. This class holds no template object and never
        /// checks the number.
        /// </summary>
        private int _TemplateId;
        private bool _IsDefault;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int WebGroup_ID
        {
            get { return _WebGroup_ID; }
            set { _WebGroup_ID = value; }
        }

        public string LanguageName
        {
            get { return _LanguageName; }
            set { _LanguageName = value; }
        }

        public string LanguageMark
        {
            get { return _LanguageMark; }
            set { _LanguageMark = value; }
        }

        public string LanguagePath
        {
            get { return _LanguagePath; }
            set { _LanguagePath = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public int TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value; }
        }

        public bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }
	}

    /// <summary>
    /// Holds Mark, Tip and Values strings for a Language_ID and WebGroup_ID. Like
    /// Form_ValueFieldNameInfo, it lacks [Serializable], so runtime binary serialization rejects
    /// it.
    /// </summary>
    public class LanguageFieldInfo
    {
        private int _ID;
        private string _Mark;
        private string _Tip;
        private string _Values;
        private DateTime _Addtime;
        private int _Language_ID;
        private int _WebGroup_ID;
        /// <summary>
        /// No blank lines separate these properties, but each still just returns or stores its
        /// field without checks.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Mark
        {
            get { return _Mark; }
            set { _Mark = value; }
        }
        public string Tip
        {
            get { return _Tip; }
            set { _Tip = value; }
        }
        public string Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }
        public int Language_ID
        {
            get { return _Language_ID; }
            set { _Language_ID = value; }
        }
        public int WebGroup_ID
        {
            get { return _WebGroup_ID; }
            set { _WebGroup_ID = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. Url and Logo are plain strings, not System.Uri values, so an empty or
    /// malformed address is stored without complaint.
    /// </summary>
    [Serializable]
    public class LinkInfo
    {
        private int _ID;
        private string _LinkName;
        private string _Url;
        private string _Logo;
        private string _Type;
        private bool _IsShow;
        private int _Order_Id;
        private DateTime _Addtime;
        private int _WebGroup_Id;
        private int _Language_Id;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string LinkName
        {
            get { return _LinkName; }
            set { _LinkName = value; }
        }

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        public string Logo
        {
            get { return _Logo; }
            set { _Logo = value; }
        }

        /// <summary>
        /// Inside this class the simple name Type binds to this string property, because member
        /// lookup comes before the using directive. Any code added here that needs System.Type must
        /// write it fully qualified.
        /// </summary>
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        /// <summary>
        /// Order_Id accepts any int. Two links may share the same value, and nothing here breaks
        /// ties.
        /// </summary>
        public int Order_Id
        {
            get { return _Order_Id; }
            set { _Order_Id = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. ContentXml is stored as a string and never parsed here.
    /// AssociateModule_ID is an int that starts at 0 and is not checked against any ModuleInfo.
    /// </summary>
    [Serializable]
    public class ModuleInfo
    {
        private int _ID;
        private string _Module_Name;
        private string _Index;
        private bool _IsOpen;
        private DateTime _Addtime;
        private int _Order_ID;
        private int _WebGroup_Id;
        private int _Language_Id;
        private string _ModuleType;
        private string _ContentXml;
        private int _AssociateModule_ID;
        private string _ShowField;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Module_Name
        {
            get { return _Module_Name; }
            set { _Module_Name = value; }
        }

        /// <summary>
        /// Index is an ordinary string property named Index, not a C# indexer. It is read as
        /// record.Index, not with square brackets.
        /// </summary>
        public string Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// IsOpen starts false, so a ModuleInfo built without setting it reports false.
        /// </summary>
        public bool IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        public string ModuleType
        {
            get { return _ModuleType; }
            set { _ModuleType = value; }
        }

        public string ContentXml
        {
            get { return _ContentXml; }
            set { _ContentXml = value; }
        }

        public int AssociateModule_ID
        {
            get { return _AssociateModule_ID; }
            set { _AssociateModule_ID = value; }
        }

        public string ShowField
        {
            get { return _ShowField; }
            set { _ShowField = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. This is the largest record: it carries content text, SEO strings,
    /// flags, several integer IDs and a list of named field values. It is the only class whose
    /// instances start with non-default values.
    /// </summary>
    [Serializable]
    public class Module_ContentInfo
    {
        /// <summary>
        /// The field initializer for _valuelist runs before this constructor body, so a new
        /// instance has an empty Valuelist and FilePath set to an empty string. Every other string
        /// here is still null, and IDs are 0.
        /// </summary>
        public Module_ContentInfo()
        {
            // Assigning through the property leaves _FilePath as an empty string rather than null,
            // so code can call string methods on FilePath without a null check until someone sets
            // it to null.
            FilePath = "";
        }

        private int _ID;
        private string _Title;
        private string _ThumbPic;
        private string _ProductNo;
        /// <summary>
        /// Price is a single-precision float, which holds about seven significant digits. For
        /// example, 123456.78 is stored as 123456.78125, because float values in that range are
        /// spaced 1/128 apart.
        /// </summary>
        private float _Price;
        private string _Content;
        private string _Summary;
        private string _Author;
        private string _CopyFrom;
        private bool _IsRecommend;
        private bool _IsHot;
        /// <summary>
        /// Unlike IsRecommend, IsHot and IsTop, this member is a string, not a bool. Comparisons on
        /// it are text comparisons, and it starts as null rather than false.
        /// </summary>
        private string _IsColor;
        private bool _IsTop;
        private string _PageTitle;
        private string _Keywords;
        private string _Description;
        private int _Channel_ID;
        /// <summary>
        /// Content_ID is a separate int from ID. Setting one does not change the other, and each
        /// starts at 0.
        /// </summary>
        private int _Content_ID;
        private int _Module_ID;
        /// <summary>
        /// AboutChannel_ID is a string even though its name ends in ID. It is not split or parsed
        /// here, so any list format it carries is handled elsewhere.
        /// </summary>
        private string _AboutChannel_ID;
        private DateTime _AddTime;
        private DateTime _EditTime;
        /// <summary>
        /// Hits is an int, so its largest value is 2,147,483,647. The class has no increment
        /// method; callers update it through the setter.
        /// </summary>
        private int _Hits;
        private string _OutUrl;
        private string _PageName;
        private string _Template;
        /// <summary>
        /// AboutList_ID, like AboutChannel_ID, is stored as raw text and never converted to numbers
        /// in this class.
        /// </summary>
        private string _AboutList_ID;
        private int _Order_ID;
        private int _WebGroup_Id;
        private int _Language_Id;
        private bool _IsSinglePage;
        private bool _IsShow;
        private bool _IsPic;


        private string _FilePath;

        /// <summary>
        /// SyncContent_ID starts at 0 and is not checked against any other content record.
        /// </summary>
        private int _SyncContent_ID;

        private string _Attachment;

        /// <summary>
        /// The initializer gives each instance its own new List, so two records never start out
        /// sharing one list.
        /// </summary>
        private IList<Module_ValueFieldNameInfo> _valuelist = new List<Module_ValueFieldNameInfo>();

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string ThumbPic
        {
            get { return _ThumbPic; }
            set { _ThumbPic = value; }
        }

        public string ProductNo
        {
            get { return _ProductNo; }
            set { _ProductNo = value; }
        }

        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public string Summary
        {
            get { return _Summary; }
            set { _Summary = value; }
        }

        public string Author
        {
            get { return _Author; }
            set { _Author = value; }
        }

        public string CopyFrom
        {
            get { return _CopyFrom; }
            set { _CopyFrom = value; }
        }

        public bool IsRecommend
        {
            get { return _IsRecommend; }
            set { _IsRecommend = value; }
        }

        public bool IsHot
        {
            get { return _IsHot; }
            set { _IsHot = value; }
        }

        public string IsColor
        {
            get { return _IsColor; }
            set { _IsColor = value; }
        }

        public bool IsTop
        {
            get { return _IsTop; }
            set { _IsTop = value; }
        }

        public string PageTitle
        {
            get { return _PageTitle; }
            set { _PageTitle = value; }
        }

        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public int Channel_ID
        {
            get { return _Channel_ID; }
            set { _Channel_ID = value; }
        }

        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public int Module_ID
        {
            get { return _Module_ID; }
            set { _Module_ID = value; }
        }

        public string AboutChannel_ID
        {
            get { return _AboutChannel_ID; }
            set { _AboutChannel_ID = value; }
        }

        public DateTime AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }

        public DateTime EditTime
        {
            get { return _EditTime; }
            set { _EditTime = value; }
        }

        public string AboutList_ID
        {
            get { return _AboutList_ID; }
            set { _AboutList_ID = value; }
        }

        public int Hits
        {
            get { return _Hits; }
            set { _Hits = value; }
        }

        public string OutUrl
        {
            get { return _OutUrl; }
            set { _OutUrl = value; }
        }

        public string PageName
        {
            get { return _PageName; }
            set { _PageName = value; }
        }

        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }

        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }

        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        /// <summary>
        /// The getter returns the live list, so adding items through it changes this record. The
        /// setter stores the caller's list reference itself, so later changes the caller makes also
        /// show here. Setting null makes a later Valuelist.Add throw NullReferenceException.
        /// </summary>
        public IList<Module_ValueFieldNameInfo> Valuelist
        {
            get { return _valuelist; }
            set { _valuelist = value; }
        }

        public bool IsSinglePage
        {
            get { return _IsSinglePage; }
            set { _IsSinglePage = value; }
        }


        public bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        public bool IsPic
        {
            get { return _IsPic; }
            set { _IsPic = value; }
        }




        /// <summary>
        /// FilePath starts as an empty string from the constructor, but the setter accepts null and
        /// stores it as null.
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        public int SyncContent_ID
        {
            get { return _SyncContent_ID; }
            set { _SyncContent_ID = value; }
        }

        /// <summary>
        /// Attachment is one string with no structure imposed here. It starts as null because the
        /// constructor does not touch it.
        /// </summary>
        public string Attachment
        {
            get { return _Attachment; }
            set { _Attachment = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. OpenRegex and RegexHtml are plain strings; no Regex object is built,
    /// so an invalid pattern is stored without any exception.
    /// </summary>
    [Serializable]
    public class Module_FieldInfo
    {
        private int _ID;
        private int _Module_ID;
        private string _DesTitle;
        private string _FieldType;
        /// <summary>
        /// FileType is a different member from FieldType, and the two are stored and read
        /// independently.
        /// </summary>
        private string _FileType;
        private string _FieldName;
        private string _Tips;
        private string _Values;
        private string _OpenRegex;
        private string _RegexHtml;
        private string _ErrorTips;
        private int _Height;
        private int _Width;
        /// <summary>
        /// CanSearch, IsShow, UsedTag and IsNull are independent bools that all start false.
        /// Setting one never changes another.
        /// </summary>
        private bool _CanSearch;
        private bool _IsShow;
        private int _Order_ID;
        private DateTime _Addtime;
        private bool _UsedTag;
        private string _DateFormat;
        private bool _IsNull;
        /// <summary>
        /// FileAgreeCount is an int that accepts zero and negative values; there is no range check.
        /// </summary>
        private int _FileAgreeCount;
        private int _Language_ID;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int Module_ID
        {
            get { return _Module_ID; }
            set { _Module_ID = value; }
        }

        public string DesTitle
        {
            get { return _DesTitle; }
            set { _DesTitle = value; }
        }

        public string FieldType
        {
            get { return _FieldType; }
            set { _FieldType = value; }
        }
        public string FileType
        {
            get { return _FileType; }
            set { _FileType = value; }
        }

        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string Tips
        {
            get { return _Tips; }
            set { _Tips = value; }
        }

        public string Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        public string OpenRegex
        {
            get { return _OpenRegex; }
            set { _OpenRegex = value; }
        }

        public string RegexHtml
        {
            get { return _RegexHtml; }
            set { _RegexHtml = value; }
        }

        public string ErrorTips
        {
            get { return _ErrorTips; }
            set { _ErrorTips = value; }
        }

        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public bool CanSearch
        {
            get { return _CanSearch; }
            set { _CanSearch = value; }
        }

        public bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }

        public bool UsedTag
        {
            get { return _UsedTag; }
            set { _UsedTag = value; }
        }

        public string DateFormat
        {
            get { return _DateFormat; }
            set { _DateFormat = value; }
        }

        public bool IsNull
        {
            get { return _IsNull; }
            set { _IsNull = value; }
        }
        public int FileAgreeCount
        {
            get { return _FileAgreeCount; }
            set { _FileAgreeCount = value; }
        }

        public int Language_ID
        {
            get { return _Language_ID; }
            set { _Language_ID = value; }
        }
    }

    /// <summary>
    /// Marked [Serializable]. It pairs a float Price with Content_ID, UserType_ID and Channel_ID.
    /// The same float precision limits as Module_ContentInfo.Price apply.
    /// </summary>
    [Serializable]
    public class Module_PriceInfo
    {
        private int _Content_ID;
        private int _UserType_ID;
        private float _Price;
        private int _Channel_ID;

        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public int UserType_ID
        {
            get { return _UserType_ID; }
            set { _UserType_ID = value; }
        }

        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }


        public int Channel_ID
        {
            get { return _Channel_ID; }
            set { _Channel_ID = value; }
        }
    }

    /// <summary>
    /// Repeats the four members of Module_PriceInfo and adds UserTypeName. It does not inherit from
    /// Module_PriceInfo, so converting between the two means copying each property by hand.
    /// </summary>
    [Serializable]
    public class Module_PriceTypeNameInfo
    {
        private int _Content_ID;
        private int _UserType_ID;
        private float _Price;
        private int _Channel_ID;
        private string _UserTypeName;

        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public int UserType_ID
        {
            get { return _UserType_ID; }
            set { _UserType_ID = value; }
        }

        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }


        public int Channel_ID
        {
            get { return _Channel_ID; }
            set { _Channel_ID = value; }
        }

        public string UserTypeName
        {
            get { return _UserTypeName; }
            set { _UserTypeName = value; }
        }
    }

    /// <summary>
    /// Stores a Field_Value string for a Content_ID, Field_ID and Channel_ID. It lacks
    /// [Serializable], so runtime binary serialization rejects instances of it.
    /// </summary>
    public class Module_ValueInfo
    {
        private int _Content_ID;
        private int _Field_ID;
        private int _Channel_ID;
        private string _Field_Value;
        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }

        public int Field_ID
        {
            get { return _Field_ID; }
            set { _Field_ID = value; }
        }
        public int Channel_ID
        {
            get { return _Channel_ID; }
            set { _Channel_ID = value; }
        }

        public string Field_Value
        {
            get { return _Field_Value; }
            set { _Field_Value = value; }
        }
    }

    /// <summary>
    /// This is the item type of Module_ContentInfo.Valuelist. It matches values to fields by
    /// FieldName rather than by field ID, and it also carries Module_ID and Language_Id. It has no
    /// [Serializable] attribute.
    /// </summary>
    public class Module_ValueFieldNameInfo
    {
        private int _Content_ID;

        private int _Module_ID;

        private int _Language_Id;

        private string _FieldName;

        /// <summary>
        /// FieldValue is plain text regardless of the field it belongs to, and it stays null until
        /// set.
        /// </summary>
        private string _FieldValue;


        /// <summary>
        /// Content_ID here is not kept in step with the owning Module_ContentInfo. Putting an item
        /// into Valuelist does not set this value.
        /// </summary>
        public int Content_ID
        {
            get { return _Content_ID; }
            set { _Content_ID = value; }
        }
        public int Module_ID
        {
            get { return _Module_ID; }
            set { _Module_ID = value; }
        }
        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string FieldValue
        {
            get { return _FieldValue; }
            set { _FieldValue = value; }
        }
    }
}
