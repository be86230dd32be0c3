/*
 * Adds admin page helpers for turning uploaded-image links in editor HTML into stored file names,
 * for writing an action to the system log, and for starting static-page generation or deletion.
 * Revert_Attachment finds link segments that start with the thumbnail prefix and looks up their
 * IDs in one file search. It then rewrites those segments and joins the text back together. Each
 * generate or delete helper puts its arguments into a string-keyed dictionary and passes it to a
 * WebAction method on a new thread. The helper returns as soon as that thread starts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Threading;
using WebSite;
using Entity;
using Data;

namespace Web.Admin
{
    /// <summary>
    /// 管理基础类(继承后台页基类)
    /// </summary>
    public partial class ManageBasePage : RewritePage
    {
        //编辑器上传文件，生成静态页的图片地址发生改变
        /// <summary>
        /// 编辑器上传文件，生成静态页的图片地址发生改变
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string Revert_Attachment(string str)
        {
            string[] strArr = str.Split(new string[] { "http://" }, StringSplitOptions.None);
            if (strArr.Length < 1)
            {
                return str;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // A piece counts as an uploaded-image link only if it starts with this combined site,
            // upload and thumbnail path.
            string prefix = ManageAction.SysUrl + ManageAction.SysUploadImage + ManageAction.SysImageThumbnailUrl;
            string old = "";
            for (int i = 0; i < strArr.Length; i++)
            {
                old = strArr[i];
                // Only pieces that start exactly with the prefix (index 0) are collected; pieces
                // with the prefix later in the text are left alone.
                if (old.IndexOf(prefix) == 0)
                {
                    // Replace removes every copy of the prefix, and the text up to the first
                    // double quote is taken as the lookup key. For example, prefix + "12\" />"
                    // gives key "12".
                    string[] temparr = old.Replace(prefix, "").Split('"');
                    if (temparr.Length > 0)
                    {
                        string url = temparr[0];
                        // Empty keys are skipped and duplicates are stored once, so each image is
                        // looked up only once.
                        if (url.Length > 0 && !dic.ContainsKey(url))
                        {
                            dic.Add(url, "");
                        }
                    }
                }
            }
            // For keys 12 and 15, upName becomes "12;15;" and then "12;15" after the trailing
            // semicolon is removed.
            string upName = "";
            foreach (KeyValuePair<string, string> item in dic)
            {
                upName += item.Key + ";";
            }
            if (upName.Length > 1)
            {
                upName = upName.Substring(0, upName.Length - 1);
            }
            // The count of distinct keys is passed as both size arguments and 1 as the page, so
            // one page can hold a match for every key.
            IList<FilesInfo> lis = Data.Files.Files_Search_IList(dic.Count, dic.Count, 1, upName, ManageAction.SysOrderId, ManageAction.SysSortId);

            //获取取得的图片地址            
            foreach (var l in lis)
            {
                // Each result is matched back by ID text, so keys must be file IDs. A key with no
                // matching file keeps its empty value. The indexer adds any returned ID that is
                // not already a key.
                dic[l.ID.ToString()] = l.OldName;
            }
            ArrayList al = new ArrayList();
            //修改替换图片
            foreach (string s in strArr)
            {
                // Pieces that are not image links are copied unchanged, so the rejoined text keeps
                // its original order.
                if (s.IndexOf(prefix) != 0)
                {
                    al.Add(s);
                    continue;
                }
                // This split repeats the one used when collecting keys, so arr[0] here is the same
                // key as before.
                string[] arr = s.Replace(prefix, "").Split('"');
                if (arr.Length <= 0)
                {
                    al.Add("");
                }
                else if (!dic.ContainsKey(arr[0]))
                {
                    // A key that was not collected (an empty one) leaves the piece as it was.
                    al.Add(s);
                }
                else if (arr.Length > 1)
                {
                    // For "12\" />" with OldName "a.jpg", the piece becomes "a.jpg" +
                    // SelectSeparators + " />". Text after a second quote is not copied.
                    al.Add(dic[arr[0]] + Pub.SelectSeparators + arr[1]);
                }
                else
                {
                    // With no quote after the key, the key itself follows the separator. An
                    // unmatched ID gives an empty name, so the piece starts with the separator.
                    al.Add(dic[arr[0]] + Pub.SelectSeparators + arr[0]);
                }
            }
            str = String.Join("http://", al.ToArray());
            return str;

        }



        #region 系统日志
        /// <summary>
        /// Writes one log row stamped with the client IP, the current site group, language and
        /// admin name, and local server time. A null or empty action writes nothing.
        /// </summary>
        public static void SysLogAdd(string action, string message)
        {
            if (string.IsNullOrEmpty(action))
            {
                return;
            }
            SysLogInfo log = new SysLogInfo();
            log.Action = action;
            log.Message = message;
            log.Ip = Common.CMSRequest.GetIP();
            log.WebGroup_Id = Get_WebGroupId();
            log.Language_Id = Get_LanguageId();
            log.AdminUser = AdminName;
            log.Addtime = System.DateTime.Now;
            Data.SysLog.SysLog_Add(log);
        }
        #endregion

        #region 调用相关生成静态页面方法

        /// <summary>
        /// 生成首页
        /// </summary>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void CreatHomeHtml(LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            // The WebAction method receives only this dictionary, so these key names must match
            // the keys it looks up.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            Thread threadHome = new Thread(new ParameterizedThreadStart(WebAction.CreatHomeHtml));
            dic.Add("_webgroupmodel", webgroupmodel);
            dic.Add("_languagemodel", languagemodel);
            // Every argument is added before Start, so the worker sees a complete dictionary. The
            // new thread is a foreground thread that is never joined, so generation can run after
            // this request has finished.
            threadHome.Start(dic);

        }

        /// <summary>
        /// 删除首页
        /// </summary>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void DelHomeHtml(LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("_webgroupmodel", webgroupmodel);
            dic.Add("_languagemodel", languagemodel);
            // Same pattern as home generation, but the thread runs the delete routine with the
            // same two keys.
            Thread threadHome = new Thread(new ParameterizedThreadStart(WebAction.DelHomeHtml));
            threadHome.Start(dic);
        }

        /// <summary>
        /// 生成栏目列表内容
        /// </summary>
        /// <param name="channelidlist"></param>
        /// <param name="time"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void CreatChannelHtml(string channelidlist, int time, DateTime starttime, DateTime endtime, LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Besides the two model objects, it passes the channel ID list and the time values,
            // which the list generator receives through the same dictionary.
            Thread threadChannelList = new Thread(new ParameterizedThreadStart(WebAction.CreatChannelHtml));
            dic.Add("_channelidlist", channelidlist);
            dic.Add("_time", time);
            dic.Add("_starttime", starttime);
            dic.Add("_endtime", endtime);
            dic.Add("_languagemodel", languagemodel);
            dic.Add("_webgroupmodel", webgroupmodel);
            threadChannelList.Start(dic);
        }

        /// <summary>
        /// 删除栏目列表内容
        /// </summary>
        /// <param name="channelidlist"></param>
        /// <param name="time"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void DelChannelHtml(string channelidlist, int time, DateTime starttime, DateTime endtime, LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            // Passes a new empty dictionary as the old list types, so the delete thread always
            // gets an "_oldlisttype" entry.
            DelChannelHtml(channelidlist, time, starttime, endtime, languagemodel, webgroupmodel, new Dictionary<int, string>());
        }

        protected void DelChannelHtml(string channelidlist, int time, DateTime starttime, DateTime endtime, LanguageInfo languagemodel, VisitWebInfo webgroupmodel, Dictionary<int,string> oldlisttype)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("_channelidlist", channelidlist);
            dic.Add("_time", time);
            dic.Add("_starttime", starttime);
            dic.Add("_endtime", endtime);
            dic.Add("_languagemodel", languagemodel);
            dic.Add("_webgroupmodel", webgroupmodel);
            // This entry is the only difference from the generate call, which lets callers give
            // the channels' old list types to the delete routine.
            dic.Add("_oldlisttype", oldlisttype);
            Thread threadChannelList = new Thread(new ParameterizedThreadStart(WebAction.DelChannelHtml));
            threadChannelList.Start(dic);
        }

        /// <summary>
        /// 生成栏目详细列表内容
        /// </summary>
        /// <param name="channelidlist"></param>
        /// <param name="time"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void CreatDetailHtml(string channelidlist, int time, DateTime starttime, DateTime endtime, LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // This uses the same keys as channel list generation but starts the detail-page
            // generator.
            Thread threadDetailList = new Thread(new ParameterizedThreadStart(WebAction.CreatDetailHtml));
            dic.Add("_channelidlist", channelidlist);
            dic.Add("_time", time);
            dic.Add("_starttime", starttime);
            dic.Add("_endtime", endtime);
            dic.Add("_languagemodel", languagemodel);
            dic.Add("_webgroupmodel", webgroupmodel);
            threadDetailList.Start(dic);
        }

        /// <summary>
        /// 删除栏目详细列表内容
        /// </summary>
        /// <param name="channelidlist"></param>
        /// <param name="time"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="languagemodel"></param>
        /// <param name="webgroupmodel"></param>
        protected void DelDetailHtml(string channelidlist, int time, DateTime starttime, DateTime endtime, LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // This mirrors the detail generation call and starts the detail-page delete routine
            // with identical keys.
            Thread threadDetailList = new Thread(new ParameterizedThreadStart(WebAction.DelDetailHtml));
            dic.Add("_channelidlist", channelidlist);
            dic.Add("_time", time);
            dic.Add("_starttime", starttime);
            dic.Add("_endtime", endtime);
            dic.Add("_languagemodel", languagemodel);
            dic.Add("_webgroupmodel", webgroupmodel);
            threadDetailList.Start(dic);
        }

        /// <summary>
        /// 生成栏目详细列表内容
        /// </summary>
        /// <param name="contentid"></param>
        /// <param name="model"></param>
        protected void CreatDetailHtml(int contentid,Module_ContentInfo model)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // This overload targets one content item. It passes only its ID and content model, not
            // the channel, time or site settings.
            Thread threadDetailList = new Thread(new ParameterizedThreadStart(WebAction.CreatDetailHtmlOne));       
            dic.Add("_contentid", contentid);
            dic.Add("_model", model);
            threadDetailList.Start(dic);
        }

        /// <summary>
        /// 删除栏目详细列表内容
        /// </summary>
        /// <param name="contentid"></param>
        /// <param name="model"></param>
        protected void DelDetailHtml(int contentid, Module_ContentInfo model)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Uses the same two keys as single-item generation, so one content entry can be
            // created or deleted with the same arguments.
            Thread threadDetailList = new Thread(new ParameterizedThreadStart(WebAction.DelDetailHtmlOne));
            dic.Add("_contentid", contentid);
            dic.Add("_model", model);
            threadDetailList.Start(dic);
        }

        #endregion
    }
}
