using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Common;
using Entity;

namespace WebSite
{
    /// <summary>
    /// 后台任务：按模板生成/删除静态 HTML（首页、栏目页、详细页、网站地图），进度记在 WorkOnLine
    /// 线程参数为 Dictionary&lt;string,object&gt;：_languagemodel(LanguageInfo)、_webgroupmodel(VisitWebInfo)、
    /// _channelidlist(逗号分隔)、_time(0 全部,1 起止时间内,2/3/4 最新 20/40/60 条,5 起始时间之后)、_starttime、_endtime、
    /// _oldlisttype(栏目 ID → 旧列表文件名)、_contentid、_model(Module_ContentInfo)；不带下划线的同名键也可
    /// </summary>
    public static partial class WebAction
    {
        private static readonly Dictionary<string, WorkInfo> workOnLine = new Dictionary<string, WorkInfo>();

        /// <summary>
        /// 正在进行的任务，键如 CreatHtml_channel_站点ID_语言ID
        /// </summary>
        public static Dictionary<string, WorkInfo> WorkOnLine
        {
            get { return workOnLine; }
        }

        #region 参数与任务登记

        /// <summary>
        /// 取线程参数（先找带下划线的键）
        /// </summary>
        private static object Param(object param, string key)
        {
            IDictionary<string, object> dic = param as IDictionary<string, object>;
            object value;
            if (dic != null && (dic.TryGetValue("_" + key, out value) || dic.TryGetValue(key, out value)))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// 生成任务的上下文：语言、站点、输出根路径
        /// </summary>
        private class HtmlJob
        {
            public LanguageInfo Language;
            public VisitWebInfo Web;

            /// <summary>
            /// 语言的输出根路径（虚拟路径，以 / 结尾）
            /// </summary>
            public string BasePath
            {
                get
                {
                    string path = "/";
                    if (!string.IsNullOrEmpty(Web.WebFolder))
                    {
                        path += Web.WebFolder.Trim('/') + "/";
                    }
                    if (!string.IsNullOrEmpty(Language.LanguagePath))
                    {
                        path += Language.LanguagePath.Trim('/') + "/";
                    }
                    return path;
                }
            }
        }

        private static HtmlJob GetJob(object param)
        {
            HtmlJob job = new HtmlJob();
            job.Language = Param(param, "languagemodel") as LanguageInfo;
            job.Web = Param(param, "webgroupmodel") as VisitWebInfo;
            if (job.Language == null)
            {
                return null;
            }
            if (job.Web == null)
            {
                job.Web = WebSiteDictionary.GetWebLanguageInfo(job.Language.ID);
            }
            return job.Web == null ? null : job;
        }

        /// <summary>
        /// 登记任务；同名任务正在进行时返回 null
        /// </summary>
        private static WorkInfo StartWork(string key, string name, int total)
        {
            lock (workOnLine)
            {
                if (workOnLine.ContainsKey(key))
                {
                    return null;
                }
                WorkInfo work = new WorkInfo();
                work.WorkName = name;
                work.TotalNum = total;
                work.NowNum = 0;
                work.StartTime = DateTime.Now;
                workOnLine.Add(key, work);
                return work;
            }
        }

        private static void StepWork(WorkInfo work, string title)
        {
            work.NowNum++;
            work.NowTitle = title;
        }

        private static void EndWork(string key, WorkInfo work)
        {
            work.EndTime = DateTime.Now;
            lock (workOnLine)
            {
                workOnLine.Remove(key);
            }
        }

        private static string WorkKey(string kind, HtmlJob job)
        {
            return "CreatHtml_" + kind + "_" + job.Web.WebId + "_" + job.Language.ID;
        }

        #endregion

        #region 文件名与模板

        /// <summary>
        /// 栏目列表页的文件（列表文件名取 RewriteList，如 list.aspx → list.html，缺省 index.html；单页栏目为 生成文件名.html，缺省 栏目ID.html）
        /// </summary>
        private static string ChannelFile(HtmlJob job, ChannelInfo channel, string rewriteList)
        {
            string name = channel.IsSinglePage ? (string.IsNullOrEmpty(channel.AspxHomeFileName) ? channel.ID.ToString() : channel.AspxHomeFileName) : string.IsNullOrEmpty(rewriteList) ? "index" : Path.GetFileNameWithoutExtension(rewriteList);
            return job.BasePath + ChannelDir(channel) + name + ".html";
        }

        /// <summary>
        /// 详细页的文件（PageName.html，否则 详细文件名_ID.html，详细文件名取 RewriteDetail，缺省 detail）
        /// </summary>
        private static string DetailFile(HtmlJob job, ChannelInfo channel, Module_ContentInfo content)
        {
            if (!string.IsNullOrEmpty(content.PageName))
            {
                return job.BasePath + ChannelDir(channel) + content.PageName + ".html";
            }
            string name = string.IsNullOrEmpty(channel.RewriteDetail) ? "detail" : Path.GetFileNameWithoutExtension(channel.RewriteDetail);
            return job.BasePath + ChannelDir(channel) + name + "_" + content.ID + ".html";
        }

        private static string ChannelDir(ChannelInfo channel)
        {
            return string.IsNullOrEmpty(channel.DirName) ? "" : channel.DirName.Trim('/') + "/";
        }

        /// <summary>
        /// 读语言所用模板目录下的模板文件；文件不存在返回 null
        /// </summary>
        private static string ReadTemplate(HtmlJob job, params string[] names)
        {
            foreach (string name in names)
            {
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(job.Web.TemplatePath))
                {
                    continue;
                }
                string file = Utils.GetMapPath(job.Web.TemplatePath + name.TrimStart('/'));
                if (File.Exists(file))
                {
                    return File.ReadAllText(file, Encoding.UTF8);
                }
            }
            return null;
        }

        private static readonly Regex labelRegex = new Regex(@"\{\$(Web|Language|Channel|Content|LanguageField)\.(\w+)\}", RegexOptions.IgnoreCase);

        /// <summary>
        /// 替换模板标签：{$Web.属性}、{$Language.属性}、{$Channel.属性}、{$Content.属性}、{$LanguageField.标记}，
        /// {$ContentList}（栏目页的详细页链接）、{$ChannelNav}（语言的栏目导航）；再做过滤词替换
        /// </summary>
        private static string ReplaceLabels(string html, HtmlJob job, ChannelInfo channel, Module_ContentInfo content, string contentList)
        {
            Dictionary<string, string> fields = WebSiteDictionary.GetLanguageFields(job.Language.ID);
            html = labelRegex.Replace(html, delegate (Match m)
            {
                string kind = m.Groups[1].Value.ToLower();
                string name = m.Groups[2].Value;
                if (kind == "languagefield")
                {
                    string v;
                    return fields.TryGetValue(name, out v) ? v : "";
                }
                object target = kind == "web" ? (object)job.Web : kind == "language" ? (object)job.Language : kind == "channel" ? (object)channel : content;
                if (target == null)
                {
                    return "";
                }
                PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = p == null ? null : p.GetValue(target, null);
                return value == null ? "" : value.ToString();
            });
            if (html.Contains("{$ChannelNav}"))
            {
                StringBuilder nav = new StringBuilder("<ul>");
                foreach (ChannelInfo item in WebSiteDictionary.GetLanguageChannels(job.Language.ID))
                {
                    if (item.IsShow && item.ShowIndex && item.NodePath != "ChannelLay")
                    {
                        nav.Append("<li><a href=\"" + ChannelFile(job, item, item.RewriteList) + "\">" + System.Web.HttpUtility.HtmlEncode(item.ChannelName) + "</a></li>");
                    }
                }
                html = html.Replace("{$ChannelNav}", nav.Append("</ul>").ToString());
            }
            html = html.Replace("{$ContentList}", contentList ?? "");
            foreach (string word in WebSiteDictionary.GetFilterWords())
            {
                html = html.Replace(word, new string('*', word.Length));
            }
            return html;
        }

        /// <summary>
        /// 正文里的标签词换成链接（每个词第一次出现）
        /// </summary>
        private static string ReplaceTags(string text, int languageId)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? "";
            }
            foreach (TagInfo tag in WebSiteDictionary.GetTagList(languageId).Values)
            {
                if (string.IsNullOrEmpty(tag.TagName) || string.IsNullOrEmpty(tag.TagLink))
                {
                    continue;
                }
                int p = text.IndexOf(tag.TagName, StringComparison.Ordinal);
                if (p >= 0)
                {
                    string link = "<a href=\"" + tag.TagLink + "\"" + (string.IsNullOrEmpty(tag.TagTarget) ? "" : " target=\"" + tag.TagTarget + "\"") + " title=\"" + System.Web.HttpUtility.HtmlAttributeEncode(tag.TagTitle ?? tag.TagName) + "\">" + tag.TagName + "</a>";
                    text = text.Substring(0, p) + link + text.Substring(p + tag.TagName.Length);
                }
            }
            return text;
        }

        private static void WriteHtml(string virtualPath, string html)
        {
            string file = Utils.GetMapPath(virtualPath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, html, Encoding.UTF8);
        }

        private static void DeleteHtml(string virtualPath)
        {
            string file = Utils.GetMapPath(virtualPath);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        #endregion

        #region 数据选取

        /// <summary>
        /// 参数中的栏目（同一语言、存在的）
        /// </summary>
        private static List<ChannelInfo> GetChannels(object param, HtmlJob job)
        {
            List<ChannelInfo> list = new List<ChannelInfo>();
            foreach (string id in Convert.ToString(Param(param, "channelidlist")).Split(','))
            {
                int channelId;
                if (int.TryParse(id.Trim(), out channelId) && channelId > 0)
                {
                    ChannelInfo channel = WebSiteDictionary.GetChannelPath(channelId);
                    if (channel != null && channel.Language_Id == job.Language.ID && channel.NodePath != "ChannelLay")
                    {
                        list.Add(channel);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 栏目下的内容，按时间条件筛选
        /// </summary>
        private static List<Module_ContentInfo> GetContents(object param, ChannelInfo channel)
        {
            List<Module_ContentInfo> list = new List<Module_ContentInfo>(WebSiteDictionary.LoadAll<Module_ContentInfo>(Data.Module_Content.Module_Content_SearchCount, Data.Module_Content.Module_Content_Search_IList, "Channel_ID=" + channel.ID, "ID"));
            int time = param == null ? 0 : Convert.ToInt32(Param(param, "time") ?? 0);
            DateTime start = Param(param, "starttime") is DateTime ? (DateTime)Param(param, "starttime") : DateTime.MinValue;
            DateTime end = Param(param, "endtime") is DateTime ? (DateTime)Param(param, "endtime") : DateTime.MaxValue;
            list.Sort(delegate (Module_ContentInfo a, Module_ContentInfo b) { return b.AddTime.CompareTo(a.AddTime); });
            if (time == 1)
            {
                list = list.FindAll(delegate (Module_ContentInfo c) { return c.AddTime >= start && c.AddTime <= end; });
            }
            else if (time == 5)
            {
                list = list.FindAll(delegate (Module_ContentInfo c) { return c.AddTime >= start; });
            }
            else if (time >= 2 && time <= 4)
            {
                int count = (time - 1) * 20;
                if (list.Count > count)
                {
                    list.RemoveRange(count, list.Count - count);
                }
            }
            return list;
        }

        #endregion

        #region 首页

        /// <summary>
        /// 生成语言首页：首页栏目的首页模板（缺省 index.html）→ 语言目录/index.html
        /// </summary>
        public static void CreatHomeHtml(object param)
        {
            HtmlJob job = GetJob(param);
            if (job == null)
            {
                return;
            }
            string key = WorkKey("home", job);
            WorkInfo work = StartWork(key, "CreatHomeHtml", 1);
            if (work == null)
            {
                return;
            }
            try
            {
                ChannelInfo home = WebSiteDictionary.GetChannelPath_Home(job.Language.ID);
                string html = ReadTemplate(job, home == null ? null : home.PageHomeTemplate, "index.html");
                if (html != null)
                {
                    WriteHtml(job.BasePath + "index.html", ReplaceLabels(html, job, home, null, null));
                }
                StepWork(work, "index.html");
            }
            finally
            {
                EndWork(key, work);
            }
        }

        /// <summary>
        /// 删除语言首页
        /// </summary>
        public static void DelHomeHtml(object param)
        {
            HtmlJob job = GetJob(param);
            if (job != null)
            {
                DeleteHtml(job.BasePath + "index.html");
            }
        }

        #endregion

        #region 栏目页

        /// <summary>
        /// 生成栏目列表页：列表模板（缺省首页模板、list.html）→ 栏目目录/列表文件名.html
        /// </summary>
        public static void CreatChannelHtml(object param)
        {
            HtmlJob job = GetJob(param);
            if (job == null)
            {
                return;
            }
            List<ChannelInfo> list = GetChannels(param, job);
            string key = WorkKey("channel", job);
            WorkInfo work = StartWork(key, "CreatChannelHtml", list.Count);
            if (work == null)
            {
                return;
            }
            try
            {
                foreach (ChannelInfo channel in list)
                {
                    string html = ReadTemplate(job, channel.PageListTemplate, channel.PageHomeTemplate, "list.html");
                    if (html != null && !channel.IsSinglePage)
                    {
                        StringBuilder items = new StringBuilder("<ul>");
                        foreach (Module_ContentInfo content in GetContents(null, channel))
                        {
                            if (content.IsShow)
                            {
                                items.Append("<li><a href=\"" + DetailFile(job, channel, content) + "\">" + System.Web.HttpUtility.HtmlEncode(content.Title) + "</a></li>");
                            }
                        }
                        WriteHtml(ChannelFile(job, channel, channel.RewriteList), ReplaceLabels(html, job, channel, null, items.Append("</ul>").ToString()));
                    }
                    StepWork(work, channel.ChannelName);
                }
            }
            finally
            {
                EndWork(key, work);
            }
        }

        /// <summary>
        /// 删除栏目列表页（_oldlisttype 中的栏目连旧文件名一起删）
        /// </summary>
        public static void DelChannelHtml(object param)
        {
            HtmlJob job = GetJob(param);
            if (job == null)
            {
                return;
            }
            Dictionary<int, string> old = Param(param, "oldlisttype") as Dictionary<int, string>;
            List<ChannelInfo> list = GetChannels(param, job);
            string key = WorkKey("alldel", job);
            WorkInfo work = StartWork(key, "DelChannelHtml", list.Count);
            if (work == null)
            {
                return;
            }
            try
            {
                foreach (ChannelInfo channel in list)
                {
                    DeleteHtml(ChannelFile(job, channel, channel.RewriteList));
                    string oldName;
                    if (old != null && old.TryGetValue(channel.ID, out oldName))
                    {
                        DeleteHtml(ChannelFile(job, channel, oldName));
                    }
                    StepWork(work, channel.ChannelName);
                }
            }
            finally
            {
                EndWork(key, work);
            }
        }

        #endregion

        #region 详细页

        /// <summary>
        /// 生成一篇内容的详细页（单页的正文保存在栏目简介 Intro 中）
        /// </summary>
        private static void CreatDetail(HtmlJob job, ChannelInfo channel, Module_ContentInfo content)
        {
            string html = ReadTemplate(job, content.Template, channel.PageDetailTemplate, "detail.html");
            if (html == null)
            {
                return;
            }
            Module_ContentInfo shown = new Module_ContentInfo();
            foreach (PropertyInfo p in typeof(Module_ContentInfo).GetProperties())
            {
                if (p.CanRead && p.CanWrite)
                {
                    p.SetValue(shown, p.GetValue(content, null), null);
                }
            }
            shown.Content = ReplaceTags(content.IsSinglePage ? channel.Intro : content.Content, job.Language.ID);
            WriteHtml(DetailFile(job, channel, content), ReplaceLabels(html, job, channel, shown, null));
        }

        /// <summary>
        /// 生成所选栏目的详细页
        /// </summary>
        public static void CreatDetailHtml(object param)
        {
            RunDetail(param, "detail", true);
        }

        /// <summary>
        /// 删除所选栏目的详细页
        /// </summary>
        public static void DelDetailHtml(object param)
        {
            RunDetail(param, "alldetail", false);
        }

        /// <summary>
        /// 所选栏目的详细页：生成或删除
        /// </summary>
        private static void RunDetail(object param, string kind, bool creat)
        {
            HtmlJob job = GetJob(param);
            if (job == null)
            {
                return;
            }
            List<KeyValuePair<ChannelInfo, Module_ContentInfo>> items = new List<KeyValuePair<ChannelInfo, Module_ContentInfo>>();
            foreach (ChannelInfo channel in GetChannels(param, job))
            {
                foreach (Module_ContentInfo content in GetContents(param, channel))
                {
                    items.Add(new KeyValuePair<ChannelInfo, Module_ContentInfo>(channel, content));
                }
            }
            string key = WorkKey(kind, job);
            WorkInfo work = StartWork(key, creat ? "CreatDetailHtml" : "DelDetailHtml", items.Count);
            if (work == null)
            {
                return;
            }
            try
            {
                foreach (KeyValuePair<ChannelInfo, Module_ContentInfo> item in items)
                {
                    if (creat && item.Value.IsShow)
                    {
                        CreatDetail(job, item.Key, item.Value);
                    }
                    else if (!creat)
                    {
                        DeleteHtml(DetailFile(job, item.Key, item.Value));
                    }
                    StepWork(work, item.Value.Title);
                }
            }
            finally
            {
                EndWork(key, work);
            }
        }

        /// <summary>
        /// 一篇内容的任务上下文（_model 或 _contentid）
        /// </summary>
        private static bool GetOne(object param, out HtmlJob job, out ChannelInfo channel, out Module_ContentInfo content)
        {
            job = null;
            channel = null;
            content = Param(param, "model") as Module_ContentInfo;
            if (content == null)
            {
                content = Data.Module_Content.Module_Content_GetModel(Convert.ToInt32(Param(param, "contentid") ?? 0));
            }
            if (content == null)
            {
                return false;
            }
            channel = WebSiteDictionary.GetChannelPath(content.Channel_ID);
            LanguageInfo language = WebSiteDictionary.GetLanguage(content.Language_Id);
            VisitWebInfo web = WebSiteDictionary.GetWebLanguageInfo(content.Language_Id);
            if (channel == null || language == null || web == null)
            {
                return false;
            }
            job = new HtmlJob();
            job.Language = language;
            job.Web = web;
            return true;
        }

        /// <summary>
        /// 生成一篇内容的详细页
        /// </summary>
        public static void CreatDetailHtmlOne(object param)
        {
            HtmlJob job;
            ChannelInfo channel;
            Module_ContentInfo content;
            if (GetOne(param, out job, out channel, out content) && content.IsShow)
            {
                CreatDetail(job, channel, content);
            }
        }

        /// <summary>
        /// 删除一篇内容的详细页
        /// </summary>
        public static void DelDetailHtmlOne(object param)
        {
            HtmlJob job;
            ChannelInfo channel;
            Module_ContentInfo content;
            if (GetOne(param, out job, out channel, out content))
            {
                DeleteHtml(DetailFile(job, channel, content));
            }
        }

        /// <summary>
        /// 删除一篇内容的详细页（直接调用）
        /// </summary>
        public static void DelDetailHtml(int contentId, Module_ContentInfo model)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("_contentid", contentId);
            param.Add("_model", model);
            DelDetailHtmlOne(param);
        }

        #endregion

        #region 网站地图

        /// <summary>
        /// 生成网站地图 /语言ID/SiteMap.html：显示的栏目及其内容链接
        /// </summary>
        public static void CreatMap(object param)
        {
            HtmlJob job = GetJob(param);
            if (job == null)
            {
                return;
            }
            IList<ChannelInfo> list = WebSiteDictionary.GetLanguageChannels(job.Language.ID);
            string key = WorkKey("sitemap", job);
            WorkInfo work = StartWork(key, "CreatMap", list.Count);
            if (work == null)
            {
                return;
            }
            try
            {
                StringBuilder map = new StringBuilder();
                map.Append("<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\" /><title>" + System.Web.HttpUtility.HtmlEncode(job.Web.WebName) + "</title></head><body>\r\n<ul>\r\n");
                map.Append("<li><a href=\"" + job.BasePath + "index.html\">" + System.Web.HttpUtility.HtmlEncode(job.Web.WebName) + "</a></li>\r\n");
                foreach (ChannelInfo channel in list)
                {
                    if (channel.IsShow && channel.NodePath != "ChannelLay")
                    {
                        map.Append("<li><a href=\"" + ChannelFile(job, channel, channel.RewriteList) + "\">" + System.Web.HttpUtility.HtmlEncode(channel.ChannelName) + "</a><ul>");
                        foreach (Module_ContentInfo content in GetContents(null, channel))
                        {
                            if (content.IsShow)
                            {
                                map.Append("<li><a href=\"" + DetailFile(job, channel, content) + "\">" + System.Web.HttpUtility.HtmlEncode(content.Title) + "</a></li>");
                            }
                        }
                        map.Append("</ul></li>\r\n");
                    }
                    StepWork(work, channel.ChannelName);
                }
                map.Append("</ul>\r\n</body></html>");
                WriteHtml("/" + job.Language.ID + "/SiteMap.html", map.ToString());
            }
            finally
            {
                EndWork(key, work);
            }
        }

        #endregion
    }
}
