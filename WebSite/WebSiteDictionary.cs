using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using Config;
using Entity;

namespace WebSite
{
    /// <summary>
    /// 站点字典：缓存站点、语言、模板（经数据层读取），按访问域名查找站点
    /// </summary>
    public static partial class WebSiteDictionary
    {
        private static readonly object locker = new object();
        private static Dictionary<int, WebGroupInfo> webGroups;
        private static Dictionary<int, LanguageInfo> languages;
        private static Dictionary<int, TemplateInfo> templates;
        private static Dictionary<string, VisitWebInfo> webList;

        /// <summary>
        /// 读出一张表的全部记录
        /// </summary>
        internal static IList<T> LoadAll<T>(Func<string, int> count, Func<int, int, int, string, string, string, IList<T>> list, string where, string orderby)
        {
            int n = count(where);
            if (n <= 0)
            {
                return new List<T>();
            }
            return list(n, n, 1, where, orderby, "asc");
        }

        /// <summary>
        /// 网址取域名（去掉协议、路径，小写，保留端口）
        /// </summary>
        public static string GetHost(string url)
        {
            string host = (url ?? "").Trim().ToLower();
            int p = host.IndexOf("://");
            if (p >= 0)
            {
                host = host.Substring(p + 3);
            }
            p = host.IndexOf('/');
            if (p >= 0)
            {
                host = host.Substring(0, p);
            }
            return host;
        }

        /// <summary>
        /// 载入站点、语言、模板（数据库不可用时返回 false，不缓存）
        /// </summary>
        private static bool EnsureLoaded()
        {
            if (webList != null)
            {
                return true;
            }
            lock (locker)
            {
                if (webList != null)
                {
                    return true;
                }
                try
                {
                    Dictionary<int, WebGroupInfo> g = new Dictionary<int, WebGroupInfo>();
                    foreach (WebGroupInfo item in LoadAll<WebGroupInfo>(Data.WebGroup.WebGroup_SearchCount, Data.WebGroup.WebGroup_Search_IList, "", "ID"))
                    {
                        g[item.ID] = item;
                    }
                    Dictionary<int, LanguageInfo> l = new Dictionary<int, LanguageInfo>();
                    foreach (LanguageInfo item in LoadAll<LanguageInfo>(Data.Language.Language_SearchCount, Data.Language.Language_Search_IList, "", "ID"))
                    {
                        l[item.ID] = item;
                    }
                    Dictionary<int, TemplateInfo> t = new Dictionary<int, TemplateInfo>();
                    foreach (TemplateInfo item in LoadAll<TemplateInfo>(Data.Template.Template_SearchCount, Data.Template.Template_Search_IList, "", "ID"))
                    {
                        t[item.Language_Id] = item;
                    }
                    webGroups = g;
                    languages = l;
                    templates = t;
                    RebuildWebList();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 由站点、语言、模板重建访问站点列表（键为域名）
        /// </summary>
        private static void RebuildWebList()
        {
            Dictionary<string, VisitWebInfo> list = new Dictionary<string, VisitWebInfo>();
            foreach (WebGroupInfo g in webGroups.Values)
            {
                VisitWebInfo web = BuildVisitWeb(g);
                if (!list.ContainsKey(web.WebHost))
                {
                    list.Add(web.WebHost, web);
                }
            }
            webList = list;
        }

        /// <summary>
        /// 站点分组转成访问站点信息（当前语言为默认语言）
        /// </summary>
        private static VisitWebInfo BuildVisitWeb(WebGroupInfo g)
        {
            VisitWebInfo web = new VisitWebInfo();
            web.WebId = g.ID;
            web.WebName = g.WebName;
            web.WebHost = GetHost(g.WebUrl);
            web.WebUrl = g.WebUrl;
            web.WebFolder = g.WebFolder ?? "";
            web.WebManage = g.WebManagePath;
            web.IsClose = g.IsClosed;
            web.ICP = g.ICP;
            web.TongJi = g.Tongji;
            web.PageType = g.PageType;
            web.SysTemplatePath = "/templet/";
            List<LanguageInfo> langs = new List<LanguageInfo>();
            foreach (LanguageInfo l in languages.Values)
            {
                if (l.WebGroup_ID == g.ID)
                {
                    langs.Add(l);
                }
            }
            langs.Sort(delegate (LanguageInfo a, LanguageInfo b) { return a.ID.CompareTo(b.ID); });
            LanguageInfo def = null;
            for (int i = 0; i < langs.Count; i++)
            {
                VisitLanguageInfo vl = new VisitLanguageInfo();
                vl.LanguageId = langs[i].ID;
                vl.LanguageName = langs[i].LanguageName;
                vl.LanguageMark = langs[i].LanguageMark;
                vl.LanguagePath = langs[i].LanguagePath ?? "";
                vl.LaNo = i;
                web.LanguageList.Add(vl);
                if (def == null || (langs[i].IsDefault && !def.IsDefault))
                {
                    def = langs[i];
                }
            }
            if (def != null)
            {
                web.DefaultLanguageId = def.ID;
                SetLanguage(web, def.ID);
                web.DefaultLanguageInfo = web.LanguageInfo;
            }
            return web;
        }

        /// <summary>
        /// 设为某个语言：当前语言与模板
        /// </summary>
        private static void SetLanguage(VisitWebInfo web, int languageId)
        {
            foreach (VisitLanguageInfo vl in web.LanguageList)
            {
                if (vl.LanguageId == languageId)
                {
                    web.LanguageId = languageId;
                    web.LanguageInfo = vl;
                }
            }
            TemplateInfo t;
            if (templates.TryGetValue(languageId, out t))
            {
                web.TemplateId = t.ID;
                web.TemplatePath = "/templet/" + t.TemplatePath + "/";
            }
            else
            {
                web.TemplateId = -1;
                web.TemplatePath = "";
            }
        }

        /// <summary>
        /// 复制一份访问站点信息（调用方可改动，不影响缓存）
        /// </summary>
        private static VisitWebInfo Copy(VisitWebInfo s)
        {
            VisitWebInfo web = new VisitWebInfo();
            foreach (PropertyInfo p in typeof(VisitWebInfo).GetProperties())
            {
                if (p.CanRead && p.CanWrite)
                {
                    p.SetValue(web, p.GetValue(s, null), null);
                }
            }
            web.LanguageList = new List<VisitLanguageInfo>(s.LanguageList);
            return web;
        }

        /// <summary>
        /// 访问站点列表，键为域名
        /// </summary>
        public static Dictionary<string, VisitWebInfo> GetWebList
        {
            get
            {
                EnsureLoaded();
                return webList ?? new Dictionary<string, VisitWebInfo>();
            }
        }

        /// <summary>
        /// 当前请求的域名对应的站点（语言按路径首段匹配，否则为默认语言）；无匹配返回 null
        /// </summary>
        public static VisitWebInfo GetVisitWeb()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                return null;
            }
            return GetVisitWeb(context.Request.Url.Authority, context.Request.Path);
        }

        /// <summary>
        /// 按域名（可带端口）与路径查找站点
        /// </summary>
        public static VisitWebInfo GetVisitWeb(string authority, string path)
        {
            Dictionary<string, VisitWebInfo> list = GetWebList;
            string host = GetHost(authority);
            VisitWebInfo web;
            if (!list.TryGetValue(host, out web))
            {
                int p = host.IndexOf(':');
                if (p < 0 || !list.TryGetValue(host.Substring(0, p), out web))
                {
                    return null;
                }
            }
            web = Copy(web);
            string first = (path ?? "").Trim('/').Split('/')[0].ToLower();
            if (!string.IsNullOrEmpty(web.WebFolder) && first == web.WebFolder.ToLower())
            {
                string[] parts = (path ?? "").Trim('/').Split('/');
                first = parts.Length > 1 ? parts[1].ToLower() : "";
            }
            foreach (VisitLanguageInfo vl in web.LanguageList)
            {
                if (vl.LanguagePath != "" && vl.LanguagePath.ToLower() == first)
                {
                    lock (locker)
                    {
                        SetLanguage(web, vl.LanguageId);
                    }
                }
            }
            return web;
        }

        /// <summary>
        /// 某个语言所在站点的信息（当前语言设为该语言）；无此语言返回 null
        /// </summary>
        public static VisitWebInfo GetWebLanguageInfo(int languageId)
        {
            if (!EnsureLoaded())
            {
                return null;
            }
            lock (locker)
            {
                LanguageInfo l;
                if (!languages.TryGetValue(languageId, out l))
                {
                    return null;
                }
                foreach (VisitWebInfo item in webList.Values)
                {
                    if (item.WebId == l.WebGroup_ID)
                    {
                        VisitWebInfo web = Copy(item);
                        SetLanguage(web, languageId);
                        return web;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 缓存中的语言
        /// </summary>
        public static LanguageInfo GetLanguage(int languageId)
        {
            LanguageInfo l = null;
            if (EnsureLoaded())
            {
                languages.TryGetValue(languageId, out l);
            }
            return l;
        }

        /// <summary>
        /// 缓存中的站点分组
        /// </summary>
        public static WebGroupInfo GetWebGroup(int webGroupId)
        {
            WebGroupInfo g = null;
            if (EnsureLoaded())
            {
                webGroups.TryGetValue(webGroupId, out g);
            }
            return g;
        }

        /// <summary>
        /// 更新站点分组
        /// </summary>
        public static void Update_WebLanguage_Webgroup(WebGroupInfo model)
        {
            if (!EnsureLoaded())
            {
                return;
            }
            lock (locker)
            {
                webGroups[model.ID] = model;
                RebuildWebList();
            }
        }

        /// <summary>
        /// 按网址移除站点分组
        /// </summary>
        public static void Remove_WebLanguage_Webgroup(string url)
        {
            if (!EnsureLoaded())
            {
                return;
            }
            lock (locker)
            {
                string host = GetHost(url);
                foreach (WebGroupInfo g in new List<WebGroupInfo>(webGroups.Values))
                {
                    if (GetHost(g.WebUrl) == host)
                    {
                        webGroups.Remove(g.ID);
                    }
                }
                RebuildWebList();
            }
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        public static void Update_WebLanguage_Language(LanguageInfo model)
        {
            if (!EnsureLoaded())
            {
                return;
            }
            lock (locker)
            {
                languages[model.ID] = model;
                RebuildWebList();
            }
        }

        /// <summary>
        /// 更新语言所用模板
        /// </summary>
        public static void Update_WebLanguage_Template(TemplateInfo model)
        {
            if (!EnsureLoaded())
            {
                return;
            }
            lock (locker)
            {
                templates[model.Language_Id] = model;
                RebuildWebList();
            }
        }

        /// <summary>
        /// 清空全部缓存，下次使用时从数据库重新载入
        /// </summary>
        public static void ResetWebSite()
        {
            lock (locker)
            {
                webList = null;
                webGroups = null;
                languages = null;
                templates = null;
                channels = null;
                modules = null;
                moduleFields = null;
                languageFields = null;
                filterWords = null;
                global::WebSite.Cache.TagCache.Clear();
            }
        }

        /// <summary>
        /// 重建站点字典并返回站点列表
        /// </summary>
        public static Dictionary<string, VisitWebInfo> GetWebSiteDictionaryService()
        {
            ResetWebSite();
            return GetWebList;
        }

        #region 版本与配置

        /// <summary>
        /// 程序版本（两套名称：Major… 与 FileMajorPart…）
        /// </summary>
        public class VersionInfo
        {
            private readonly Version version;

            /// <summary>
            /// 当前程序集的文件版本
            /// </summary>
            public VersionInfo()
            {
                version = new Version(GetAssemblyVersion());
            }

            public int Major { get { return version.Major; } }
            public int Minor { get { return version.Minor; } }
            public int Build { get { return version.Build; } }
            public int Revision { get { return version.Revision; } }
            public int FileMajorPart { get { return version.Major; } }
            public int FileMinorPart { get { return version.Minor; } }
            public int FileBuildPart { get { return version.Build; } }
            public int FileTempPart { get { return version.Revision; } }

            public override string ToString()
            {
                return version.ToString();
            }
        }

        /// <summary>
        /// 当前程序版本
        /// </summary>
        public static VersionInfo AssemblyFileVersion
        {
            get { return new VersionInfo(); }
        }

        /// <summary>
        /// 程序集文件版本号
        /// </summary>
        public static string GetAssemblyVersion()
        {
            AssemblyFileVersionAttribute a = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(typeof(WebSiteDictionary).Assembly, typeof(AssemblyFileVersionAttribute));
            return a == null ? typeof(WebSiteDictionary).Assembly.GetName().Version.ToString() : a.Version;
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public static string GetAssemblyProductName()
        {
            AssemblyProductAttribute a = (AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(WebSiteDictionary).Assembly, typeof(AssemblyProductAttribute));
            return a == null ? "" : a.Product;
        }

        /// <summary>
        /// 读站点配置
        /// </summary>
        public static WebSiteConfigInfo ReadData()
        {
            return WebSiteConfig.GetConfig();
        }

        /// <summary>
        /// 写站点配置
        /// </summary>
        public static bool WriteData(WebSiteConfigInfo info)
        {
            return WebSiteConfig.SaveConfig(info);
        }

        #endregion
    }
}
