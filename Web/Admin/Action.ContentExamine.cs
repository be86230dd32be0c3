/*
 * Admin request handlers for content review, recycle-bin handling and user deletion, plus a helper
 * that builds the public URL of a content item. GetPageUrl looks up the channel from cache and
 * picks a path layout from one of three sources: the channel's ItemPathFormat code, the item's
 * external URL, or the channel page type. It then fills date, id and name placeholders and may
 * turn the file name into a folder holding an index page. The action methods share one sequence:
 * check a named permission, read a single form "id" or a comma list "ids", call the matching Data
 * method with the current admin's id, then report success.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Collections;
using System.Runtime.CompilerServices;
using Data;
using Common;
using Config;
using Entity;
namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region 自定义方法
        /// <summary>
        /// Builds the URL path for one content item. A missing channel returns "" before any
        /// formatting. Otherwise the path comes from the channel's layout code, the outurl, or the
        /// page type, in that priority. Every branch then passes through the same placeholder
        /// replacement and optional index-folder rewrite at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetPageUrl(int channelid, int contentid, string outurl, DateTime addtime, bool issinglepage, string PageName)
        {
            string result = "";
            ChannelInfo entity = Data.Channel.Channel_Cache(channelid);
            if (entity == null)
            {
                return "";
            }
            // ItemPathFormat holds a layout code "1" to "12". Empty or "0" means no layout code,
            // so the outurl and page-type branches decide instead.
            string dirNameRule = entity.ItemPathFormat;
            int channelPageType = entity.ChannelPageType;
            bool isFirstPage = false;
            if (!string.IsNullOrEmpty(dirNameRule) && dirNameRule != "0")
            {
                // All thirteen arrays are built before the code is tested, although only one is
                // used. Each joins placeholder tokens, the Utils.AddNode output for the page type
                // and channel folder, formatted parts of addtime, and the channel's file
                // extension.
                string[] array1 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/index.", addtime.ToString("dd"), entity.ItemFileExtName };
                string[] array2 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/", addtime.ToString("dd"), "/{$ContentID}", entity.ItemFileExtName };
                string[] array3 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/", addtime.ToString("dd"), "/{$ContentIDPath}", entity.ItemFileExtName };
                string[] array4 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/{$PageName}", entity.ItemFileExtName };
                string[] array5 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/{$PageName}", entity.ItemFileExtName };
                string[] array6 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/", "{$Day}", "/index", entity.ItemFileExtName };
                string[] array7 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$M0nth}", addtime.ToString("MM"), "/", "{$ContentID}", entity.ItemFileExtName };
                string[] array8 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Day}", addtime.ToString("dd"), "/", "{$ContentID}", entity.ItemFileExtName };
                string[] array9 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Month}", addtime.ToString("MM"), "/", "{$ContentID}", entity.ItemFileExtName };
                string[] array10 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Month}", addtime.ToString("MM"), "/{$ContentID}", entity.ItemFileExtName };
                string[] array11 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Month}", addtime.ToString("MM"), "/", "{$ContentID}", entity.ItemFileExtName };
                string[] array12 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/{$ContentIDPath}", entity.ItemFileExtName };
                string[] array13 = { "{$PublishPath}", Utils.AddNode(channelPageType, entity.EnglishDir), "{$Year}", addtime.ToString("yyyy"), "/", "{$Month}", addtime.ToString("MM"), "/", addtime.ToString("dd"), "/index.", addtime.ToString("dd"), entity.ItemFileExtName };
                // Single pages and other pages map each code to the same array. The two branches
                // differ in which codes set isFirstPage and in what an unknown code returns.
                if (issinglepage)
                {
                    if (dirNameRule == "1")
                    {
                        result = string.Concat(array1);
                    }
                    else if (dirNameRule == "2")
                    {
                        result = string.Concat(array2);
                    }
                    else if (dirNameRule == "3")
                    {
                        result = string.Concat(array3);
                    }
                    else if (dirNameRule == "4")
                    {
                        // Code "4" uses array13, not array4, and codes "5" to "12" each use the
                        // array one number lower.
                        result = string.Concat(array13);
                    }
                    else if (dirNameRule == "5")
                    {
                        result = string.Concat(array4);
                    }
                    else if (dirNameRule == "6")
                    {
                        result = string.Concat(array5);
                    }
                    else if (dirNameRule == "7")
                    {
                        result = string.Concat(array6);
                    }
                    else if (dirNameRule == "8")
                    {
                        result = string.Concat(array7);
                    }
                    else if (dirNameRule == "9")
                    {
                        result = string.Concat(array8);
                    }
                    else if (dirNameRule == "10")
                    {
                        result = string.Concat(array9);
                    }
                    else if (dirNameRule == "11")
                    {
                        result = string.Concat(array10);
                        // For single pages, only codes "11" and "12" request the index-folder
                        // rewrite.
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "12")
                    {
                        result = string.Concat(array11);
                        isFirstPage = true;
                    }
                    else
                    {
                        // An unknown code on a single page returns PageName unchanged apart from
                        // the placeholder replacement below.
                        result = PageName;
                    }
                }
                else
                {
                    // For other pages, codes "2", "4", "6", "7", "9", "11" and "12" request the
                    // index-folder rewrite.
                    if (dirNameRule == "1")
                    {
                        result = string.Concat(array1);
                    }
                    else if (dirNameRule == "2")
                    {
                        result = string.Concat(array2);
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "3")
                    {
                        result = string.Concat(array3);
                    }
                    else if (dirNameRule == "4")
                    {
                        result = string.Concat(array13);
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "5")
                    {
                        result = string.Concat(array4);
                    }
                    else if (dirNameRule == "6")
                    {
                        result = string.Concat(array5);
                        // Code "6" drops the page-name segment, so the rewrite below leaves an
                        // index page in the year folder rather than a named file.
                        result = result.Replace("/{$PageName}", "");
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "7")
                    {
                        result = string.Concat(array6);
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "8")
                    {
                        result = string.Concat(array7);
                    }
                    else if (dirNameRule == "9")
                    {
                        result = string.Concat(array8);
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "10")
                    {
                        result = string.Concat(array9);
                    }
                    else if (dirNameRule == "11")
                    {
                        result = string.Concat(array10);
                        isFirstPage = true;
                    }
                    else if (dirNameRule == "12")
                    {
                        result = string.Concat(array11);
                        isFirstPage = true;
                    }
                    else
                    {
                        // An unknown code here yields "", which stays "" through the replacements.
                        result = "";
                    }
                }

            }
            else if (string.IsNullOrEmpty(outurl) == true)
            {
                // Without a layout code or outurl, paths are built under "/Info/" and the
                // index-folder rewrite is always requested.
                if (channelPageType == 1)
                {
                    // This form already ends in "/index" plus the extension, so the rewrite check
                    // below finds it and leaves the path alone.
                    result = string.Concat(new string[] { "/Info/", entity.EnglishDir, "/", addtime.ToString("yyyy"), "/", addtime.ToString("MM"), "/index", entity.ItemFileExtName });
                }
                else if (channelPageType == 2)
                {

                    if (issinglepage)
                    {
                        // The item id stands in when PageName is empty. For example, with channel
                        // folder "news", extension ".html" and content id 42, this gives
                        // "/Info/news/yyyy/MM/42.html".
                        result = string.Concat(new string[] { "/Info/", entity.EnglishDir, "/", addtime.ToString("yyyy"), "/", addtime.ToString("MM"), "/", (string.IsNullOrEmpty(PageName) == true) ? contentid.ToString() : PageName, entity.ItemFileExtName });
                    }
                    else
                    {
                        // Non-single pages of this type use the configured ReferencePathPageName
                        // as the file name instead of the item's own name.
                        result = string.Concat(new string[] { "/Info/", entity.EnglishDir, "/", addtime.ToString("yyyy"), "/", addtime.ToString("MM"), "/", StaticPageConfig.ReferencePathPageName, entity.ItemFileExtName });

                    }

                }
                else
                {

                    // The channel folder is included only when ResReferenceIsChannelDir is set.
                    result = string.Concat(new string[] { "/Info/", (StaticPageConfig.ResReferenceIsChannelDir == false) ? "" : entity.EnglishDir + "/", addtime.ToString("yyyy"), "/", addtime.ToString("MM"), "/", (string.IsNullOrEmpty(PageName) == true) ? contentid.ToString() : PageName, entity.ItemFileExtName });

                }
                isFirstPage = true;
            }
            else
            {
                // An external URL is used without the index-folder rewrite. A relative one is
                // prefixed with "/" and the channel folder only when ResReferenceIsChannelDir is
                // set and the folder is non-empty, while one starting with "/" is kept as given.
                if (outurl.StartsWith("/") == false)
                {
                    result = (StaticPageConfig.ResReferenceIsChannelDir == false || string.IsNullOrEmpty(entity.EnglishDir) == true) ? outurl : "/" + entity.EnglishDir + "/" +  outurl;
                }
                else
                {
                    result = outurl;
                }

            }



            // Replacement runs on every branch's result, so an outurl or PageName may carry these
            // same tokens and have them filled too.
            result = result.Replace("{$Year}", addtime.ToString("yyyy"));
            result = result.Replace("{$Month}", addtime.ToString("MM"));
            result = result.Replace("{$M0nth}", addtime.ToString("MM"));
            result = result.Replace("{$Day}", addtime.ToString("dd"));
            result = result.Replace("{$D0y}", addtime.ToString("dd"));
            result = result.Replace("{$ItemFileExtName}", entity.ItemFileExtName);
            result = result.Replace("{$PageName}", PageName);
            result = result.Replace("{$ChannelDir}", entity.EnglishDir);
            result = result.Replace("{$EnglishDir}", entity.EnglishDir);
            result = result.Replace("{$ContentID}", contentid.ToString());
            // The content id is replaced with whatever path form
            // CreateStaticPage.CommonHelper.SplitContentId2Path returns for it.
            result = result.Replace("{$ContentIDPath}", CreateStaticPage.CommonHelper.SplitContentId2Path(contentid));
            // IndexOf returns -1 when "/index" plus the extension is absent and 0 when it starts
            // the path; both cases trigger the rewrite. For example, "/Info/news/yyyy/MM/42.html"
            // is cut at its last "." and gets "/index.html" appended, giving
            // "/Info/news/yyyy/MM/42/index.html". The final Replace then collapses any doubled
            // slashes.
            if (isFirstPage == true && result.IndexOf("/index" + entity.ItemFileExtName) <= 0)
            {
                result = result.Substring(0, result.LastIndexOf(@"."));
                result = result + "/index" + entity.ItemFileExtName;
                result = result.Replace("//", "/");
            }

            return result;
        }

        /// <summary>
        /// 放入内容回收站
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteContent(HttpContext e)
        {
            int contentId = 0;
            string contentIds = "";
            // The permission check comes before any form value is read; what happens when it fails
            // is left to CheckPermission.
            CheckPermission("ContentDelete");
            contentId = Utils.GetFormInt("id");
            contentIds = Utils.GetFormString("ids");
            // A positive "id" takes precedence over "ids". The list is used only if
            // Utils.IsNumberList accepts it. With neither, nothing is changed but the success
            // response is still sent.
            if (contentId > 0)
            {
                // Moves the item to the recycle bin, which BatchRestoreContents can later undo.
                Data.Content.DeleteContent(contentId, Utils.GetAdminUserId());
            }
            else if (Utils.IsNumberList(contentIds))
            {
                Data.Content.DeleteContents(contentIds, Utils.GetAdminUserId());
            }
            ResponseSuccess("删除成功");
        }

        /// <summary>
        /// 彻底删除指定栏目下的内容
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteChannelContent(HttpContext e)
        {
            int channelId = 0;
            string channelIds = "";
            // Here "id" and "ids" are channel ids, and the content under those channels is removed
            // rather than single items.
            CheckPermission("ContentClear");
            channelId = Utils.GetFormInt("id");
            channelIds = Utils.GetFormString("ids");
            // As in DeleteContent, a positive single id wins over the list, and a request with
            // neither still reports success.
            if (channelId > 0)
            {
                Data.Content.DeleteChannelContent(channelId, Utils.GetAdminUserId());
            }
            else if (Utils.IsNumberList(channelIds))
            {
                Data.Content.DeleteChannelContents(channelIds, Utils.GetAdminUserId());
            }
            ResponseSuccess("删除成功");
        }

        /// <summary>
        /// 批量还原内容回收站中的内容
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BatchRestoreContents(HttpContext e)
        {
            int contentId = 0;
            string contentIds = "";
            // Restore takes its own permission, separate from ContentDelete.
            CheckPermission("ContentRestore");
            contentId = Utils.GetFormInt("id");
            contentIds = Utils.GetFormString("ids");
            // The single id is restored through RestoreContent and a list through
            // BatchRestoreContents. Both receive the acting admin's id.
            if (contentId > 0)
            {
                Data.Content.RestoreContent(contentId, Utils.GetAdminUserId());
            }
            else if (Utils.IsNumberList(contentIds))
            {
                Data.Content.BatchRestoreContents(contentIds, Utils.GetAdminUserId());
            }
            ResponseSuccess("还原成功");
        }

        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExamineContent(HttpContext e)
        {
            int contentId = 0;
            string contentIds = "";
            // Approval and the reverse action in NotExamineContent both require the same
            // "ContentExamine" permission.
            CheckPermission("ContentExamine");
            contentId = Utils.GetFormInt("id");
            contentIds = Utils.GetFormString("ids");
            if (contentId > 0)
            {
                Data.Content.ExamineContent(contentId, Utils.GetAdminUserId());
            }
            else if (Utils.IsNumberList(contentIds))
            {
                Data.Content.ExamineContents(contentIds, Utils.GetAdminUserId());
            }
            ResponseSuccess("审核成功");
        }

        /// <summary>
        /// 退回重审
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotExamineContent(HttpContext e)
        {
            int contentId = 0;
            string contentIds = "";
            // Shares the ContentExamine permission with approval, so any admin who can approve can
            // also send content back.
            CheckPermission("ContentExamine");
            contentId = Utils.GetFormInt("id");
            contentIds = Utils.GetFormString("ids");
            if (contentId > 0)
            {
                Data.Content.NotExamineContent(contentId, Utils.GetAdminUserId());
            }
            else if (Utils.IsNumberList(contentIds))
            {
                Data.Content.NotExamineContents(contentIds, Utils.GetAdminUserId());
            }
            ResponseSuccess("退回成功");
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="e">表示当前HTTP请求的HttpContext对象</param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteUsers(HttpContext e)
        {
            int userId = 0;
            string userIds = "";
            CheckPermission("UserDelete");
            userId = Utils.GetFormInt("id");
            userIds = Utils.GetFormString("ids");
            if (userId > 0)
            {
                // A single user id is deleted directly and written to the admin log with that id.
                Data.User.User_Delete(userId, Utils.GetAdminUserId());
                WriteAdminLog("删除用户[" + userId + "]");
            }
            else if (Utils.IsNumberList(userIds))
            {
                string[] idArray = Utils.SplitString(userIds, ",");
                // The list is re-queried with a filter that drops the current admin's own id and
                // any user outside the current site. The count of requested ids is passed for both
                // size arguments so the matching rows can come back together.
                IList<UserInfo> l_objUsers = Data.User.User_Search_IList(idArray.Length, idArray.Length, 1, " UserId in (" + userIds + ") and UserId<>" + Utils.GetAdminUserId() + " and SiteId=" + Utils.GetSiteId(), "UserId", "desc");
                string logText = "";
                string deleteIds = "";
                // Builds the comma list of ids actually found plus a log entry per user, joined
                // with a full-width comma. For example, with "ids" = "3,5,7" where 5 is the
                // current admin and the others are in this site, deleteIds holds 3 and 7 and the
                // log text has two entries.
                foreach (UserInfo o_user in l_objUsers)
                {
                    if (logText != "")
                    {
                        logText = logText + "，";
                        deleteIds = deleteIds + ",";
                    }
                    deleteIds = deleteIds + o_user.UserId;
                    logText = logText + "删除用户[" + o_user.UserId + "]";
                }
                // The log is written even when no user matched, in which case the text is empty.
                WriteAdminLog(logText);
                // User_DeleteList is called only when at least one requested user passed the
                // filter.
                if (deleteIds != "")
                {
                    Data.User.User_DeleteList(deleteIds, Utils.GetAdminUserId());
                }
            }
            ResponseSuccess("删除成功");
        }
        #endregion
    }
}
