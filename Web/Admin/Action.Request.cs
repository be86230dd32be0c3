#pragma warning disable CS1591
namespace Web.Admin
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Data;
    using System.Collections;
    using System.Collections.Specialized;
    using Config;
    using Entity;
    using Data;
    using Common;
    using WebSite;

    /// <summary>
    /// Admin/Action 的摘要说明
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResponse(object e)
        {
            return ((global::System.Web.HttpContext)e).Response;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetContentType(object e, object n)
        {
            ((global::System.Web.HttpResponse)e).ContentType = (string)n;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RequestGetString(object e)
        {
            return global::Common.CMSRequest.GetString((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLower(object e)
        {
            return ((string)e).ToLower();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckPowerBool(object e)
        {
            return global::Web.Admin.ManageBasePage.CheckPowerBool((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetAdminID()
        {
            return global::Web.Admin.ManageBasePage.AdminID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckCreatorPowerBool()
        {
            return global::Web.Admin.ManageBasePage.CheckCreatorPowerBool();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat3Strings(object e, object n, object o)
        {
            return String.Concat((string)e, (string)n, (string)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AdminUserSearchCount(object e)
        {
            return global::Data.AdminUser.AdminUser_SearchCount((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFormInt(object e)
        {
            return global::Common.CMSRequest.GetFormInt((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFormString(object e)
        {
            return global::Common.CMSRequest.GetFormString((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteAdminUsersByGroup(int e)
        {
            return global::Data.AdminUser.AdminUser_Delete_Group(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteAdminGroup(int e)
        {
            return global::Data.AdminGroup.AdminGroup_Delete(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNumericList(object e)
        {
            return global::Common.Utils.IsNumericList((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteAdminUsersByGroupList(object e)
        {
            return global::Data.AdminUser.AdminUser_Delete_Group((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteAdminGroupList(object e)
        {
            return global::Data.AdminGroup.AdminGroup_Delete((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitString(object e, object n)
        {
            return global::Common.Utils.SplitString((string)e, (string)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int StrToInt(object e)
        {
            return global::Common.Utils.StrToInt((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdminUserModel(int e)
        {
            return global::Data.AdminUser.AdminUser_GetModel(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUsername(object e)
        {
            return ((global::Entity.AdminUserInfo)e).Username;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdminName()
        {
            return global::Config.WebSiteConfig.GetAdminName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object n)
        {
            return (string)e == (string)n;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGroupId(object e)
        {
            return ((global::Entity.AdminUserInfo)e).GroupId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdminGroupModel(int e)
        {
            return global::Data.AdminGroup.AdminGroup_GetModel(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroupWebGroupId(object e)
        {
            return ((global::Entity.AdminGroupInfo)e).WebGroup_Id;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCurrentWebGroupId()
        {
            return global::Web.Admin.ManageBasePage.Get_WebGroupId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat3Objects(object e, object n, object o)
        {
            return global::System.String.Concat(e, n, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOf(object e, object n)
        {
            return ((string)e).IndexOf((string)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int DeleteAdminUser(int e)
        {
            return global::Data.AdminUser.AdminUser_Delete(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSession(object e)
        {
            return ((global::System.Web.HttpContext)e).Session;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearSession(object e)
        {
            ((global::System.Web.SessionState.HttpSessionState)e).RemoveAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRequest(object e)
        {
            return ((global::System.Web.HttpContext)e).Request;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRequestCookies(object e)
        {
            return ((global::System.Web.HttpRequest)e).Cookies;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object e)
        {
            return ((global::System.Collections.Specialized.NameObjectCollectionBase)e).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCookieAt(object e, int n)
        {
            return ((global::System.Web.HttpCookieCollection)e)[n];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCookieName(object e)
        {
            return ((global::System.Web.HttpCookie)e).Name;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetNow()
        {
            return global::System.DateTime.Now;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCookieExpires(object e, System.DateTime n)
        {
            ((global::System.Web.HttpCookie)e).Expires = n;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResponseCookies(object e)
        {
            return ((global::System.Web.HttpResponse)e).Cookies;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCookie(object e, object n)
        {
            ((global::System.Web.HttpCookieCollection)e).Add((System.Web.HttpCookie)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Redirect(object e, object n)
        {
            ((global::System.Web.HttpResponse)e).Redirect((string)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int RequestGetIntWithDefault(object e, int n)
        {
            return global::Common.CMSRequest.GetInt((string)e, n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat2Objects(object e, object n)
        {
            return global::System.String.Concat(e, n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLanguageId()
        {
            return global::Web.Admin.ManageBasePage.Get_LanguageId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int RequestGetInt(object e)
        {
            return global::Common.CMSRequest.GetInt((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDbProvider()
        {
            return global::Data.DbHelper.Provider;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSqlFalse(object e)
        {
            return ((global::Data.IDbProvider)e).SqlFalse();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat4Strings(object e, object n, object o, object t)
        {
            return String.Concat((string)e, (string)n, (string)o, (string)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object e)
        {
            return string.Concat((object[])e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ChannelSearchCount(object e)
        {
            return global::Data.Channel.Channel_SearchCount((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChannelPathHome(int e)
        {
            return global::WebSite.WebSiteDictionary.GetChannelPath_Home(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChannelName(object e)
        {
            return ((global::Entity.ChannelInfo)e).ChannelName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object e)
        {
            return string.Concat((string[])e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPowerIdList()
        {
            return global::Web.Admin.ManageBasePage.GetPoweridList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPowerLanguageId()
        {
            return global::Web.Admin.ManageBasePage.GetPowerLanguageId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StrIsNullOrEmpty(object e)
        {
            return global::Common.Utils.StrIsNullOrEmpty((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChannelAllChildrenID(int e)
        {
            return global::WebSite.WebSiteDictionary.GetChannelAllChildrenID(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object e, object n)
        {
            return (string)e != (string)n;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object e)
        {
            return ((string)e).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CutString(object e, int n, int o)
        {
            return global::Common.Utils.CutString((string)e, n, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodePath(object e)
        {
            return ((global::Entity.ChannelInfo)e).NodePath;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSingleChannel(object e)
        {
            return ((global::Entity.ChannelInfo)e).IsSingleChannel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChannelID(object e)
        {
            return ((global::Entity.ChannelInfo)e).ID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSinglePage(object e)
        {
            return ((global::Entity.ChannelInfo)e).IsSinglePage;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object e)
        {
            return ((global::System.Collections.IEnumerator)e).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((global::System.IDisposable)e).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object StringListToArray(object e)
        {
            return ((global::System.Collections.Generic.List<string>)e).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertArrayToString(object e, object n)
        {
            return global::Common.Utils.ConvertArrayToString((System.Array)e, (string)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ArrayListAdd(object e, object n)
        {
            return ((global::System.Collections.ArrayList)e).Add(n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ArrayListCount(object e)
        {
            return ((global::System.Collections.ArrayList)e).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ArrayListToArray(object e)
        {
            return ((global::System.Collections.ArrayList)e).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SearchModuleContent(int e, int n, int o, object t, object x, object y)
        {
            return global::Data.Module_Content.Module_Content_Search(e, n, o, (string)t, (string)x, (string)y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRows(object e)
        {
            return ((global::System.Data.DataTable)e).Rows;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object e)
        {
            return ((global::System.Data.InternalDataCollectionBase)e).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object e)
        {
            return ((global::System.Collections.IEnumerator)e).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object e, object n)
        {
            return ((global::System.Data.DataRow)e)[(string)n];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ObjectToInt(object e)
        {
            return global::Common.Utils.ObjectToInt(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendString(object e, object n)
        {
            return ((global::System.Text.StringBuilder)e).Append((string)n);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChildCount(object e)
        {
            return ((global::Entity.ChannelInfo)e).ChildCount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsShow(object e)
        {
            return ((global::Entity.ChannelInfo)e).IsShow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLabel(object e)
        {
            return ((global::Entity.ChannelInfo)e).IsLabel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object e, object n, object o)
        {
            return ((string)e).Replace((string)n, (string)o);
        }

    }

}
#pragma warning restore CS1591
