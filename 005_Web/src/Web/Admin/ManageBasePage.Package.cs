using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// 功能包页面（广告、链接、表单、邮件、计划任务）用到的基类成员
    /// </summary>
    public partial class ManageBasePage
    {
        /// <summary>
        /// 修改模式的按钮文字
        /// </summary>
        protected string BtnNameModify = "修改";

        /// <summary>
        /// 远程图片本地化：把内容中 http(s) 图片下载到上传目录（/UploadFiles/年/月日/），记入文件表并替换地址
        /// </summary>
        protected string RemotImg(string str)
        {
            string savepath = "/UploadFiles/" + DateTime.Now.ToString("yyyy") + "/" + DateTime.Now.ToString("MMdd") + "/";
            foreach (Match m in Regex.Matches(str ?? "", @"<img\b[^>]*?\bsrc\s*=\s*[""']?(https?://[^""'\s>]+)", RegexOptions.IgnoreCase))
            {
                string url = m.Groups[1].Value;
                string ext = Path.GetExtension(new Uri(url).AbsolutePath).TrimStart('.').ToLower();
                if (Array.IndexOf(new string[] { "jpg", "jpeg", "gif", "png", "bmp" }, ext) < 0)
                {
                    continue;
                }
                try
                {
                    string file = savepath + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999) + "." + ext;
                    Directory.CreateDirectory(Server.MapPath(savepath));
                    using (WebClient c = new WebClient())
                    {
                        c.DownloadFile(url, Server.MapPath(file));
                    }
                    FilesInfo info = new FilesInfo();
                    info.FileName = Path.GetFileName(file);
                    info.FilePath = file;
                    info.FileExt = ext;
                    info.FileSize = new FileInfo(Server.MapPath(file)).Length;
                    info.OldName = Path.GetFileName(new Uri(url).AbsolutePath);
                    info.IsImg = true;
                    info.WebGroup_Id = Get_WebGroupId();
                    info.Addtime = DateTime.Now;
                    info.CIDList = "";
                    Data.Files.Files_Add(info);
                    str = str.Replace(url, file);
                }
                catch (Exception)
                {
                }
            }
            return str;
        }

        /// <summary>
        /// 过滤附件链接：内容中指向文件表里本站附件的链接改为 /download.aspx?id=编号
        /// </summary>
        protected string FilterDownFiles(string str)
        {
            foreach (Match m in Regex.Matches(str ?? "", @"<a\b[^>]*?\bhref\s*=\s*[""']?(/[^""'\s>]+)", RegexOptions.IgnoreCase))
            {
                string href = m.Groups[1].Value;
                IList<FilesInfo> files = Data.Files.Files_Search_IList(1, 1, 1, "[FilePath]='" + href.Replace("'", "''") + "'", "ID", "desc");
                if (files.Count > 0)
                {
                    str = str.Replace(m.Value, m.Value.Replace(href, "/download.aspx?id=" + files[0].ID));
                }
            }
            return str;
        }
    }
}
