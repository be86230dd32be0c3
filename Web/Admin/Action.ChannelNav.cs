/*
 * Handles two admin channel operations: placing a channel at a chosen position among its siblings,
 * and deleting a channel together with its descendants. AddNav renumbers the Sort values of the
 * sibling channels around the inserted one and may regenerate static content pages afterwards.
 * DeleteChannel checks the admin's channel permissions and collects the matching channels for the
 * current language and site. It then removes their static HTML, content rows, channel rows, empty
 * channel folders and cached data, in that order.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Web;
using System.Web.SessionState;
using Common;
using Data;
using Entity;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        
        /// <summary>
        /// Puts model at zero-based position n among the channels sharing its PCID and rewrites
        /// Sort for all of them. When model and parentModel both produce HTML, it then regenerates
        /// pages for the affected channels.
        /// </summary>
        void AddNav(ChannelInfo model, ChannelInfo parentModel, int n)
        {
            if (!AdminPower.Check("ChannelSort"))
            {
                WriteMessage("Error|No permission");
            }

            int count = Data.Channel.Channel_Count("SortCode='" + model.SortCode + "'");
            if (count <= 0)
            {
                count = 1;
            }

            int PCID = model.PCID;
            // Counts the siblings, excluding model itself; this count replaces the value computed
            // just above.
            count = Data.Channel.Channel_Count("PCID=" + PCID + " and ID<>" + model.ID);

            // The siblings come back ordered by Sort and then ID, so ties in Sort still give a
            // stable order for renumbering.
            IList<ChannelInfo> newModelList = Data.Channel.Channel_Search_IList(count, count, (int)CommonEnum.Status.Normal, "PCID=" + PCID + " and ID<>" + model.ID, "Sort ASC, ID", "Page");

            int i = 0;
            // Siblings before n keep positions 1..n, model takes n+1 and later siblings shift up
            // by one. Example with three siblings and n=1: sibling0 gets 1, model gets 2, sibling1
            // gets 3, sibling2 gets 4.
            for (i = 0; i < newModelList.Count; i++)
            {
                ChannelInfo info = newModelList[i];
                if (i < n)
                {
                    info.Sort = i + 1;
                    Data.Channel.Channel_Update(info);
                }
                else if (i == n)
                {
                    model.Sort = n + 1;
                    Data.Channel.Channel_Update(model);
                    info.Sort = i + 2;
                    Data.Channel.Channel_Update(info);
                }
                else
                {
                    info.Sort = i + 2;
                    Data.Channel.Channel_Update(info);
                }
                // Runs after each sibling's Sort is saved, so it sees the updated value.
                Data.Channel.Channel_NavOtherList(info);
                newModelList[i] = info;
            }

            // When n equals the sibling count, the loop never reached position n, so model is
            // placed last. With three siblings it gets Sort 4.
            if (n == newModelList.Count)
            {
                model.Sort = newModelList.Count + 1;
                Data.Channel.Channel_Update(model);
                Data.Channel.Channel_NavOtherList(model);
            }
            // Adds model to the list so the page regeneration below covers it as well.
            newModelList.Add(model);

            if (!model.IsHtml || !parentModel.IsHtml)
            {
                return;
            }

            foreach (ChannelInfo info in newModelList)
            {
                // Fetches at most one content row per channel, the newest by ID, limited to the
                // default-language file name and the current language and site. That single page
                // is then rebuilt.
                using (DataTable dt = Data.Content.Content_Search_DataTable(1, 1,
                    (int)CommonEnum.Status.Normal,
                    "Channel_ID=" + info.ID + " and Lang='" + WebSite.DefaultLanguage.FileName + "' and LanguageID=" + WebSite.CurrentLanguageID + " and WebID=" + WebSite.CurrentWebID, "ID", "DESC"))
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        int ID = LibData.ConvertInt(row["ID"]);
                        HtmlCreate.CreateContent(ID, info.ContentType, WebSite.CurrentWebID);
                    }
                }
            }
        }


        /// <summary>
        /// Deletes the channel named by the ID request value and every channel whose SortCode
        /// contains that ID. Each step reports through WriteMessage.
        /// </summary>
        void DeleteChannel(HttpContext context)
        {
            if (!AdminPower.Check("ChannelDelete"))
            {
                WriteMessage("Error|No permission");
            }

            int n = Helpers.GetRequestInt("ID", 0);
            AdminLog.Write("ChannelDelete");
            if (n <= 0)
            {
                WriteMessage("Error|Invalid channel");
            }

            ChannelInfo model = (ChannelInfo)Data.Channel.Channel_Select(n);
            if (model == null)
            {
                WriteMessage("Error|Channel does not exist");
            }
            if (model.LanguageID != WebSite.CurrentLanguageID || model.WebID != WebSite.CurrentWebID)
            {
                WriteMessage("Error|Channel does not belong to this site");
            }

            string power = "";
            // The channel-level check applies only when the admin's WebPower lists the current
            // site ID between commas.
            if (AdminUser.WebPower.IndexOf("," + WebSite.CurrentWebID + ",") > -1)
            {
                if (!string.IsNullOrEmpty(AdminUser.ChannelPower))
                {
                    // ChannelPower holds "|"-separated entries, and each entry is comma-separated
                    // with the channel ID in the third field. Entries without a comma or with
                    // fewer than three fields are skipped. Example: "a,b,5|c,d,8" collects channel
                    // 5 plus its child IDs, then 8 plus its child IDs.
                    string[] powerArr = Helpers.GetStrAry(AdminUser.ChannelPower, "|");
                    foreach (string item in powerArr)
                    {
                        if (item.IndexOf(",") <= -1)
                        {
                            continue;
                        }

                        string[] itemArr = Helpers.GetStrAry(item, ",");
                        if (itemArr.Length <= 2)
                        {
                            continue;
                        }

                        power = power + itemArr[2] + ",";
                        string childIDs = Data.Channel.Channel_ChildIDs(Helpers.ParseInt(itemArr[2]));
                        if (childIDs == "")
                        {
                            continue;
                        }
                        power = power + childIDs + ",";
                    }

                    if (power != "")
                    {
                        // Removes the trailing comma left by the loop.
                        power = power.Substring(0, power.Length - 1);
                    }
                }

                if (power == "")
                {
                    WriteMessage("Error|No permission for this channel");
                }
                else if (!Helpers.IsInArray(n.ToString(), power))
                {
                    WriteMessage("Error|No permission for this channel");
                }
            }

            VisitWebInfo webModel = (VisitWebInfo)Data.VisitWeb.VisitWeb_Select(WebSite.CurrentWebID);
            LanguageInfo langContent = (LanguageInfo)WebSite.CurrentLanguage;

            string rootPath = string.IsNullOrEmpty(webModel.Folder) ? "" : "/" + webModel.Folder;
            // Builds the base path for channel folders from the site folder and the language file
            // name. Example: site folder "site1" and language "en" give "/site1/en/", and empty
            // values for both give "/".
            string channelPath = rootPath + "/" + (string.IsNullOrEmpty(langContent.FileName) ? "" : langContent.FileName + "/");

            Dictionary<string, string> folderList = new Dictionary<string, string>();
            ArrayList idList = new ArrayList();

            // Matching ",n," inside SortCode selects every channel whose SortCode lists n, and the
            // count sets the page size for the search.
            int count = Data.Channel.Channel_Count("SortCode LIKE '%," + n + ",%'");
            using (DataTable dt = Data.Channel.Channel_Search_DataTable(count, count, (int)CommonEnum.Status.Normal, "SortCode LIKE '%," + n + ",%'", "ID", "*"))
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["LanguageID"].ToString() != WebSite.CurrentLanguageID.ToString())
                    {
                        continue;
                    }
                    if (row["WebID"].ToString() != WebSite.CurrentWebID.ToString())
                    {
                        continue;
                    }

                    // Every channel for the current language and site is queued for deletion,
                    // whether or not it has a folder.
                    idList.Add(LibData.ConvertInt(row["ID"]));

                    if (string.IsNullOrEmpty(row["Folder"].ToString()))
                    {
                        continue;
                    }
                    // Folders whose lowercased name equals the default language's file name are
                    // not recorded, so their directories are not removed below.
                    if (row["Folder"].ToString().ToLower() != WebSite.DefaultLanguage.FileName)
                    {
                        folderList.Add(row["ID"].ToString(), row["Folder"].ToString());
                    }
                }
            }

            string idArr = Helpers.ArrayToString(idList.ToArray(), ",");
            // Static pages are removed while the content and channel rows still exist, and the
            // rows are deleted afterwards.
            HtmlCreate.DeleteContentHtml(idArr, 0, DateTime.MinValue, DateTime.MaxValue, WebSite.CurrentLanguage, webModel, false);
            HtmlCreate.DeleteChannelHtml(idArr, 0, DateTime.MinValue, DateTime.MaxValue, WebSite.CurrentLanguage, webModel, false);
            Data.Content.Content_DeleteByChannel(idArr, WebSite.CurrentLanguageID, WebSite.CurrentWebID);
            Data.Channel.Channel_Delete(idArr, WebSite.CurrentLanguageID, WebSite.CurrentWebID);

            for (int i = 0; i < idList.Count; i++)
            {
                string key = idList[i].ToString();
                if (folderList.ContainsKey(key))
                {
                    string path = channelPath + (string.IsNullOrEmpty(folderList[key]) ? "" : folderList[key] + "/");
                    // A folder is removed only if it exists and holds no files directly inside it.
                    if (Directory.Exists(Helpers.MapPath(path)) && Directory.GetFiles(Helpers.MapPath(path)).Count() < 1)
                    {
                        DelChannelFolder(Helpers.MapPath(path));
                    }
                }

                // Cache and navigation cleanup runs for every deleted ID, including channels
                // without a recorded folder.
                Data.Channel.Channel_DeleteCache(Helpers.ParseInt(idList[i].ToString()));
                Data.Channel.Channel_NavOtherDelete(Helpers.ParseInt(idList[i].ToString()));
            }

            WriteMessage("Success|Channel deleted");
        }
    }
}
