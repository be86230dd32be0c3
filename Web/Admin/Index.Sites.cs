using System;
using System.Text;
using System.Web;
using System.Collections.Generic;
using Data;
using Entity;
using Config;
using WebSite;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        internal static bool IsMultiLanguage()
        {
            return WebSiteConfig.GetMulitlanguage;
        }
        internal static object ConcatValues(object e, object n)
        {
            return string.Concat(e, n);
        }
        internal static int GetLanguageWebGroupId(object e)
        {
            return ((LanguageInfo)e).WebGroup_ID;
        }
        internal static int GetLanguageId(object e)
        {
            return ((LanguageInfo)e).ID;
        }
        internal static bool MoveNextItem(object e)
        {
            return ((System.Collections.IEnumerator)e).MoveNext();
        }
        internal static void DisposeObject(object e)
        {
            ((IDisposable)e).Dispose();
        }
        internal static bool IsMultiWebGroup()
        {
            return WebSiteConfig.GetMulitwebgroup;
        }
        internal static object GetDiyHeadMain(object e)
        {
            return ((AdminUserInfo)e).DiyHeadMain;
        }
        internal static object FormatText(object e, object n, object o)
        {
            return string.Format((string)e, n, o);
        }
        internal static void SetMenuIndex(object e, object n)
        {
            ((MenuListInfo)e).Index = (string)n;
        }
        internal static int GetMenuCount(object e)
        {
            return ((List<MenuListInfo>)e).Count;
        }
        internal static object GetServer(object e)
        {
            return ((System.Web.UI.Page)e).Server;
        }
        internal static object UrlEncodeText(object e, object n)
        {
            return ((HttpServerUtility)e).UrlEncode((string)n);
        }
        internal static object GetDbProvider()
        {
            return DbHelper.Provider;
        }
        internal static bool IsBackupDatabase(object e)
        {
            return ((IDbProvider)e).IsBackupDatabase();
        }
        internal static object GetUploadConfig()
        {
            return UploadConfig.GetConfig();
        }
        internal static object GetImageExtensions(object e)
        {
            return ((UploadConfigInfo)e).Img_ext;
        }
        internal static object GetVideoExtensions(object e)
        {
            return ((UploadConfigInfo)e).Video_ext;
        }
        internal static object GetFileExtensions(object e)
        {
            return ((UploadConfigInfo)e).File_ext;
        }
        internal static int GetImageSize(object e)
        {
            return ((UploadConfigInfo)e).Img_size;
        }
        internal static int GetVideoSize(object e)
        {
            return ((UploadConfigInfo)e).Video_size;
        }
        internal static int GetFileSize(object e)
        {
            return ((UploadConfigInfo)e).File_size;
        }
        internal static object GetUploadFolder(object e)
        {
            return ((UploadConfigInfo)e).Folder;
        }
        internal static bool IsWatermarkUsed(object e)
        {
            return ((WatermarkConfigInfo)e).Isused;
        }
        internal static bool IsAutoUpgrade()
        {
            return WebSiteConfig.GetAutoUpgarde;
        }
        internal static int GetMajorPart(object e)
        {
            return ((WebSite.WebSiteDictionary.VersionInfo)e).FileMajorPart;
        }
        internal static int GetMinorPart(object e)
        {
            return ((WebSite.WebSiteDictionary.VersionInfo)e).FileMinorPart;
        }
        internal static int GetBuildPart(object e)
        {
            return ((WebSite.WebSiteDictionary.VersionInfo)e).FileBuildPart;
        }
        internal static int GetTempPart(object e)
        {
            return ((WebSite.WebSiteDictionary.VersionInfo)e).FileTempPart;
        }
        internal static int GetWebGroupCount(object e)
        {
            return ((ICollection<WebGroupInfo>)e).Count;
        }
        internal static int GetWebGroupId(object e)
        {
            return ((WebGroupInfo)e).ID;
        }
        internal static int GetLanguageCount(object e)
        {
            return ((ICollection<LanguageInfo>)e).Count;
        }
        internal static object CreateServerObject(object e, object n)
        {
            return ((HttpServerUtility)e).CreateObject((string)n);
        }
        internal static int GetTextLength(object e)
        {
            return ((string)e).Length;
        }
        internal static object SubstringText(object e, int n, int o)
        {
            return ((string)e).Substring(n, o);
        }
        internal static object ModPow(object e, object n, object o)
        {
            return ((WebBI)e).modPow((WebBI)n, (WebBI)o);
        }
        internal static object GetDefaultEncoding()
        {
            return Encoding.Default;
        }
        internal static object GetBigIntegerBytes(object e)
        {
            return ((WebBI)e).getBytes();
        }
        internal static object DecodeBase64(object e)
        {
            return Convert.FromBase64String((string)e);
        }
        internal static void InitializeParameters()
        {
            WebParameterCollection.Init();
        }
    }
}
