/*
 * Admin handlers here delete records, by a single ID or a comma-separated list, scoped to the
 * current Utils.GetSLang() value and WebSite.CurrentLanguage. They also start a mail-sending
 * thread. Each handler first calls CheckPower with its section name, then reads the ID and Where
 * query values. A positive ID takes priority over Where. User, Comment, Channel and Content pass
 * Where through ToIdList first, while Link and Content search for the matching records before
 * deleting. Every path finishes with a WriteEnd message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Cache;
using Common;
using Config;
using Data;
using Entity;
using ICSharpCode.SharpZipLib.Zip;
using Plugin.Image;

namespace Web.Admin {
    /// <summary>
    /// 控制器
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState {
        #region 链接
        /// <summary>
        /// Where is used unfiltered here. The search asks for one page whose size is the number of
        /// comma-separated values, so there is room for every match. Only the IDs the search
        /// returns are deleted. For example, matches 3 and 7 give a hint of "[3],[7]" and a delete
        /// list of "3,7". WriteLog runs even when nothing matched.
        /// </summary>
        void Link(HttpContext e) {
            CheckPower("Link");
            // A missing or non-numeric ID becomes 0, which sends the request to the Where branch.
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            string Where = Utils.GetQueryStringValue("Where");
            if(ID > 0) {
                Data.Link.Link_Delete(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
            } else if(Where != "") {
                string[] arrWhere = Regexp.GetValues(Where, ",");
                IList<LinkInfo> lstLink = Data.Link.Link_Search_IList(arrWhere.Length, arrWhere.Length, 1, string.Concat("SearchKeyword", Where.Replace("'", "''"), "SLang", Utils.GetSLang(), "Lang", WebSite.CurrentLanguage), "", "");
                string strHint = "";
                string strFailWhere = "";
                foreach(LinkInfo mLink in lstLink) {
                    if(strFailWhere != "") {
                        strHint += ",";
                        strFailWhere += ",";
                    }
                    strHint = strHint + "[" + mLink.ID + "]";
                    strFailWhere += mLink.ID;
                }
                WriteLog(strHint);
                if(strFailWhere != "") {
                    Data.Link.Link_DeleteList(strFailWhere, Utils.GetSLang(), WebSite.CurrentLanguage);
                }
            }
            WriteEnd("操作成功");
        }
        #endregion

        #region 工作人员
        /// <summary>
        /// A Where value of "5, x,8" becomes "5,8" after ToIdList, so only those two users are
        /// deleted.
        /// </summary>
        void User(HttpContext e) {
            CheckPower("User");
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            string Where = ToIdList(Utils.GetQueryStringValue("Where"));
            if(ID > 0) {
                Data.User.User_Delete(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
            } else if(Where != "") {
                Data.User.User_DeleteList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
            }
            WriteEnd("操作成功");
        }
        #endregion

        #region 评论
        void Comment(HttpContext e) {
            CheckPower("Comment");
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            string Where = ToIdList(Utils.GetQueryStringValue("Where"));
            if(ID > 0) {
                Data.Comment.Comment_Delete(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
            } else if(Where != "") {
                Data.Comment.Comment_DeleteList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
            }
            WriteEnd("操作成功");
        }
        #endregion

        #region 栏目
        /// <summary>
        /// In both the single and list branches, the channel's content is removed first, then its
        /// child records, then the channel rows themselves. Keep these three calls in this order.
        /// </summary>
        void Channel(HttpContext e) {
            CheckPower("Channel");
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            string Where = ToIdList(Utils.GetQueryStringValue("Where"));
            if(ID > 0) {
                Data.Channel.Channel_DeleteContent(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
                Data.Channel.Channel_DeleteChild(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
                Data.Channel.Channel_Delete(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
            } else if(Where != "") {
                Data.Channel.Channel_DeleteContentList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
                Data.Channel.Channel_DeleteChildList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
                Data.Channel.Channel_DeleteList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
            }
            WriteEnd("操作成功");
        }
        #endregion

        #region 内容
        /// <summary>
        /// Despite the section name, this works on tags. The tag is loaded before deletion so its
        /// title is still available for removal from TagCache. If no tag exists for the ID, nothing
        /// is deleted.
        /// </summary>
        void Content(HttpContext e) {
            CheckPower("Content");
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            string Where = ToIdList(Utils.GetQueryStringValue("Where"));
            if(ID > 0) {
                TagInfo mTag = Data.Tag.Tag_Get(ID);
                if(mTag != null) {
                    Data.Tag.Tag_Delete(ID, Utils.GetSLang(), WebSite.CurrentLanguage);
                    TagCache.RemoveWord(WebSite.CurrentLanguage, Entity.Tag.GetTitle(mTag));
                }
            } else if(Where != "") {
                // Matching tags are searched for first, using a page size equal to the number of
                // IDs, so their titles can be collected. If the search finds none, Tag_DeleteList
                // is not called.
                string[] arrWhere = Regexp.GetValues(Where, ",");
                IList<TagInfo> lstTag = Data.Tag.Tag_Search_IList(arrWhere.Length, arrWhere.Length, 1, string.Concat("SearchKeyword", Where.Replace("'", "''"), "Language", WebSite.CurrentLanguage), "", "");
                if(lstTag.Count > 0) {
                    Data.Tag.Tag_DeleteList(Where, Utils.GetSLang(), WebSite.CurrentLanguage);
                    // The array grows by one slot per tag, so it ends with exactly one title per
                    // found tag. All of these are then removed from the cache in one call.
                    string[] ckTagWord = new string[0];
                    foreach(TagInfo mTagnew in lstTag) {
                        Array.Resize(ref ckTagWord, ckTagWord.Length + 1);
                        ckTagWord[ckTagWord.Length - 1] = Entity.Tag.GetTitle(mTagnew);
                    }
                    TagCache.RemoveWords(WebSite.CurrentLanguage, ckTagWord);
                }
            }
            WriteEnd("操作成功");
        }
        #endregion

        #region 邮件
        /// <summary>
        /// The key into WorkOnLine combines the history ID, SLang and language, for example
        /// "SendMail12_" followed by those two values. A record already marked as sending with a
        /// registered work item only gets a progress report. A marked record with no registered
        /// work gets a new thread without another update to the record. An unmarked record is saved
        /// with IsSending set to true before its thread starts.
        /// </summary>
        void Mail(HttpContext e) {
            CheckPower("Mail");
            int ID = Utils.StrToInt(Utils.GetQueryStringValue("ID"), 0);
            if(ID < 1) {
                WriteEnd("参数错误");
            }
            SendMailHistoryInfo mSendMailHistory = Data.SendMailHistory.SendMailHistory_Get(ID);
            // The history record must exist and belong to both the current SLang and the current
            // language.
            if(mSendMailHistory == null || mSendMailHistory.SLang != Utils.GetSLang() || mSendMailHistory.Lang != WebSite.CurrentLanguage) {
                WriteEnd("参数错误");
            }
            if(mSendMailHistory.IsSend) {
                WriteEnd("邮件已发送");
            }
            if(mSendMailHistory.IsSending) {
                if(WebSite.WebAction.WorkOnLine.ContainsKey("SendMail" + ID + "_" + Utils.GetSLang() + "_" + WebSite.CurrentLanguage)) {
                    WorkInfo mWork = WebSite.WebAction.WorkOnLine["SendMail" + ID + "_" + Utils.GetSLang() + "_" + WebSite.CurrentLanguage];
                    if(mWork != null) {
                        WriteEnd("您现在有邮件发送任务正在进行中,请稍候再试!共发送：" + mWork.Count + "&已发送：" + mWork.Progress + "！");
                    }
                } else {
                    // ThreadSendEmail receives this dictionary as its single object argument,
                    // under the keys HistoryID, SendUserID and Language.
                    Dictionary<string, object> p = new Dictionary<string, object>();
                    p.Add("HistoryID", ID);
                    p.Add("SendUserID", Utils.GetAdminUserID());
                    p.Add("Language", Utils.GetLanguage(WebSite.CurrentLanguage));
                    Thread mThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.ThreadSendEmail));
                    mThread.Start(p);
                }
            } else {
                mSendMailHistory.IsSending = true;
                Data.SendMailHistory.SendMailHistory_Update(mSendMailHistory);
                Dictionary<string, object> p = new Dictionary<string, object>();
                p.Add("HistoryID", ID);
                p.Add("SendUserID", Utils.GetAdminUserID());
                p.Add("Language", Utils.GetLanguage(WebSite.CurrentLanguage));
                Thread mThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.ThreadSendEmail));
                mThread.Start(p);
            }
            WriteEnd("邮件发送任务已启动");
        }
        #endregion

        /// <summary>
        /// Splits on commas, trims each piece, and keeps only pieces that parse as int, rewriting
        /// them in canonical form. For example, "007, a,-2" becomes "7,-2". Null or empty input
        /// gives "". Duplicates are kept, and values outside the int range are dropped.
        /// </summary>
        private static string ToIdList(string value) {
            List<string> ids = new List<string>();
            foreach(string item in (value ?? "").Split(',')) {
                int id;
                if(int.TryParse(item.Trim(), out id)) {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids);
        }
    }
}
