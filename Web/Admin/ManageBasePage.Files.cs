/*
 * Keeps the content ids stored on file records in step with what a content item links to.
 * CheckFilesAddOrDel and CheckContentFilesAddOrDel compare an old and a new value and append the
 * file entries that disappeared or appeared to lists the caller supplies. Files_Add then takes
 * such a list and adds or removes one content id on the matching file records, ten entries at a
 * time. How it writes depends on the configured database type: one path loads the records and
 * edits each one, the other passes the id and the built condition to the data layer in a single
 * call. GetFilePathFirst picks the leading path out of a delimited string.
 */
using Config;
using Common;
using Entity;
using System;
using System.Collections.Generic;
using System.Collections;

namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void Files_Add(System.Collections.ArrayList filearray, string action, string cid)
        {
            // An empty list returns before any query is built or run.
            if (filearray.Count < 1)
            {
                return;
            }

            // Number of batches of up to ten entries is the count divided by ten, rounded up: 23
            // entries give 3 batches, 20 give 2.
            int total;
            if (filearray.Count % 10 > 0)
            {
                total = filearray.Count / 10 + 1;
            }
            else
            {
                total = filearray.Count / 10;
            }

            // Database type decides the strategy: this branch edits record objects one by one, the
            // else branch delegates the change to Files_AddCid or Files_DelCid.
            if (Config.BaseConfig.GetDbType == Web.UI.Language.Str(31990))
            {
                if (action == Web.UI.Language.Str(32006))
                {
                    for (int p = 0; p < total; p++)
                    {
                        string keywords = "";
                        // Batch p covers indices p*10 to p*10+9 and stops at the end of the list,
                        // so with 23 entries the third batch takes indices 20 to 22.
                        for (int i = 0; i < 10; i++)
                        {
                            if (p * 10 + i > filearray.Count - 1)
                            {
                                break;
                            }
                            // Separator goes between entries only, never before the first one.
                            if (i > 0)
                            {
                                keywords = keywords + Web.UI.Language.Str(32016);
                            }
                            keywords = keywords + Web.UI.Language.Str(32028) + filearray[p * 10 + i] + Web.UI.Language.Str(32054);
                        }

                        if (keywords != "")
                        {
                            keywords = Web.UI.Language.Str(32062) + keywords;
                            IList<FilesInfo> files = Data.Files.Files_Search_IList(10, 10, 1, keywords, Web.UI.Language.Str(32080), Web.UI.Language.Str(32088));
                            foreach (FilesInfo item in files)
                            {
                                // This is a substring search, so the id is appended only when
                                // CIDList does not already contain it, and repeated calls do not
                                // add it twice.
                                if (item.CIDList.IndexOf(cid) < 0)
                                {
                                    item.CIDList = item.CIDList + cid;
                                    Data.Files.Files_Update(item);
                                }
                            }
                        }
                    }
                }
                else if (action == Web.UI.Language.Str(32100))
                {
                    for (int p = 0; p < total; p++)
                    {
                        string keywords = "";
                        for (int i = 0; i < 10; i++)
                        {
                            if (p * 10 + i > filearray.Count - 1)
                            {
                                break;
                            }
                            if (i > 0)
                            {
                                keywords = keywords + Web.UI.Language.Str(32110);
                            }
                            keywords = keywords + Web.UI.Language.Str(32122) + filearray[p * 10 + i] + Web.UI.Language.Str(32148);
                        }

                        if (keywords != "")
                        {
                            keywords = Web.UI.Language.Str(32156) + keywords;
                            IList<FilesInfo> files = Data.Files.Files_Search_IList(10, 10, 1, keywords, Web.UI.Language.Str(32172), Web.UI.Language.Str(32180));
                            foreach (FilesInfo item in files)
                            {
                                // Replace removes every occurrence of the id as a substring, and
                                // each returned record is written back even if nothing changed.
                                item.CIDList = item.CIDList.Replace(cid, "");
                                Data.Files.Files_Update(item);
                            }
                        }
                    }
                }
            }
            else
            {
                // Id is rewritten with two string replacements on this path only, before it
                // reaches the data layer.
                cid = cid.Replace(Web.UI.Language.Str(32192), Web.UI.Language.Str(32198)).Replace(Web.UI.Language.Str(32206), Web.UI.Language.Str(32212));
                for (int p = 0; p < total; p++)
                {
                    string keywords = "";
                    for (int i = 0; i < 10; i++)
                    {
                        if (p * 10 + i > filearray.Count - 1)
                        {
                            break;
                        }
                        if (i > 0)
                        {
                            keywords = keywords + Web.UI.Language.Str(32220);
                        }
                        keywords = keywords + Web.UI.Language.Str(32232) + filearray[p * 10 + i] + Web.UI.Language.Str(32258);
                    }

                    // A failure in one batch is swallowed and the loop goes on to the next batch,
                    // so earlier batches stay applied.
                    try
                    {
                        if (keywords != "")
                        {
                            keywords = Web.UI.Language.Str(32266) + keywords;
                            // Action values other than these two build the condition but change
                            // nothing.
                            if (action == Web.UI.Language.Str(32282))
                            {
                                Data.Files.Files_AddCid(cid, keywords);
                            }
                            else if (action == Web.UI.Language.Str(32292))
                            {
                                Data.Files.Files_DelCid(cid, keywords);
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Splits both values on a separator and blanks each new entry that matches an old one, so
        /// only unmatched entries remain. Unmatched old entries go to the delete list and leftover
        /// non-empty new entries go to the add list. For example, old [a, b] and new [b, c] give
        /// delete [a] and add [c]. Both lists are appended to and never cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckFilesAddOrDel(string oldfileurl, string newfileurl, ref ArrayList files_add_list, ref ArrayList files_del_list)
        {
            string[] list, list2;
            int i;

            list = Utils.SplitString(oldfileurl, Web.UI.Language.Str(32302));
            list2 = Utils.SplitString(newfileurl, Web.UI.Language.Str(32308));

            foreach (string tmp in list)
            {
                if (string.IsNullOrEmpty(tmp))
                {
                    continue;
                }

                // Any index outside list2 counts as not found, so the entry is treated as deleted.
                i = Utils.GetInArrayIndex(tmp, list2);
                if (i >= 0 && i <= list2.Length - 1)
                {
                    // Blanking the matched slot stops a second identical old entry from matching
                    // it again, so the extra copy is reported as deleted.
                    list2[i] = "";
                }
                else
                {
                    files_del_list.Add(tmp);
                }
            }

            foreach (string addurl in list2)
            {
                if (string.IsNullOrEmpty(addurl))
                {
                    continue;
                }

                files_add_list.Add(addurl);
            }
        }
        /// <summary>
        /// Does the same comparison as CheckFilesAddOrDel, but both lists come from
        /// Utils.GetContentFiles applied to the old and new content bodies rather than from a
        /// split.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckContentFilesAddOrDel(string oldcontent, string newcontent, ref ArrayList files_add_list, ref ArrayList files_del_list)
        {
            string[] list, list2;
            int i;

            list = Utils.GetContentFiles(oldcontent);
            list2 = Utils.GetContentFiles(newcontent);

            foreach (string tmp in list)
            {
                if (string.IsNullOrEmpty(tmp))
                {
                    continue;
                }

                i = Utils.GetInArrayIndex(tmp, list2);
                if (i >= 0 && i <= list2.Length - 1)
                {
                    list2[i] = "";
                }
                else
                {
                    files_del_list.Add(tmp);
                }
            }

            foreach (string addurl in list2)
            {
                if (string.IsNullOrEmpty(addurl))
                {
                    continue;
                }

                files_add_list.Add(addurl);
            }
        }
        /// <summary>
        /// Splits the string into segments, then splits the first segment that yields any parts on
        /// a second separator and returns its first part. Returns an empty string when no segment
        /// yields parts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetFilePathFirst(string str)
        {
            string[] list = Utils.SplitString(str, Web.UI.Language.Str(32314));
            foreach (var s in list)
            {
                string[] parts = Utils.SplitString(s, Web.UI.Language.Str(32320));
                if (parts.Length > 0)
                {
                    return parts[0];
                }
            }
            return "";
        }
    }
}
