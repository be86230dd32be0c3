/*
 * Deletes one or more channels of the current site and language, along with their generated pages,
 * contents, empty folders and caches, and reports whether a background job is running.
 * DeleteChannel checks the admin's rights and then gathers every matching channel row together
 * with its folder. It deletes in this order: generated pages, contents, channel rows, then folders
 * and caches. DelChannelFolder removes a folder tree only when no files remain in it.
 * CheckWorkOnLine and IsWorkOnLine both read the shared WebSite.WebAction.WorkOnLine map, keyed by
 * web id and language id.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.SessionState;
using System.Data;
using System.IO;
using WebSite;
using Entity;
using System.Web;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        private void DeleteChannel(HttpContext context)
        {
            if (!HasPower(StringResource.Get(285348)))
            {
                WriteEnd(StringResource.Get(285372));
            }

            // A positive single channel id in the query replaces the id list, so one request
            // handles either one channel or a list.
            int channelId = GetQueryInt(StringResource.Get(285390), 0);
            string ids = GetQueryString(StringResource.Get(285398));
            if (channelId > 0)
            {
                ids = channelId.ToString();
            }

            // The id list is checked as numeric before it is spliced into the record filters
            // below.
            if (!IsNumericList(ids))
            {
                WriteEnd(StringResource.Get(285422));
            }

            string allowed = "";
            // The channel-level restriction applies only when the admin's web power string
            // contains a marker for this web id; otherwise any valid id list passes straight on to
            // deletion.
            if (GetAdminWebPower().IndexOf(string.Concat(StringResource.Get(285430), GetWebId(), StringResource.Get(285442))) > -1)
            {
                if (!string.IsNullOrEmpty(GetAdminChannelPower()))
                {
                    string[] powers = SplitString(GetAdminChannelPower(), StringResource.Get(285448));
                    foreach (string power in powers)
                    {
                        // Only power entries that contain a specific marker grant a channel. The
                        // third split field holds that channel id, and all of its child channel
                        // ids are added too, so granting a parent also allows deleting its
                        // descendants.
                        if (power.IndexOf(StringResource.Get(285454)) > -1)
                        {
                            string[] parts = SplitString(power, StringResource.Get(285466));
                            if (parts.Length > 2)
                            {
                                allowed = allowed + parts[2] + StringResource.Get(285472);
                                string children = GetChildChannelIds(ToInt(parts[2]));
                                if (children != "")
                                {
                                    allowed = allowed + children + StringResource.Get(285478);
                                }
                            }
                        }
                    }

                    if (allowed != "")
                    {
                        // Drops the final character, so the list does not end in the separator
                        // appended after the last id.
                        allowed = allowed.Substring(0, allowed.Length - 1);
                    }
                }

                if (allowed == "")
                {
                    // A restricted admin with no granted channels is refused outright.
                    WriteEnd(StringResource.Get(285484));
                }
                else
                {
                    foreach (string id in SplitString(ids, StringResource.Get(285502)))
                    {
                        // Every requested id must appear in the allowed list, so one unpermitted
                        // id refuses the whole request.
                        if (!InIdList(id, allowed))
                        {
                            WriteEnd(StringResource.Get(285508));
                        }
                    }
                }
            }

            VisitWebInfo webInfo = GetVisitWebInfo(GetWebId());
            LanguageInfo language = GetLanguageInfo();
            string webFolder = string.IsNullOrEmpty(webInfo.WebFolder) ? "" : StringResource.Get(285528) + webInfo.WebFolder;
            // basePath is the optional web folder, then a resource segment, then the optional
            // language path, and channel folders are resolved under it.
            string basePath = webFolder + StringResource.Get(285534) + (string.IsNullOrEmpty(language.LanguagePath) ? "" : language.LanguagePath + StringResource.Get(285540));

            Dictionary<string, string> folders = new Dictionary<string, string>();
            ArrayList channelIds = new ArrayList();
            foreach (string item in SplitString(ids, StringResource.Get(285546)))
            {
                channelId = ToInt(item);
                // The same filter is used to count rows and then to list them, and the count is
                // passed into the listing. The filter matches the channel itself ("or ID=") as
                // well as the rows tied to it.
                int count = GetRecordCount(string.Concat(StringResource.Get(285552), channelId, StringResource.Get(285620), " or ID=", channelId));
                using (DataTable table = GetChannelList(count, count, 1, string.Concat(StringResource.Get(285632), channelId, StringResource.Get(285700), " or ID=", channelId), StringResource.Get(285712), StringResource.Get(285720)))
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Rows from another language or web group are skipped, so only the current
                        // site's channels are deleted.
                        if (row[StringResource.Get(285732)].ToString() != language.ID.ToString())
                        {
                            continue;
                        }
                        if (row[StringResource.Get(285758)].ToString() != language.WebGroup_ID.ToString())
                        {
                            continue;
                        }

                        channelIds.Add(Convert.ToInt32(row[StringResource.Get(285784)]));

                        // A row with an empty folder, a folder equal to the default folder
                        // (case-insensitive) or an already recorded key gets no folder entry, yet
                        // its id is still kept for deletion. The ContainsKey check also stops Add
                        // from throwing when overlapping id lists return the same row twice.
                        if (string.IsNullOrEmpty(row[StringResource.Get(285792)].ToString()))
                        {
                            continue;
                        }
                        if (row[StringResource.Get(285810)].ToString().ToLower() == GetDefaultFolder().ToLower())
                        {
                            continue;
                        }
                        if (folders.ContainsKey(row[StringResource.Get(285838)].ToString()))
                        {
                            continue;
                        }

                        folders.Add(row[StringResource.Get(285846)].ToString(), row[StringResource.Get(285854)].ToString());
                    }
                }
            }

            string idList = JoinArray(channelIds.ToArray(), StringResource.Get(285872));
            // Generated pages for channels and contents are removed across the full date range
            // before the content and channel records are deleted.
            DeleteChannelPages(idList, 0, DateTime.MinValue, DateTime.MaxValue, GetLanguageInfo(), webInfo, false);
            DeleteContentPages(idList, 0, DateTime.MinValue, DateTime.MaxValue, GetLanguageInfo(), webInfo, false);
            DeleteChannelContents(idList, GetLanguageId(), GetWebId());
            DeleteChannels(idList, GetLanguageId(), GetWebId());

            for (int i = 0; i < channelIds.Count; i++)
            {
                string key = channelIds[i].ToString();
                if (folders.ContainsKey(key))
                {
                    string folder = basePath + (string.IsNullOrEmpty(folders[key]) ? "" : folders[key] + StringResource.Get(285878));
                    // A channel folder is removed only when it holds no files, so folders with
                    // leftover files stay on disk.
                    if (GetFileList(MapPath(folder)).Length < 1)
                    {
                        DelChannelFolder(MapPath(folder));
                    }
                }

                // Caches are cleared per id, including ids that got no folder entry.
                RemoveChannelCache(ToInt(key));
                RemoveContentCache(ToInt(key));
            }

            WriteEnd(StringResource.Get(285884));
        }

        /// <summary>
        /// Removes a folder tree bottom-up and returns true only if this directory itself was
        /// deleted. Any subfolder that cannot be removed, any remaining file, or an exception from
        /// Directory.Delete makes it return false and leaves this folder in place.
        /// </summary>
        protected bool DelChannelFolder(string folderpath)
        {
            string[] subFolders = SplitString(GetFolderList(folderpath).ToString(), StringResource.Get(285892));
            if (subFolders.Length > 0)
            {
                for (int i = 0; i < subFolders.Length; i++)
                {
                    // Recursion stops at the first subfolder that fails, so the remaining siblings
                    // are not attempted.
                    if (!DelChannelFolder(folderpath + subFolders[i] + StringResource.Get(285898)))
                    {
                        return false;
                    }
                }

                // Files are checked after the subfolders are gone, because Directory.Delete
                // without recursion only removes an empty directory.
                if (GetFileList(folderpath).Length >= 1)
                {
                    return false;
                }
            }
            else if (SplitString(GetFileList(folderpath).ToString(), StringResource.Get(285904)).Length >= 1)
            {
                return false;
            }

            try
            {
                Directory.Delete(folderpath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void CheckWorkOnLine(HttpContext context)
        {
            // The key combines the web id and language id, so a job for one site language does not
            // report on another.
            if (WebSite.WebAction.WorkOnLine.ContainsKey(string.Concat(StringResource.Get(285910), GetWebId(), StringResource.Get(285924), GetLanguageId())))
            {
                WorkInfo WK = WebSite.WebAction.WorkOnLine[string.Concat(StringResource.Get(285930), GetWebId(), StringResource.Get(285944), GetLanguageId())];
                if (WK != null)
                {
                    // A live entry produces a message holding its start time and current title;
                    // then a second resource message is written.
                    WriteEnd(string.Concat(StringResource.Get(285950), WK.StartTime.ToString(), StringResource.Get(285964), WK.NowTitle, StringResource.Get(286000)));
                }
            }

            WriteEnd(StringResource.Get(286008));
        }

        private void IsWorkOnLine(HttpContext context)
        {
            // Same lookup and output shape as CheckWorkOnLine, using different resource strings
            // for the messages.
            if (WebSite.WebAction.WorkOnLine.ContainsKey(string.Concat(StringResource.Get(286016), GetWebId(), StringResource.Get(286030), GetLanguageId())))
            {
                WorkInfo WK = WebSite.WebAction.WorkOnLine[string.Concat(StringResource.Get(286036), GetWebId(), StringResource.Get(286050), GetLanguageId())];
                if (WK != null)
                {
                    WriteEnd(string.Concat(StringResource.Get(286056), WK.StartTime.ToString(), StringResource.Get(286066), WK.NowTitle, StringResource.Get(286098)));
                }
            }

            WriteEnd(StringResource.Get(286106));
        }
    }
}
