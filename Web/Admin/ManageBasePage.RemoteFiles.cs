/*
 * Three helpers for admin pages that post-process submitted HTML or path strings. GetFilePathList
 * reduces a ">"-separated list of comma-separated records to a "|"-joined list of their first
 * fields. RemotImg downloads qualifying remote images into dated folders under the upload store
 * domain, records each in the files table and rewrites the HTML to the local paths.
 * FilterDownFiles looks up relative link targets in the files table and points matched links at
 * the download page by record id.
 */
using System;
using System.Web;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Data.SqlClient;
using Config;
using Common;
using Data;
using WebSite;

namespace Web.Admin
{
    public partial class ManageBasePage : RewritePage
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ///获取图片地址列表
        protected string GetFilePathList(string str)
        {
            // Builds the result by splitting on ">" into records and keeping the first comma field
            // of each, so "a.jpg,x>b.png,y" gives "a.jpg|b.png"; a record made only of commas adds
            // nothing, and null input yields an empty string.
            ArrayList arr = new ArrayList();
            string[] list1 = (str ?? "").Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string t1 in list1)
            {
                string[] temp1 = t1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (temp1.Length > 0)
                {
                    arr.Add(temp1[0]);
                }
            }
            return string.Join("|", (string[])arr.ToArray(typeof(string)));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        //远程图片本地化
        protected string RemotImg(string str)
        {
            string[] imglist = Common.Method.GetStringImgList(str);
            // With no images found the input is returned unchanged, and no config read or folder
            // creation happens.
            if (imglist.Length < 1)
            {
                return str;
            }
            Config.UploadConfigInfo uploadconfig = Data.ClassSpace.Upload_Config_GetModel();
            string demain = uploadconfig.StoreDomain;
            // Files land in a year folder with a month-day subfolder under the store domain, so
            // one folder collects a single day's downloads.
            string savepath = demain + DateTime.Now.ToString("yyyy") + "/" + DateTime.Now.ToString("MMdd") + "/";
            WebClient c = new WebClient();
            foreach (string s1 in imglist)
            {
                try
                {
                    string fileurl = s1;
                    if (fileurl.Substring(0, 7) != "http://")
                    {
                        continue;
                    }
                    string[] furl = (fileurl.Split(new char[] { '.' }));
                    string suffix = Tools.StrToHtml(furl[furl.Length - 1]);
                    // The extension after the last dot must be one of the "|"-separated entries in
                    // FileAll; wrapping both sides in bars makes "jpg" match "gif|jpg" without
                    // matching "jpgx".
                    if (("|" + uploadconfig.FileAll + "|").IndexOf("|" + suffix + "|") < 0)
                    {
                        continue;
                    }
                    HttpWebResponse myResp = (HttpWebResponse)Tools.GetHttpWebResponse(fileurl);
                    if (myResp.ContentType.IndexOf("image/") == -1)
                    {
                        continue;
                    }
                    // FileSize is in megabytes, so a value of 2 allows up to 2097152 bytes.
                    if (myResp.ContentLength > uploadconfig.FileSize * 1024 * 1024)
                    {
                        continue;
                    }
                    if (myResp.StatusCode != HttpStatusCode.OK)
                    {
                        continue;
                    }
                    //防止图片盗链
                    if (myResp.ResponseUri.Authority.IndexOf(new Uri(fileurl).Authority) == -1)
                    {
                        continue;
                    }
                    myResp.Close();
                    System.IO.Directory.CreateDirectory(Server.MapPath(savepath));
                    // The local name is the date plus six random characters with the original
                    // extension.
                    string newfilepath = savepath + DateTime.Now.ToString("yyyyMMdd") + Tools.GetRandom(6) + "." + suffix;
                    c.DownloadFile(fileurl, Server.MapPath(newfilepath));

                    //写入附件数据库
                    Entity.FilesInfo setstock = new Entity.FilesInfo();
                    setstock.Addtime = DateTime.Now;
                    setstock.FileName = Tools.GetStrValue(suffix, "") + "/";
                    setstock.FilePath = newfilepath;
                    setstock.FileLen = Tools.GetFileLenght(Server.MapPath(newfilepath));
                    string[] newpath = (fileurl.Split(new char[] { '/' }));
                    setstock.OldName = Tools.StrToHtml(newpath[newpath.Length - 1]);
                    setstock.KeepDay = 0;
                    setstock.CIDList = "";
                    setstock.Store = Config.DataContent.GetStoreTypes(Config.DataContent.StoreType.远程图片下载入库);
                    // Files_Add's return value is stored in Alt.
                    setstock.Alt = Files.Files_Add(setstock);
                    /* 图片本地化 */
                    str = str.Replace(s1, newfilepath);
                }
                catch { continue; }
                finally
                {
                    c.Dispose();
                }
            }
            return str;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// 过滤附件链接
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string FilterDownFiles(string str)
        {
            // Group 1 is the named hrefUrl group, the attribute value without quotes; the
            // lookahead also requires a closing anchor after the link text.
            Regex reg = new Regex(@"(?is)(?<=<a\b[^^>]*\bhrefS*=\s*[""']?)(?<hrefUrl>[^""'\s>]+)(?=[""']?[^>]*>\s*(?<linkTitle>.+?)\s*</a>)", RegexOptions.IgnoreCase);
            Match first = reg.Match(str);
            Match m = first;
            Dictionary<string, int> arr = new Dictionary<string, int>();
            while (m.Success)
            {
                if (m.Groups[1].Success)
                {
                    string href = Tools.StrToHtml(m.Groups[1].ToString());
                    if (!string.IsNullOrEmpty(href) && href.IndexOf("http://") != 0 && !arr.ContainsKey(href))
                    {
                        arr.Add(href, 0);
                    }
                }
                m = m.NextMatch();
            }
            if (arr.Count <= 0)
            {
                return str;
            }
            string outreplaces = "";
            string field = "";
            switch (Config.DataContent.DataBaseType)
            {
                case "access":
                    field = "[FilePath]";
                    break;
                case "sqlserver":
                    field = "[FilePath]";
                    break;
                case "mysql":
                    field = "`FilePath`";
                    break;
            }
            foreach (KeyValuePair<string, int> pair in arr)
            {
                // Each href becomes an equality test with single quotes doubled, joined by "or";
                // for hrefs a and b the loop gives " [FilePath]='a' or [FilePath]='b' or", and the
                // next step cuts the trailing "or".
                outreplaces = outreplaces + " " + field + "='" + pair.Key.Replace("'", "''") + "' or";
            }
            outreplaces = outreplaces.Remove(outreplaces.Length - 2, 2);
            // Page size and record count both equal the number of distinct hrefs, so one page can
            // hold a row per href.
            IList<Entity.FilesInfo> list = Data.Files.Files_Search_IList(arr.Count, arr.Count, 1, outreplaces, "Alt", "desc");
            foreach (Entity.FilesInfo emodel in list)
            {
                // Hrefs whose path matches a record get that record's id; the rest stay at 0.
                arr[Tools.StrToHtml(emodel.FilePath)] = emodel.ID;
            }
            // The second pass reuses the first match, so it walks the same anchors again.
            m = first;
            while (m.Success)
            {
                if (m.Groups[1].Success)
                {
                    string href = Tools.StrToHtml(m.Groups[1].ToString());
                    // Only hrefs with a found record are rewritten; unknown paths keep their
                    // original link.
                    if (arr.ContainsKey(href) && arr[href] > 0)
                    {
                        string replacestr = Tools.StrToHtml(m.Groups[0].ToString());
                        // Within the matched anchor text the href is swapped for the download page
                        // with the record id, and that rewritten text then replaces the anchor
                        // throughout the HTML.
                        replacestr = replacestr.Replace(href, "/download.aspx?id=" + arr[href]);
                        str = str.Replace(m.Groups[0].ToString(), replacestr);
                    }
                }
                m = m.NextMatch();
            }
            return str;
        }
    }
}
