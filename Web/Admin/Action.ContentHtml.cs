/*
 * Handles admin requests that move content items to a channel and that create or delete generated
 * HTML pages. Each request checks a permission first and ends by sending a text reply through
 * Respond. MoveContent takes a list of content ids and a target channel id, then follows one of
 * two paths depending on the target channel: one re-parents the channel records linked to the
 * contents, the other reassigns the contents to the channel. In both paths, an item's existing
 * detail page may be removed on a thread that is joined before the database changes. A new page
 * may then be built on a thread that is not waited for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Entity;
using WebSite;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// The permission check runs before any input is read. When the id list is empty nothing
        /// moves, but the reply is still sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         private void MoveContent(HttpContext e)
        {
            CheckPower(GetText(318386));
            string ids = GetRequestString(GetText(318424));
            int channelId = GetRequestInt(GetText(318448));
            if (HasValue(ids))
            {
                ChannelInfo channel = GetChannel(channelId);
                if (UsesChannelOrder(channel))
                {
                    // The count starts from a value queried for this channel and language, and
                    // each moved item takes the next number. With a start of 5 and three moved
                    // items, they get 6, 7 and 8.
                    int order = QueryChannelInt(GetText(318780) + channelId + GetText(318806) + CurrentLang());
                    string[] parts = SplitText(ids, GetText(318844));
                    Dictionary<int, Module_ContentInfo> contents = new Dictionary<int, Module_ContentInfo>();
                    // Page size and row count both equal parts.Length, so one page can hold every
                    // requested row. The ids reach the filter text only through ToSafeIdList.
                    IList<Module_ContentInfo> list = Data.Module_Content.Module_Content_Search_IList(parts.Length, parts.Length, 1,
                        GetText(318850) + ToSafeIdList(parts, GetText(318844)) + GetText(318880) + CurrentLang(), GetText(318920), GetText(318928));
                    foreach (Module_ContentInfo info in list)
                    {
                        // Dictionary.Add throws ArgumentException if two returned rows share a
                        // content id.
                        contents.Add(ContentId(info), info);
                    }
                    // Items are handled in dictionary enumeration order, which the Dictionary
                    // contract does not tie to the order of the ids in the request.
                    foreach (KeyValuePair<int, Module_ContentInfo> pair in contents)
                    {
                        if (!IsPublished(pair.Value))
                        {
                            continue;
                        }
                        ChannelInfo target = GetChannel(ContentChannelId(pair.Value));
                        // Skipped items use no order number, so numbering stays contiguous across
                        // the items that do move.
                        if (target == null || ParentId(target) == channelId)
                        {
                            continue;
                        }
                        if (HtmlMode(target) == GetText(318940))
                        {
                            Dictionary<string, object> delArgs = new Dictionary<string, object>();
                            delArgs.Add(GetText(318952), pair.Key);
                            delArgs.Add(GetText(318974), pair.Value);
                            Thread delThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.DelDetailHtmlOne));
                            delThread.Start(delArgs);
                            // Join makes sure the old page is removed before the parent and order
                            // change. The create thread below is not joined, so the reply can go
                            // out before the new page exists.
                            delThread.Join();
                        }
                        order++;
                        // The database rows are written first. The in-memory channel and content
                        // objects are then brought in line, and RefreshChannel is called.
                        UpdateChannelPosition(ChannelId(target), channelId, order, CurrentLang());
                        UpdateContentOrder(pair.Key, order, CurrentLang());
                        SetChannelOrder(target, order);
                        SetParentId(target, channelId);
                        SetContentOrder(pair.Value, order);
                        RefreshChannel(target);
                        if (HtmlMode(target) == GetText(318988))
                        {
                            Dictionary<string, object> createArgs = new Dictionary<string, object>();
                            createArgs.Add(GetText(319000), pair.Key);
                            createArgs.Add(GetText(319022), pair.Value);
                            Thread createThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatDetailHtmlOne));
                            createThread.Start(createArgs);
                        }
                    }
                }
                else if (!IsSinglePage(channel))
                {
                    // Single-page channels take neither branch and only get the reply. This branch
                    // reads its starting order with QueryInt rather than QueryChannelInt.
                    int order = QueryInt(GetText(318474) + channelId + GetText(318512) + CurrentLang());
                    string[] parts = SplitText(ids, GetText(318550));
                    ArrayList found = new ArrayList();
                    Dictionary<int, Module_ContentInfo> contents = new Dictionary<int, Module_ContentInfo>();
                    IList<Module_ContentInfo> list = Data.Module_Content.Module_Content_Search_IList(parts.Length, parts.Length, 1,
                        GetText(318556) + ToSafeIdList(parts, GetText(318550)) + GetText(318586) + CurrentLang() + GetText(318626) + channelId, GetText(318664), GetText(318672));
                    foreach (Module_ContentInfo info in list)
                    {
                        contents.Add(ContentId(info), info);
                        found.Add(ContentId(info));
                    }
                    // All found ids are moved in one call before the loop. The loop still reads
                    // the contents loaded earlier, so ContentChannelId gives each item's previous
                    // channel.
                    MoveToChannel(channelId, JoinIds(ToArray(found)), CurrentLang());
                    // The loop walks the ids backwards, so the last id in the request gets the
                    // lowest number. With a start of 10 and ids a,b,c: c gets 11, b gets 12, a
                    // gets 13.
                    for (int i = parts.Length - 1; i > -1; i--)
                    {
                        int id = ToInt(parts[i]);
                        // Ids the query did not return, and items already in the target channel,
                        // are skipped without using a number.
                        if (!contents.ContainsKey(id) || ContentChannelId(contents[id]) == channelId)
                        {
                            continue;
                        }
                        ChannelInfo source = GetChannel(ContentChannelId(contents[id]));
                        if (source == null)
                        {
                            continue;
                        }
                        if (HtmlMode(source) == GetText(318684))
                        {
                            Dictionary<string, object> delArgs = new Dictionary<string, object>();
                            delArgs.Add(GetText(318696), id);
                            delArgs.Add(GetText(318718), contents[id]);
                            Thread delThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.DelDetailHtmlOne));
                            delThread.Start(delArgs);
                            delThread.Join();
                        }
                        order++;
                        UpdateContentOrder(id, order, CurrentLang());
                        // Only in this mode is the cached object given its new order and channel
                        // before the page build thread receives it.
                        if (HtmlMode(source) == GetText(318732))
                        {
                            SetContentOrder(contents[id], order);
                            SetContentChannel(contents[id], channelId);
                            Dictionary<string, object> createArgs = new Dictionary<string, object>();
                            createArgs.Add(GetText(318744), id);
                            createArgs.Add(GetText(318766), contents[id]);
                            Thread createThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatDetailHtmlOne));
                            createThread.Start(createArgs);
                        }
                    }
                }
            }
            Respond(GetText(319036));
        }

        /// <summary>
        /// Keeps only parts that int.TryParse accepts and rewrites each in canonical form, so " 07"
        /// becomes "7". Parts {"3","x","12"} with separator "," give "3,12". A null or fully
        /// rejected list gives "0", so the filter text still has a value.
        /// </summary>
        private static string ToSafeIdList(string[] parts, string separator)
        {
            List<string> ids = new List<string>();
            if (parts != null)
            {
                foreach (string part in parts)
                {
                    int id;
                    if (int.TryParse(part, out id))
                    {
                        ids.Add(id.ToString());
                    }
                }
            }
            return ids.Count > 0 ? string.Join(separator, ids) : "0";
        }
        
        /// <summary>
        /// A positive id takes precedence over the url. With neither present, nothing is created
        /// but the reply is still sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         private void CreateHtml(HttpContext e)
        {
            CheckPower(GetText(319044));
            int id = GetQueryInt(GetText(319082));
            string url = GetRequestString(GetText(319090));
            if (id > 0)
            {
                CreateHtmlById(id, SiteRoot(), CurrentLang());
            }
            else if (HasValue(url))
            {
                CreateHtmlByUrl(url, SiteRoot(), CurrentLang());
            }
            Respond(GetText(319114));
        }
        
        /// <summary>
        /// Mirrors CreateHtml: a positive id wins over the url, and with neither present only the
        /// reply is sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         private void DeleteHtml(HttpContext e)
        {
            CheckPower(GetText(319122));
            int id = GetQueryInt(GetText(319160));
            string url = GetRequestString(GetText(319168));
            if (id > 0)
            {
                DeleteHtmlById(id, SiteRoot(), CurrentLang());
            }
            else if (HasValue(url))
            {
                DeleteHtmlByUrl(url, SiteRoot(), CurrentLang());
            }
            Respond(GetText(319192));
        }
        
        /// <summary>
        /// Writes the reply text and then ends the response. Each handler here calls it as its last
        /// step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         private void Respond(string e)
        {
            WriteText(ResponseOf(CurrentContext()), e);
            EndResponse(ResponseOf(CurrentContext()));
        }
    }
}
