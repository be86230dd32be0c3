using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using Common;
using Entity;
using WebSite;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx 内容区：移动内容/栏目、栏目树、删除栏目、生成/删除内容静态页、后台任务查询
    /// </summary>
    public partial class Action
    {
        /// <summary>
        /// 内容区的操作：处理了返回 true
        /// </summary>
        private bool RouteContent(string action, HttpContext context)
        {
            switch (action)
            {
                case "MoveContent": MoveContent(context); break;
                case "CreateHtml": CreateHtml(context); break;
                case "DeleteHtml": DeleteHtml(context); break;
                case "MoveChannel": MoveChannel(context); break;
                case "LoadChannelTree": LoadChannelTree(context); break;
                case "DeleteChannel": DeleteChannel(context); break;
                case "CheckWorkOnLine": CheckWorkOnLine(context); break;
                case "IsWorkOnLine": IsWorkOnLine(context); break;
                case "DeleteModuleField": DeleteModuleField(context); break;
                case "DeleteLabel": DeleteLabel(context); break;
                default: return false;
            }
            return true;
        }

        #region 请求与输出
        private static string GetRequestString(string name) => CMSRequest.GetString(name) ?? "";
        private static int GetRequestInt(string name) => CMSRequest.GetInt(name, 0);
        private static int GetQueryInt(string name, int def = 0) => Utils.StrToInt(CMSRequest.GetQueryString(name), def);
        private static string GetQueryString(string name) => CMSRequest.GetQueryString(name) ?? "";
        private static bool HasValue(string s) => !string.IsNullOrEmpty(s);
        private static bool HasRight(string power) => HasPower(power);
        private static void WriteEnd(string text) => RedirectMessage(text);
        private static HttpContext CurrentContext() => HttpContext.Current;
        private static HttpResponse ResponseOf(HttpContext context) => context.Response;
        private static void WriteText(HttpResponse response, string text) => response.Write(text);
        private static void EndResponse(HttpResponse response) => response.End();
        private static string UrlEncode(string s) => HttpUtility.UrlEncode(s);
        private static string ConvertToString(object o) => Convert.ToString(o);
        private static string MapPath(string path) => Utils.GetMapPath(path);
        private static int ToInt(string s) => Utils.StrToInt(s, 0);
        private static object[] ToArray(ArrayList list) => list.ToArray();
        private static string JoinIds(object[] ids) => string.Join(",", ids);
        private static string JoinArray(object[] ids, string separator) => string.Join(separator, ids);

        /// <summary>
        /// 拆分字符串，空串得到空数组
        /// </summary>
        private static string[] SplitString(string text, string separator) => Utils.SplitString(text, separator);

        private static string[] SplitText(string text, string separator) => SplitString(text, separator);

        /// <summary>
        /// id 在逗号分隔的编号列表中
        /// </summary>
        private static bool InIdList(string id, string list) => ("," + list + ",").IndexOf("," + id.Trim() + ",") > -1;
        #endregion

        #region 当前站点、语言与权限
        private static int CurrentLang() => ManageBasePage.Get_LanguageId();
        private static int GetCurrentLangId() => ManageBasePage.Get_LanguageId();
        private static int GetCurrentSiteId() => ManageBasePage.Get_WebGroupId();
        private static int GetWebId() => ManageBasePage.Get_WebGroupId();
        private static LanguageInfo GetLanguageInfo() => Data.Language.Language_GetModel(ManageBasePage.Get_LanguageId());

        /// <summary>
        /// 当前语言的访问站点信息（站点编号所在的当前语言）
        /// </summary>
        private static VisitWebInfo GetVisitWebInfo(int webId) => WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId());

        /// <summary>
        /// 当前语言站点信息（生成静态页用）
        /// </summary>
        private static VisitWebInfo SiteRoot() => GetVisitWebInfo(GetWebId());

        /// <summary>
        /// 站点限定的权限项：创始人不受限为空，其他管理员为 web_站点编号,
        /// </summary>
        private static string GetAdminWebPower() => CheckIsCreator() ? "" : "web_" + GetWebId() + ",";

        /// <summary>
        /// 管理组的栏目权限（经授权验证读取），语言|类型|栏目编号 转为 语言_channel_栏目编号，逗号分隔
        /// </summary>
        private static string GetAdminChannelPower()
        {
            List<string> list = new List<string>();
            foreach (string item in SplitString(ManageBasePage.GetPoweridList(), ","))
            {
                string[] parts = item.Split('|');
                if (parts.Length == 3 && Utils.IsInt(parts[2]))
                {
                    list.Add(parts[0] + "_channel_" + parts[2]);
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 不随栏目删除的目录：后台管理目录
        /// </summary>
        private static string GetDefaultFolder() => ManageBasePage.ManagePath ?? "admin";
        #endregion

        #region 模型字段与自定义标签
        /// <summary>
        /// 删除模型的数据库字段（id 为编号列表）连同各内容的字段值，返回 ok / no
        /// </summary>
        private static void DeleteModuleField(HttpContext context)
        {
            string ids = GetRequestString("id");
            if (!HasRight("ModuleCode") || !IsInteger(ids.Replace(",", "")))
            {
                WriteEnd("no");
            }
            foreach (string id in SplitString(ids, ","))
            {
                Module_FieldInfo field = Data.Module_Field.Module_Field_GetModel(ToInt(id));
                if (field == null || field.Language_ID != CurrentLang())
                {
                    WriteEnd("no");
                }
                DeleteFieldValues(id);
                DeleteFields(id);
                ResetModuleFields(GetFieldModuleId(field));
            }
            WriteEnd("ok");
        }

        /// <summary>
        /// 删除当前语言的自定义标签（id 为编号列表），返回 ok / no
        /// </summary>
        private static void DeleteLabel(HttpContext context)
        {
            string ids = GetRequestString("id");
            if (!HasRight("SystemData") || !IsInteger(ids.Replace(",", "")))
            {
                WriteEnd("no");
            }
            foreach (string id in SplitString(ids, ","))
            {
                LabelInfo label = Data.Label.Label_GetModel(ToInt(id));
                if (label == null || label.Language_Id != CurrentLang())
                {
                    WriteEnd("no");
                }
                Data.Label.Label_Delete(id);
            }
            WriteEnd("ok");
        }
        #endregion

        #region 栏目
        private static ChannelInfo GetChannel(int id) => Data.Channel.Channel_GetModel(id);
        private static ChannelInfo LoadChannel(int id) => Data.Channel.Channel_GetModel(id);
        private static int GetChannelCount(string where) => Data.Channel.Channel_SearchCount(where);
        private static int GetRecordCount(string where) => Data.Channel.Channel_SearchCount(where);
        private static DataTable GetChannelList(int count, int size, int page, string where, string order, string sort) => Data.Channel.Channel_Search(count, size, page, where, order, sort);
        private static string GetChildChannelIds(int id) => Convert.ToString(GetChannelAllChildrenID(id));
        private static int ParentId(ChannelInfo channel) => channel.P_ID;
        private static int ChannelId(ChannelInfo channel) => channel.ID;
        private static string HtmlMode(ChannelInfo channel) => channel.PageType;

        /// <summary>
        /// 下级是单页栏目的栏目（单页模型栏目）：移动其单页即移动单页栏目
        /// </summary>
        private static bool UsesChannelOrder(ChannelInfo channel) => channel != null && channel.IsSingleChannel;

        /// <summary>
        /// 栏目的最大排序号
        /// </summary>
        private static int QueryChannelInt(string where) => Data.Channel.Channel_GetMaxOrderID(where);
        private static void SetChannelOrder(ChannelInfo channel, int order) => channel.Order_ID = order;
        private static void SetParentId(ChannelInfo channel, int parentId) => channel.P_ID = parentId;
        private static void RefreshChannel(ChannelInfo channel) => WebSiteDictionary.Update_ChannelPath(channel);
        private static void ClearChannelCache() => WebSiteDictionary.Reset_Language_ChannelTree(ManageBasePage.Get_LanguageId());
        private static void RemoveChannelCache(int channelId) => WebSiteDictionary.Reset_Language_ChannelTree(ManageBasePage.Get_LanguageId());

        /// <summary>
        /// 删除栏目后刷新该栏目所在语言的栏目树（内容不单独缓存）
        /// </summary>
        private static void RemoveContentCache(int channelId) => WebSiteDictionary.Reset_Language_ChannelTree(ManageBasePage.Get_LanguageId());

        /// <summary>
        /// 把栏目移到新上级下并设排序号：重写它和全部下级的 NodePath，更新新旧上级的下级数
        /// </summary>
        private static void UpdateChannelPosition(int channelId, int parentId, int order, int lang)
        {
            ChannelInfo channel = GetChannel(channelId);
            ChannelInfo parent = GetChannel(parentId);
            if (channel == null || parent == null)
            {
                return;
            }
            string oldPath = channel.NodePath;
            ChannelInfo oldParent = channel.P_ID == parentId ? null : GetChannel(channel.P_ID);
            channel.P_ID = parentId;
            channel.Order_ID = order;
            channel.NodePath = parent.NodePath + "," + channel.ID;
            Data.Channel.Channel_Update(channel);
            string where = " and [NodePath] like '" + oldPath + ",%' and [Language_Id]=" + lang;
            int count = Data.Channel.Channel_SearchCount(where);
            if (count > 0)
            {
                foreach (ChannelInfo child in Data.Channel.Channel_Search_IList(count, count, 1, where, "[ID]", "ASC"))
                {
                    child.NodePath = channel.NodePath + child.NodePath.Substring(oldPath.Length);
                    Data.Channel.Channel_Update(child);
                }
            }
            if (oldParent != null)
            {
                oldParent.ChildCount = Math.Max(0, oldParent.ChildCount - 1);
                Data.Channel.Channel_Update(oldParent);
                parent.ChildCount = parent.ChildCount + 1;
                Data.Channel.Channel_Update(parent);
            }
            WebSiteDictionary.Reset_Language_ChannelTree(lang);
        }

        /// <summary>
        /// 在同一上级下把栏目排到第 position 位（从 0 起），其余栏目依次重排
        /// </summary>
        private static void DoMoveChannel(ChannelInfo source, ChannelInfo target, int position)
        {
            string where = " and [P_ID]=" + target.ID + " and [Language_Id]=" + source.Language_Id;
            int count = Data.Channel.Channel_SearchCount(where);
            List<ChannelInfo> list = new List<ChannelInfo>(Data.Channel.Channel_Search_IList(count, count, 1, where, "[Order_ID]", "ASC"));
            list.RemoveAll(c => c.ID == source.ID);
            list.Insert(Math.Max(0, Math.Min(position, list.Count)), source);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Order_ID != i + 1 || list[i].ID == source.ID)
                {
                    list[i].Order_ID = i + 1;
                    Data.Channel.Channel_Update(list[i]);
                }
            }
        }

        /// <summary>
        /// 删除若干栏目下的全部内容及其扩展字段值与价格
        /// </summary>
        private static int DeleteChannelContents(string channelIds, int lang, int web)
        {
            string where = " and [Channel_ID] in (" + (Utils.IsNumericList(channelIds) ? channelIds : "0") + ") and [Language_Id]=" + lang + " and [WebGroup_Id]=" + web;
            int count = Data.Module_Content.Module_Content_SearchCount(where);
            if (count <= 0)
            {
                return 0;
            }
            foreach (Module_ContentInfo content in Data.Module_Content.Module_Content_Search_IList(count, count, 1, where, "[ID]", "ASC"))
            {
                Data.Module_Value.Module_Value_Delete(content.ID);
                Data.Module_Price.Module_Price_Delete(content.ID);
                Data.Module_Content.Module_Content_Delete(content.ID);
            }
            return count;
        }
        #endregion

        #region 内容
        private static int ContentId(Module_ContentInfo info) => info.ID;
        private static int ContentChannelId(Module_ContentInfo info) => info.Channel_ID;

        /// <summary>
        /// 单页内容（属于单页栏目）
        /// </summary>
        private static bool IsPublished(Module_ContentInfo info) => info.IsSinglePage;
        private static void SetContentOrder(Module_ContentInfo info, int order) => info.Order_ID = order;
        private static void SetContentChannel(Module_ContentInfo info, int channelId) => info.Channel_ID = channelId;

        /// <summary>
        /// 内容的最大排序号
        /// </summary>
        private static int QueryInt(string where) => Data.Module_Content.Module_Content_GetMaxOrderID(where);
        private static void UpdateContentOrder(int id, int order, int lang) => Data.Module_Content.Module_Content_UpdateOrder(id, order, lang);

        /// <summary>
        /// 把若干内容移到栏目下
        /// </summary>
        private static void MoveToChannel(int channelId, string ids, int lang)
        {
            foreach (string id in SplitString(ids, ","))
            {
                Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(ToInt(id));
                if (content == null || content.Language_Id != lang)
                {
                    continue;
                }
                content.Channel_ID = channelId;
                Data.Module_Content.Module_Content_Update(content);
            }
        }

        /// <summary>
        /// 静态页任务参数
        /// </summary>
        private static Dictionary<string, object> DetailArgs(int id)
        {
            Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(id);
            if (content == null || content.Language_Id != CurrentLang())
            {
                return null;
            }
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("_contentid", id);
            args.Add("_model", content);
            return args;
        }

        /// <summary>
        /// 由内容页地址（…/编号.扩展名）取内容编号
        /// </summary>
        private static int ContentIdOfUrl(string url) => ToInt(Path.GetFileNameWithoutExtension(url.Split('?')[0]));

        private static void CreateHtmlById(int id, VisitWebInfo web, int lang)
        {
            Dictionary<string, object> args = DetailArgs(id);
            if (args != null)
            {
                WebAction.CreatDetailHtmlOne(args);
            }
        }

        private static void CreateHtmlByUrl(string url, VisitWebInfo web, int lang) => CreateHtmlById(ContentIdOfUrl(url), web, lang);

        private static void DeleteHtmlById(int id, VisitWebInfo web, int lang)
        {
            Dictionary<string, object> args = DetailArgs(id);
            if (args != null)
            {
                WebAction.DelDetailHtmlOne(args);
            }
        }

        private static void DeleteHtmlByUrl(string url, VisitWebInfo web, int lang) => DeleteHtmlById(ContentIdOfUrl(url), web, lang);
        #endregion

        #region 静态页与文件
        /// <summary>
        /// 删除栏目列表静态页（inThread 为 false 时当场完成）
        /// </summary>
        private static void DeleteChannelPages(string ids, int time, DateTime start, DateTime end, LanguageInfo language, VisitWebInfo web, bool inThread)
        {
            WebAction.DelChannelHtml(HtmlArgs(ids, time, start, end, language, web));
        }

        /// <summary>
        /// 删除栏目内容的详细静态页
        /// </summary>
        private static void DeleteContentPages(string ids, int time, DateTime start, DateTime end, LanguageInfo language, VisitWebInfo web, bool inThread)
        {
            WebAction.DelDetailHtml(HtmlArgs(ids, time, start, end, language, web));
        }

        private static Dictionary<string, object> HtmlArgs(string ids, int time, DateTime start, DateTime end, LanguageInfo language, VisitWebInfo web)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("_channelidlist", ids);
            args.Add("_time", time);
            args.Add("_starttime", start);
            args.Add("_endtime", end);
            args.Add("_languagemodel", language);
            args.Add("_webgroupmodel", web);
            args.Add("_oldlisttype", new Dictionary<int, string>());
            return args;
        }

        /// <summary>
        /// 目录下的文件名，| 分隔；目录不存在为空串
        /// </summary>
        private static string GetFileList(string folder) => Utils.GetAllFile(folder);

        /// <summary>
        /// 目录下的子目录名，| 分隔
        /// </summary>
        private static string GetFolderList(string folder) => Utils.GetAllFolder(folder);
        #endregion
    }
}
