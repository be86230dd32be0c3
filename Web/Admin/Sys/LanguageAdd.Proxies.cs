/*
 * Part of the LanguageAdd admin page class: static internal helpers that each take their target as
 * a plain object and cast it to one data-entity type. Each helper then does one of three things:
 * assigns one property, reads one property, or passes the whole entity to a data-layer add method.
 * They cover Order_PayTypeInfo, LinkInfo, ImInfo, LabelInfo, LanguageFieldInfo, ModuleInfo,
 * Module_FieldInfo, FormInfo and Form_FieldInfo objects. A caller creates an entity, fills it
 * through the matching setters and then passes it to the matching Add helper, so a field must be
 * set before that Add call for the insert to receive it. Every helper is marked NoInlining, so the
 * JIT keeps each one as a separate call.
 */
namespace Web.Admin.Sys
{
    using Data;
    using Entity;
    using System;
    using System.Runtime.CompilerServices;

    public partial class LanguageAdd : ManageBasePage
    {
        /// <summary>
        /// Sets WebGroup_Id on an Order_PayTypeInfo. As in every helper here, the cast runs first.
        /// An object of another type throws InvalidCastException before anything is assigned. A
        /// null info casts to null, and the property access then throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayTypeWebGroupId(object info, int value)
        {
            ((Order_PayTypeInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Passes the filled Order_PayTypeInfo to Order_PayType.Order_PayType_Add and returns that
        /// method's int unchanged. Nothing here checks or wraps the result, so any exception thrown
        /// by the data layer reaches the caller directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddPayType(object info)
        {
            // The cast happens inside the call expression, so a wrong type fails here before the
            // data layer is reached.
            return Order_PayType.Order_PayType_Add((Order_PayTypeInfo) info);
        }

        /// <summary>
        /// Plain assignment of ID. AddPayType's own code does not write its returned int back onto
        /// the object, so ID changes here only when a caller passes a value in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPayTypeId(object info, int value)
        {
            ((Order_PayTypeInfo) info).ID = value;
        }

        /// <summary>
        /// The Link helpers start here. Addtime is stored exactly as passed; no clock is read, so
        /// the caller chooses the timestamp and its DateTimeKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkAddtime(object info, DateTime value)
        {
            ((LinkInfo) info).Addtime = value;
        }

        /// <summary>
        /// IsShow is a real bool parameter, so no cast of the value is needed, unlike the string
        /// setters below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkIsShow(object info, bool value)
        {
            ((LinkInfo) info).IsShow = value;
        }

        /// <summary>
        /// String setters take the value as object and cast it with (string). A null value is
        /// stored as null. A non-string, such as a boxed int 5, throws InvalidCastException rather
        /// than being converted to "5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkName(object info, object value)
        {
            ((LinkInfo) info).LinkName = (string) value;
        }

        /// <summary>
        /// Logo is stored as given. This code does not check the path or file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkLogo(object info, object value)
        {
            ((LinkInfo) info).Logo = (string) value;
        }

        /// <summary>
        /// The property is spelled Order_Id on LinkInfo, Order_id on ImInfo and Order_ID on
        /// ModuleInfo and Module_FieldInfo, so copying a setter between entities needs the exact
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkOrderId(object info, int value)
        {
            ((LinkInfo) info).Order_Id = value;
        }

        /// <summary>
        /// Type is a free string here, with no check against a fixed set of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkType(object info, object value)
        {
            ((LinkInfo) info).Type = (string) value;
        }

        /// <summary>
        /// Url is assigned without trimming, validation or encoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkUrl(object info, object value)
        {
            ((LinkInfo) info).Url = (string) value;
        }

        /// <summary>
        /// The Link, Im, Label, LanguageField, Module and Form entities each get both a Language
        /// and a WebGroup setter in this class. Order_PayTypeInfo gets only WebGroup_Id and
        /// Module_FieldInfo only Language_ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkLanguageId(object info, int value)
        {
            ((LinkInfo) info).Language_Id = value;
        }

        /// <summary>
        /// WebGroup_Id accepts any int; nothing here checks that the group exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkWebGroupId(object info, int value)
        {
            ((LinkInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Sends the LinkInfo to Link.Link_Add and returns its int result as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddLink(object info)
        {
            return Link.Link_Add((LinkInfo) info);
        }

        /// <summary>
        /// ID on a LinkInfo is set only through this helper in the shown code; AddLink does not
        /// assign it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkId(object info, int value)
        {
            ((LinkInfo) info).ID = value;
        }

        /// <summary>
        /// The Im helpers follow. Addtime is taken from the caller, like the other Addtime setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImAddtime(object info, DateTime value)
        {
            ((ImInfo) info).Addtime = value;
        }

        /// <summary>
        /// IsShow is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImIsShow(object info, bool value)
        {
            ((ImInfo) info).IsShow = value;
        }

        /// <summary>
        /// The ImInfo string properties all carry an Im_ prefix; the setter names drop it, so
        /// SetImAccount writes Im_Account.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImAccount(object info, object value)
        {
            ((ImInfo) info).Im_Account = (string) value;
        }

        /// <summary>
        /// Im_Alt is assigned after a (string) cast; a null value passes through as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImAlt(object info, object value)
        {
            ((ImInfo) info).Im_Alt = (string) value;
        }

        /// <summary>
        /// Im_Html is stored raw; this helper performs no HTML encoding or filtering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImHtml(object info, object value)
        {
            ((ImInfo) info).Im_Html = (string) value;
        }

        /// <summary>
        /// Im_Name follows the same cast-and-assign pattern as the other string setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImName(object info, object value)
        {
            ((ImInfo) info).Im_Name = (string) value;
        }

        /// <summary>
        /// Im_Style is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImStyle(object info, object value)
        {
            ((ImInfo) info).Im_Style = (string) value;
        }

        /// <summary>
        /// Im_Type is a free string, not checked against any list here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImType(object info, object value)
        {
            ((ImInfo) info).Im_Type = (string) value;
        }

        /// <summary>
        /// Note the lowercase d in Order_id on ImInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImOrderId(object info, int value)
        {
            ((ImInfo) info).Order_id = value;
        }

        /// <summary>
        /// Language_Id takes any int, including 0 or negative values, with no check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImLanguageId(object info, int value)
        {
            ((ImInfo) info).Language_Id = value;
        }

        /// <summary>
        /// WebGroup_Id is assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImWebGroupId(object info, int value)
        {
            ((ImInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Passes the ImInfo to Im.Im_Add and returns that call's int unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddIm(object info)
        {
            return Im.Im_Add((ImInfo) info);
        }

        /// <summary>
        /// Sets ImInfo.ID; AddIm's own code does not write the returned value back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImId(object info, int value)
        {
            ((ImInfo) info).ID = value;
        }

        /// <summary>
        /// The Label helpers follow. Addtime is assigned as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelAddtime(object info, DateTime value)
        {
            ((LabelInfo) info).Addtime = value;
        }

        /// <summary>
        /// LabelInfo names its text properties with an Lbl prefix (LblName, LblType, LblXml); the
        /// setter names drop it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelName(object info, object value)
        {
            ((LabelInfo) info).LblName = (string) value;
        }

        /// <summary>
        /// LblType is a free string with no range of allowed values enforced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelType(object info, object value)
        {
            ((LabelInfo) info).LblType = (string) value;
        }

        /// <summary>
        /// LblXml is taken as plain text. It is not parsed, so malformed XML is stored without
        /// error at this point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelXml(object info, object value)
        {
            ((LabelInfo) info).LblXml = (string) value;
        }

        /// <summary>
        /// Language_Id is set for a label here; the label setters have no Order or IsShow
        /// counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelLanguageId(object info, int value)
        {
            ((LabelInfo) info).Language_Id = value;
        }

        /// <summary>
        /// WebGroup_Id is set directly on the LabelInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelWebGroupId(object info, int value)
        {
            ((LabelInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Hands the LabelInfo to Label.Label_Add and returns its int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddLabel(object info)
        {
            return Label.Label_Add((LabelInfo) info);
        }

        /// <summary>
        /// ID is assigned only when a caller supplies it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelId(object info, int value)
        {
            ((LabelInfo) info).ID = value;
        }

        /// <summary>
        /// The LanguageField helpers follow. This entity spells its keys Language_ID and
        /// WebGroup_ID with an upper-case D, unlike LinkInfo or ImInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldAddtime(object info, DateTime value)
        {
            ((LanguageFieldInfo) info).Addtime = value;
        }

        /// <summary>
        /// Mark is cast from object; a non-string value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldMark(object info, object value)
        {
            ((LanguageFieldInfo) info).Mark = (string) value;
        }

        /// <summary>
        /// Tip is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldTip(object info, object value)
        {
            ((LanguageFieldInfo) info).Tip = (string) value;
        }

        /// <summary>
        /// Values is a single string; any splitting into parts would happen elsewhere, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldValues(object info, object value)
        {
            ((LanguageFieldInfo) info).Values = (string) value;
        }

        /// <summary>
        /// Language_ID is set with the upper-case spelling noted above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldLanguageId(object info, int value)
        {
            ((LanguageFieldInfo) info).Language_ID = value;
        }

        /// <summary>
        /// WebGroup_ID is set with the upper-case spelling noted above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldWebGroupId(object info, int value)
        {
            ((LanguageFieldInfo) info).WebGroup_ID = value;
        }

        /// <summary>
        /// Passes the LanguageFieldInfo to LanguageField.LanguageField_Add and returns the int
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddLanguageField(object info)
        {
            return LanguageField.LanguageField_Add((LanguageFieldInfo) info);
        }

        /// <summary>
        /// ID is set directly; there is no getter for it in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLanguageFieldId(object info, int value)
        {
            ((LanguageFieldInfo) info).ID = value;
        }

        /// <summary>
        /// The Module helpers follow. Module_Name is cast from object and assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleName(object info, object value)
        {
            ((ModuleInfo) info).Module_Name = (string) value;
        }

        /// <summary>
        /// Index is a string property on ModuleInfo, despite its name. It is set from an object
        /// through a (string) cast and read back by GetModuleIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleIndex(object info, object value)
        {
            ((ModuleInfo) info).Index = (string) value;
        }

        /// <summary>
        /// IsOpen is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleIsOpen(object info, bool value)
        {
            ((ModuleInfo) info).IsOpen = value;
        }

        /// <summary>
        /// Addtime is taken from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleAddtime(object info, DateTime value)
        {
            ((ModuleInfo) info).Addtime = value;
        }

        /// <summary>
        /// AssociateModule_ID takes any int. This code does not check that a module with that ID
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleAssociateModuleId(object info, int value)
        {
            ((ModuleInfo) info).AssociateModule_ID = value;
        }

        /// <summary>
        /// ModuleType is a free string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleType(object info, object value)
        {
            ((ModuleInfo) info).ModuleType = (string) value;
        }

        /// <summary>
        /// Order_ID on ModuleInfo uses the upper-case D spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleOrderId(object info, int value)
        {
            ((ModuleInfo) info).Order_ID = value;
        }

        /// <summary>
        /// WebGroup_Id on ModuleInfo ends in a lower-case d, while its Language_Id below uses the
        /// same style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleWebGroupId(object info, int value)
        {
            ((ModuleInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Language_Id is set directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleLanguageId(object info, int value)
        {
            ((ModuleInfo) info).Language_Id = value;
        }

        /// <summary>
        /// ContentXml is stored as text without parsing, like LblXml on labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleContentXml(object info, object value)
        {
            ((ModuleInfo) info).ContentXml = (string) value;
        }

        /// <summary>
        /// ShowField is a single string assigned as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleShowField(object info, object value)
        {
            ((ModuleInfo) info).ShowField = (string) value;
        }

        /// <summary>
        /// Sends the ModuleInfo to Module.Module_Add and returns its int unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddModule(object info)
        {
            return Module.Module_Add((ModuleInfo) info);
        }

        /// <summary>
        /// Sets ModuleInfo.ID; GetModuleId reads back whatever this or other code last stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleId(object info, int value)
        {
            ((ModuleInfo) info).ID = value;
        }

        /// <summary>
        /// Returns Index typed as object. Because Index is a string, no boxing occurs, and a caller
        /// gets a string reference or null that it must cast back with (string).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModuleIndex(object info)
        {
            return ((ModuleInfo) info).Index;
        }

        /// <summary>
        /// Reads ID from the object as it is at call time, with no database lookup. Before any
        /// write, it holds whatever the entity's constructor left there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetModuleId(object info)
        {
            return ((ModuleInfo) info).ID;
        }

        /// <summary>
        /// The Module_Field helpers follow. CanSearch is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldCanSearch(object info, bool value)
        {
            ((Module_FieldInfo) info).CanSearch = value;
        }

        /// <summary>
        /// Addtime is taken from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldAddtime(object info, DateTime value)
        {
            ((Module_FieldInfo) info).Addtime = value;
        }

        /// <summary>
        /// DesTitle is cast from object and stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldDesTitle(object info, object value)
        {
            ((Module_FieldInfo) info).DesTitle = (string) value;
        }

        /// <summary>
        /// ErrorTips is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldErrorTips(object info, object value)
        {
            ((Module_FieldInfo) info).ErrorTips = (string) value;
        }

        /// <summary>
        /// FieldType is a free string, with no check against any allowed set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldFieldType(object info, object value)
        {
            ((Module_FieldInfo) info).FieldType = (string) value;
        }

        /// <summary>
        /// Height is stored without a range check, so 0 or negative values pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldHeight(object info, int value)
        {
            ((Module_FieldInfo) info).Height = value;
        }

        /// <summary>
        /// Width is likewise unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldWidth(object info, int value)
        {
            ((Module_FieldInfo) info).Width = value;
        }

        /// <summary>
        /// IsShow is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldIsShow(object info, bool value)
        {
            ((Module_FieldInfo) info).IsShow = value;
        }

        /// <summary>
        /// OpenRegex is stored as a string and is not interpreted here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldOpenRegex(object info, object value)
        {
            ((Module_FieldInfo) info).OpenRegex = (string) value;
        }

        /// <summary>
        /// RegexHtml is stored without compiling or validating it, so an invalid pattern is not
        /// caught at this point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldRegexHtml(object info, object value)
        {
            ((Module_FieldInfo) info).RegexHtml = (string) value;
        }

        /// <summary>
        /// Tips is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldTips(object info, object value)
        {
            ((Module_FieldInfo) info).Tips = (string) value;
        }

        /// <summary>
        /// Values is one string and is not split here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldValues(object info, object value)
        {
            ((Module_FieldInfo) info).Values = (string) value;
        }

        /// <summary>
        /// UsedTag is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldUsedTag(object info, bool value)
        {
            ((Module_FieldInfo) info).UsedTag = value;
        }

        /// <summary>
        /// DateFormat is stored as text; it is not tried against a date, so a bad format string is
        /// not detected here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldDateFormat(object info, object value)
        {
            ((Module_FieldInfo) info).DateFormat = (string) value;
        }

        /// <summary>
        /// IsNull is a plain bool flag on the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldIsNull(object info, bool value)
        {
            ((Module_FieldInfo) info).IsNull = value;
        }

        /// <summary>
        /// FileAgreeCount takes any int, including 0 or negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldFileAgreeCount(object info, int value)
        {
            ((Module_FieldInfo) info).FileAgreeCount = value;
        }

        /// <summary>
        /// FieldName is written here and read back by GetModuleFieldName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldName(object info, object value)
        {
            ((Module_FieldInfo) info).FieldName = (string) value;
        }

        /// <summary>
        /// FileType is a free string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldFileType(object info, object value)
        {
            ((Module_FieldInfo) info).FileType = (string) value;
        }

        /// <summary>
        /// Module_ID takes any int. A caller can pass a value read through GetModuleId, and nothing
        /// here checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldModuleId(object info, int value)
        {
            ((Module_FieldInfo) info).Module_ID = value;
        }

        /// <summary>
        /// Order_ID uses the upper-case D spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldOrderId(object info, int value)
        {
            ((Module_FieldInfo) info).Order_ID = value;
        }

        /// <summary>
        /// Module_FieldInfo has a Language_ID setter but no WebGroup setter among these helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldLanguageId(object info, int value)
        {
            ((Module_FieldInfo) info).Language_ID = value;
        }

        /// <summary>
        /// Passes the Module_FieldInfo to Module_Field.Module_Field_Add and returns its int
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddModuleField(object info)
        {
            return Module_Field.Module_Field_Add((Module_FieldInfo) info);
        }

        /// <summary>
        /// ID is set directly on the field entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetModuleFieldId(object info, int value)
        {
            ((Module_FieldInfo) info).ID = value;
        }

        /// <summary>
        /// Returns FieldName as an object. It is a string reference, or null if it was never set or
        /// was set to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModuleFieldName(object info)
        {
            return ((Module_FieldInfo) info).FieldName;
        }

        /// <summary>
        /// The Form helpers follow. Addtime is taken from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormAddtime(object info, DateTime value)
        {
            ((FormInfo) info).Addtime = value;
        }

        /// <summary>
        /// Form_name uses a lower-case n, unlike the other Name properties here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object info, object value)
        {
            ((FormInfo) info).Form_name = (string) value;
        }

        /// <summary>
        /// IsOpen is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIsOpen(object info, bool value)
        {
            ((FormInfo) info).IsOpen = value;
        }

        /// <summary>
        /// NeedAudit is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormNeedAudit(object info, bool value)
        {
            ((FormInfo) info).NeedAudit = value;
        }

        /// <summary>
        /// NeedReply is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormNeedReply(object info, bool value)
        {
            ((FormInfo) info).NeedReply = value;
        }

        /// <summary>
        /// SuccessInfo is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormSuccessInfo(object info, object value)
        {
            ((FormInfo) info).SuccessInfo = (string) value;
        }

        /// <summary>
        /// ErrorInfo is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormErrorInfo(object info, object value)
        {
            ((FormInfo) info).ErrorInfo = (string) value;
        }

        /// <summary>
        /// NoLogin is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormNoLogin(object info, bool value)
        {
            ((FormInfo) info).NoLogin = value;
        }

        /// <summary>
        /// RefreshPage is a bool assigned directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormRefreshPage(object info, bool value)
        {
            ((FormInfo) info).RefreshPage = value;
        }

        /// <summary>
        /// AssociateModule_ID takes any int without checking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormAssociateModuleId(object info, int value)
        {
            ((FormInfo) info).AssociateModule_ID = value;
        }

        /// <summary>
        /// TemplateSysType is a bool stored alongside the TemplateHtml, TemplateCss and TemplateJs
        /// strings. Each is set on its own, and nothing here keeps them consistent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormTemplateSysType(object info, bool value)
        {
            ((FormInfo) info).TemplateSysType = value;
        }

        /// <summary>
        /// TemplateHtml is stored raw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormTemplateHtml(object info, object value)
        {
            ((FormInfo) info).TemplateHtml = (string) value;
        }

        /// <summary>
        /// TemplateCss is stored raw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormTemplateCss(object info, object value)
        {
            ((FormInfo) info).TemplateCss = (string) value;
        }

        /// <summary>
        /// TemplateJs is stored raw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormTemplateJs(object info, object value)
        {
            ((FormInfo) info).TemplateJs = (string) value;
        }

        /// <summary>
        /// SendEmail is a bool; the email setters below run whether or not it is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormSendEmail(object info, bool value)
        {
            ((FormInfo) info).SendEmail = value;
        }

        /// <summary>
        /// EmailType is an int with no range check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailType(object info, int value)
        {
            ((FormInfo) info).EmailType = value;
        }

        /// <summary>
        /// EmailAddress is assigned without any format check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailAddress(object info, object value)
        {
            ((FormInfo) info).EmailAddress = (string) value;
        }

        /// <summary>
        /// EmailField is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailField(object info, object value)
        {
            ((FormInfo) info).EmailField = (string) value;
        }

        /// <summary>
        /// EmailTitle is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailTitle(object info, object value)
        {
            ((FormInfo) info).EmailTitle = (string) value;
        }

        /// <summary>
        /// EmailSysBody is a bool, set separately from EmailBody.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailSysBody(object info, bool value)
        {
            ((FormInfo) info).EmailSysBody = value;
        }

        /// <summary>
        /// EmailBody is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailBody(object info, object value)
        {
            ((FormInfo) info).EmailBody = (string) value;
        }

        /// <summary>
        /// ShowField is one string and is not split here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormShowField(object info, object value)
        {
            ((FormInfo) info).ShowField = (string) value;
        }

        /// <summary>
        /// ExportField is one string and is not split here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormExportField(object info, object value)
        {
            ((FormInfo) info).ExportField = (string) value;
        }

        /// <summary>
        /// EmailID is spelled with an upper-case ID and takes any int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormEmailId(object info, int value)
        {
            ((FormInfo) info).EmailID = value;
        }

        /// <summary>
        /// WebGroup_Id is set directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormWebGroupId(object info, int value)
        {
            ((FormInfo) info).WebGroup_Id = value;
        }

        /// <summary>
        /// Language_Id is set directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLanguageId(object info, int value)
        {
            ((FormInfo) info).Language_Id = value;
        }

        /// <summary>
        /// The data-layer class is FormDiy, not Form, so this helper calls FormDiy.Form_Add and
        /// returns its int unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddForm(object info)
        {
            return FormDiy.Form_Add((FormInfo) info);
        }

        /// <summary>
        /// Sets FormInfo.ID; AddForm does not assign it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormId(object info, int value)
        {
            ((FormInfo) info).ID = value;
        }

        /// <summary>
        /// The Form_Field helpers follow. These setters use the same cast-and-assign pattern as the
        /// Module_FieldInfo ones, and Addtime is taken from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormFieldAddtime(object info, DateTime value)
        {
            ((Form_FieldInfo) info).Addtime = value;
        }

        /// <summary>
        /// DesTitle is cast from object; a non-string value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormFieldDesTitle(object info, object value)
        {
            ((Form_FieldInfo) info).DesTitle = (string) value;
        }

        /// <summary>
        /// ErrorTips is stored as given, with null passing through as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormFieldErrorTips(object info, object value)
        {
            ((Form_FieldInfo) info).ErrorTips = (string) value;
        }
    }
}
