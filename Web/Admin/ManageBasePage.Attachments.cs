/*
 * Converts attachment references in HTML between stored file names and /DownFiles/Item/ download
 * links, one direction per method, each using a single lookup in the Files table. RevertDownFiles
 * scans anchor hrefs for the download prefix, collects the numeric IDs, fetches those rows in one
 * search and rewrites each matching href to the stored file name. Filter_Attachment works on
 * quote-delimited segments instead, reads a leading file name from each, fetches rows by name and
 * rewrites matched segments into download links. ToSqlLiteral escapes each name placed into that
 * name-based search condition.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common;
using Config;
using Data;
using Entity;
using WebSite;

namespace Web.Admin
{
    public partial class ManageBasePage : RewritePage
    {
        protected string RevertDownFiles(string str)
        {
            // Group 1 is the href value, which may open with either quote but ends at the first
            // double quote; group 2 is the link text.
            Regex regex = new Regex(@"<a[^>]*?href=[""'](.*?)""[^>]*>(.*?)</a>", RegexOptions.IgnoreCase);
            Match match = regex.Match(str);
            Match mc = match;
            // Keys are distinct positive file IDs; values stay empty until the lookup fills in
            // names, so an ID the search doesn't return leaves its link unchanged.
            Dictionary<int, string> urlList = new Dictionary<int, string>();
            while (mc.Success)
            {
                if (mc.Groups[1].Success)
                {
                    string url = mc.Groups[1].ToString().Trim();
                    if (!string.IsNullOrEmpty(url) && url.IndexOf("/DownFiles/Item/") == 0)
                    {
                        // For example "/DownFiles/Item/12" gives 12; a result of zero or less is
                        // ignored.
                        int tableID = Utils.StrToInt(url.Replace("/DownFiles/Item/", ""));
                        if (tableID > 0 && !urlList.ContainsKey(tableID))
                        {
                            urlList.Add(tableID, "");
                        }
                    }
                }
                mc = mc.NextMatch();
            }
            if (urlList.Count <= 0)
            {
                return str;
            }

            string filesid = string.Empty;
            foreach (KeyValuePair<int, string> kvp in urlList)
            {
                filesid = filesid + kvp.Key + ", ";
            }
            // Drops the trailing ", " so IDs 3 and 12 give "3, 12".
            filesid = filesid.Remove(filesid.Length - 2, 2);

            IList<FilesInfo> filesInfoList = Files.Files_Search_IList(urlList.Count, urlList.Count, 1, filesid, "ID", "asc");
            if (filesInfoList != null)
            {
                foreach (FilesInfo filesInfo in filesInfoList)
                {
                    urlList[filesInfo.ID] = filesInfo.FileName;
                }
            }

            // Restarts from the first match so the same anchors are revisited for replacement.
            mc = match;
            while (mc.Success)
            {
                if (mc.Groups[1].Success)
                {
                    string url = mc.Groups[1].ToString().Trim();
                    int tableID = Utils.StrToInt(url.Replace("/DownFiles/Item/", ""));
                    if (tableID > 0 && urlList.ContainsKey(tableID) && urlList[tableID] != "")
                    {
                        string aURL = mc.Groups[0].ToString();
                        // Only the href inside the matched anchor is swapped, then every identical
                        // anchor in the string is replaced, so repeated links change together;
                        // e.g. href "/DownFiles/Item/12" becomes href "report.pdf" when row 12 has
                        // that name.
                        aURL = aURL.Replace(url, urlList[tableID]);
                        str = str.Replace(mc.Groups[0].ToString(), aURL);
                    }
                }
                mc = mc.NextMatch();
            }

            return str;
        }

        protected string Filter_Attachment(string str)
        {
            // All segments are kept and later rejoined with the same quote character, so text
            // outside recognised file names comes back unchanged.
            string[] urlArray = str.Split(new char[] { '\"' });
            if (urlArray.Length < 1)
            {
                return str;
            }
            // Keyed by segment position: holds the text placed after the ID in the link, which is
            // the part after the first slash, or the whole segment when it has no slash.
            Dictionary<int, string> fileNames = new Dictionary<int, string>();
            // Maps each distinct leading file name to its ID; 0 means not found yet.
            Dictionary<string, int> urlIDs = new Dictionary<string, int>();
            int index = 0;
            foreach (string url in urlArray)
            {
                string[] urlStringArray = url.Split(new char[] { '/' });
                if (urlStringArray.Length > 0)
                {
                    if (!string.IsNullOrEmpty(urlStringArray[0]) && !urlIDs.ContainsKey(urlStringArray[0]))
                    {
                        urlIDs.Add(urlStringArray[0], 0);
                    }
                    if (urlStringArray.Length > 1)
                    {
                        // For example segment "a.doc/Report" stores "Report" here and "a.doc" as
                        // the lookup key.
                        fileNames.Add(index, urlStringArray[1]);
                    }
                    else
                    {
                        fileNames.Add(index, urlStringArray[0]);
                    }
                }
                index++;
            }
            if (urlIDs.Count <= 0)
            {
                return str;
            }

            string filesID = string.Empty;
            string fieldName = "";
            // The column name is quoted in each database's own style.
            switch (BaseConfig.GetDbType)
            {
                case "Access":
                    fieldName = "FileName";
                    break;
                case "SqlServer":
                    fieldName = "[FileName]";
                    break;
                case "MySql":
                    fieldName = "`FileName`";
                    break;
            }
            foreach (KeyValuePair<string, int> kvp in urlIDs)
            {
                // Each name becomes one equality test joined by or, e.g. " [FileName]='a.doc' or
                // [FileName]='b.txt' " once the trailing or is removed.
                filesID = filesID + " " + fieldName + "='" + ToSqlLiteral(kvp.Key) + "' or";
            }
            filesID = filesID.Remove(filesID.Length - 2, 2);

            IList<FilesInfo> filesInfoList = Files.Files_Search_IList(urlIDs.Count, urlIDs.Count, 1, filesID, "ID", "asc");
            if (filesInfoList != null)
            {
                foreach (FilesInfo filesInfo in filesInfoList)
                {
                    // Rows are matched back by their stored name; names with no row keep ID 0 and
                    // their segments pass through unchanged.
                    urlIDs[filesInfo.FileName] = filesInfo.ID;
                }
            }

            ArrayList fileids = new ArrayList();
            index = 0;
            foreach (string url in urlArray)
            {
                string[] urlStringArray = url.Split(new char[] { '/' });
                if (urlStringArray.Length > 0)
                {
                    // index stays aligned with fileNames because both loops advance it once per
                    // segment.
                    if (urlIDs.ContainsKey(urlStringArray[0]) && urlIDs[urlStringArray[0]] > 0)
                    {
                        // "a.doc/Report" with ID 7 becomes "/DownFiles/Item/7/Report"; a bare
                        // "a.doc" becomes "/DownFiles/Item/7/a.doc".
                        fileids.Add("/DownFiles/Item/" + urlIDs[urlStringArray[0]] + "/" + fileNames[index]);
                    }
                    else
                    {
                        fileids.Add(url);
                    }
                }
                index++;
            }
            str = string.Join("\"", fileids.ToArray());
            return str;
        }

        private static string ToSqlLiteral(string value)
        {
            // MySQL treats backslash as an escape inside string literals, so backslashes are
            // doubled there; every database type then gets single quotes doubled, e.g. O'Neil
            // becomes O''Neil.
            if (BaseConfig.GetDbType == "MySql")
            {
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }
    }
}
