using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using Common;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx 功能包区：链接显示/隐藏/删除，关键字组、标签、广告与广告位、文件与文件夹、表单内容、群发邮件的删除，
    /// 群发任务的启动/停止，文件上传、添加文件夹、表单内容导出
    /// </summary>
    public partial class Action
    {
        /// <summary>
        /// 功能包区的操作：处理了返回 true（操作名沿用 Action.PackageDeletes.cs 与 Action.IdList.cs 的方法名）
        /// </summary>
        private bool RoutePackage(string action, HttpContext context)
        {
            switch (action)
            {
                case "KeywordGroup_Delete": UserSet(context, "删除", Data.PackageNeeds.KeywordGroup_Delete, "keywordgroup"); break;
                case "Im_Delete": UserSet(context, "删除", Data.PackageNeeds.Im_Delete, "im"); break;
                case "FormField_Delete": UserSet(context, "删除", Data.PackageNeeds.Form_Field_Delete, "form"); break;
                case "Link_Delete": UserSet(context, "删除", (ids, w) => Data.Link.Link_Delete(ids, 0, w), "link"); break;
                case "Link_Show": UserSet(context, "显示", Data.PackageNeeds.Link_Show, "link"); break;
                case "Link_NoShow": UserSet(context, "隐藏", Data.PackageNeeds.Link_NoShow, "link"); break;
                case "E_Tag_Delete":
                case "E_Tag_Delete_PL": TagDelete(context); break;
                case "Ad_Delete": UserSet(context, "删除", (ids, w) => Ad_Delete((object)ids, 0, w), "adplan"); break;
                case "AdPlan_Delete": AdPlanDelete(context); break;
                case "AdPlan_Show": UserSet(context, "显示", (ids, w) => AdPlan_Show((object)ids, 0, w), "adplan"); break;
                case "AdPlan_Hide": UserSet(context, "隐藏", (ids, w) => AdPlan_Hide((object)ids, 0, w), "adplan"); break;
                case "Files_Delete": FilesDelete(context); break;
                case "Files_Upload": FilesUpload(context); break;
                case "Folder_Add": FolderAdd(context); break;
                case "Folder_Delete": FolderDelete(context); break;
                case "FormContent_Delete": UserSet(context, "删除", Data.PackageNeeds.Form_Content_Delete, "form"); break;
                case "FormContent_Export": FormContentExport(context); break;
                case "E_SendMail_Delete": UserSet(context, "删除", Data.PackageNeeds.SendMail_Delete, "sendmail"); break;
                case "E_SendMailHistory_Delete": MailHistoryDelete(context); break;
                case "E_SendMailReturn_Delete": UserSet(context, "删除", Data.PackageNeeds.SendMailReturn_Delete, "sendmail"); break;
                case "E_Work": MailWork(context); break;
                case "Mail": MailStart(context); break;
                default: return false;
            }
            return true;
        }

        /// <summary>
        /// 请求中的编号列表：id，否则 ids（逗号分隔）；没有时答复并结束
        /// </summary>
        private static string GetIds(string name)
        {
            string ids = GetInt("id") > 0 ? GetInt("id").ToString() : GetStr("ids");
            if (!IsIdList(ids))
            {
                WriteMessage("请选择要" + name + "的记录!");
            }
            return ids;
        }

        /// <summary>
        /// 删除标签并从标签缓存中移除
        /// </summary>
        private static void TagDelete(HttpContext context)
        {
            CheckPermission("tag");
            string ids = GetIds("删除");
            List<string> names = new List<string>();
            int lang = ManageBasePage.Get_LanguageId();
            foreach (string id in ids.Split(','))
            {
                TagInfo tag = Data.Tag.Tag_GetModel(Utils.StrToInt(id, 0));
                if (tag != null && tag.WebGroup_Id == GetSiteId())
                {
                    names.Add(tag.TagName);
                    lang = tag.Language_Id;
                }
            }
            int n = Data.Tag.Tag_Delete(ids, 0, GetSiteId());
            WebSite.WebSiteDictionary.Remove_Tag(lang, names.ToArray());
            WriteMessage(n > 0 ? "删除成功!" : "删除失败，记录不存在!");
        }

        /// <summary>
        /// 删除广告位（位中还有广告时不删）
        /// </summary>
        private static void AdPlanDelete(HttpContext context)
        {
            CheckPermission("adplan");
            string ids = GetIds("删除");
            if (Ad_SearchCount((object)("Plan_id IN (" + ids + ") AND WebGroup_Id=" + GetSiteId())) > 0)
            {
                WriteMessage("广告位中还有广告，请先删除广告!");
            }
            WriteMessage(AdPlan_Delete((object)ids, 0, GetSiteId()) > 0 ? "删除成功!" : "删除失败，记录不存在!");
        }

        /// <summary>
        /// 删除本站的文件记录及磁盘上的文件
        /// </summary>
        private static void FilesDelete(HttpContext context)
        {
            CheckPermission("folder");
            int n = 0;
            foreach (string id in GetIds("删除").Split(','))
            {
                FilesInfo file = (FilesInfo)Files_GetModel(Utils.StrToInt(id, 0));
                if (file == null || Files_Model_WebGroup_Id(file) != GetSiteId())
                {
                    continue;
                }
                Utils.DelFile(Utils.GetMapPath(file.FilePath));
                n += Files_Delete(file.ID);
            }
            WriteMessage(n > 0 ? "删除成功!" : "删除失败，记录不存在!");
        }

        /// <summary>
        /// 上传文件（表单 FolderId，文件域任意名）：按上传设置（Sys/Upload）的图片、视频、文件扩展名与大小（KB）检查，
        /// 存到设置的上传目录/年/月日/，记入文件表
        /// </summary>
        private static void FilesUpload(HttpContext context)
        {
            CheckPermission("folder");
            int folderId = GetInt("FolderId");
            FolderInfo folder = (FolderInfo)Folder_GetModel(folderId);
            if (folderId != 0 && (folder == null || folder.WebGroup_Id != GetSiteId()))
            {
                WriteMessage("文件夹不存在!");
            }
            if (context.Request.Files.Count == 0 || context.Request.Files[0].ContentLength == 0)
            {
                WriteMessage("请选择要上传的文件!");
            }
            Config.UploadConfigInfo config = Data.ClassSpace.Upload_Config_GetModel();
            StringBuilder saved = new StringBuilder();
            for (int i = 0; i < context.Request.Files.Count; i++)
            {
                HttpPostedFile posted = context.Request.Files[i];
                string ext = Path.GetExtension(posted.FileName).TrimStart('.').ToLower();
                int maxSize = InExtList(config.Img_ext, ext) ? config.Img_size : InExtList(config.Video_ext, ext) ? config.Video_size : InExtList(config.File_ext, ext) ? config.File_size : -1;
                if (maxSize < 0)
                {
                    WriteMessage("不允许上传 ." + ext + " 文件!");
                }
                if (posted.ContentLength > maxSize * 1024)
                {
                    WriteMessage("文件超过 " + maxSize + "KB，不能上传!");
                }
                string dir = config.StoreDomain + DateTime.Now.ToString("yyyy") + "/" + DateTime.Now.ToString("MMdd") + "/";
                string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + i + "." + ext;
                Directory.CreateDirectory(Utils.GetMapPath(dir));
                posted.SaveAs(Utils.GetMapPath(dir + name));
                AddWatermark(Utils.GetMapPath(dir + name));
                FilesInfo file = new FilesInfo();
                file.FileName = name;
                file.OldName = Path.GetFileName(posted.FileName);
                file.FilePath = dir + name;
                file.FileExt = ext;
                file.FileSize = posted.ContentLength;
                file.FileLen = posted.ContentLength;
                file.Folder_Id = folderId;
                file.WebGroup_Id = GetSiteId();
                file.Addtime = DateTime.Now;
                file.IsImg = InExtList(config.Img_ext, ext);
                file.Store = "";
                file.CIDList = "";
                Data.Files.Files_Add(file);
                saved.Append(file.FilePath + " ");
            }
            WriteMessage("上传成功! " + saved.ToString().Trim());
        }

        /// <summary>
        /// 扩展名是否在上传设置的扩展名列表（逗号分隔）中；列表空白时全部开放
        /// </summary>
        private static bool InExtList(string list, string ext)
        {
            return string.IsNullOrEmpty(list) || ("," + list.ToLower() + ",").Contains("," + ext + ",");
        }

        /// <summary>
        /// 添加文件夹（FolderName）
        /// </summary>
        private static void FolderAdd(HttpContext context)
        {
            CheckPermission("folder");
            string name = GetStr("FolderName");
            if (name == "")
            {
                WriteMessage("请输入文件夹名称!");
            }
            if (Data.Folder.Folder_Count("FolderName='" + name.Replace("'", "''") + "' AND WebGroup_Id=" + GetSiteId()) > 0)
            {
                WriteMessage("文件夹已存在!");
            }
            FolderInfo folder = new FolderInfo();
            folder.FolderName = name;
            folder.WebGroup_Id = GetSiteId();
            folder.Addtime = DateTime.Now;
            WriteMessage("添加成功! " + Data.PackageNeeds.Folder_Add(folder));
        }

        /// <summary>
        /// 删除文件夹（夹中还有文件时不删）
        /// </summary>
        private static void FolderDelete(HttpContext context)
        {
            CheckPermission("folder");
            string ids = GetIds("删除");
            if (Data.Files.Files_SearchCount("Folder_Id IN (" + ids + ") AND WebGroup_Id=" + GetSiteId()) > 0)
            {
                WriteMessage("文件夹中还有文件，请先删除文件!");
            }
            WriteMessage(Folder_Delete((object)ids, GetSiteId()) > 0 ? "删除成功!" : "删除失败，记录不存在!");
        }

        /// <summary>
        /// 导出表单（formid）的全部内容为 CSV：编号、用户、IP、审核、回复与各字段
        /// </summary>
        private static void FormContentExport(HttpContext context)
        {
            CheckPermission("form");
            FormInfo form = Data.FormDiy.Form_GetModel(GetInt("formid"));
            if (form == null || form.WebGroup_Id != GetSiteId())
            {
                WriteMessage("表单不存在!");
            }
            IList<Form_FieldInfo> fields = Data.Form_Field.Form_Field_Search_IList(1000, 1000, 1, "Form_ID=" + form.ID, "Order_ID", "asc");
            StringBuilder csv = new StringBuilder("编号,用户,IP,审核,回复");
            foreach (Form_FieldInfo field in fields)
            {
                csv.Append("," + Csv(field.DesTitle));
            }
            csv.Append("\r\n");
            int count = Data.Form_Content.Form_Content_SearchCount("Form_Id=" + form.ID);
            foreach (Form_ContentInfo item in Data.Form_Content.Form_Content_Search_IList(count, Math.Max(count, 1), 1, "Form_Id=" + form.ID, "ID", "asc"))
            {
                Dictionary<int, string> values = new Dictionary<int, string>();
                foreach (Form_ValueInfo v in Data.Form_Value.Form_Value_Search_IList(1000, 1000, 1, "Content_ID=" + item.ID, "Field_ID", "asc"))
                {
                    values[v.Field_ID] = v.Field_Value;
                }
                csv.Append(item.ID + "," + Csv(item.UserName) + "," + Csv(item.Ip) + "," + (item.IsAudit ? "是" : "否") + "," + Csv(item.Reply));
                foreach (Form_FieldInfo field in fields)
                {
                    csv.Append("," + Csv(values.ContainsKey(field.ID) ? values[field.ID] : ""));
                }
                csv.Append("\r\n");
            }
            context.Response.ContentType = "text/csv";
            context.Response.AddHeader("Content-Disposition", "attachment; filename=form" + form.ID + ".csv");
            context.Response.BinaryWrite(Encoding.UTF8.GetPreamble());
            WriteMessage(csv.ToString());
        }

        /// <summary>
        /// CSV 单元格（含逗号、引号、换行时加引号）
        /// </summary>
        private static string Csv(string value)
        {
            value = value ?? "";
            return value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 取本站的群发任务，没有时答复并结束
        /// </summary>
        private static SendMailHistoryInfo GetSiteMailTask()
        {
            SendMailHistoryInfo task = Data.SendMailHistory.SendMailHistory_GetModel(GetInt("id"));
            if (task == null || task.WebGroup_Id != GetSiteId())
            {
                WriteMessage("发送任务不存在!");
            }
            return task;
        }

        /// <summary>
        /// 群发任务正在发送
        /// </summary>
        private static bool MailRunning(SendMailHistoryInfo task)
        {
            lock (WebSite.WebAction.WorkOnLine)
            {
                return WebSite.WebAction.WorkOnLine.ContainsKey("SendMail" + task.ID + "_" + task.WebGroup_Id + "_" + task.Language_Id);
            }
        }

        /// <summary>
        /// 启动群发任务：在后台线程里逐个发给未发送的收件人（WebSite.WebAction.ThreadSendEmail）
        /// </summary>
        private static void MailStart(HttpContext context)
        {
            CheckPermission("sendmail");
            SendMailHistoryInfo task = GetSiteMailTask();
            if (MailRunning(task))
            {
                WriteMessage("邮件发送任务正在进行中，请稍候再试!");
            }
            if (task.IsOver)
            {
                WriteMessage("邮件已发送!");
            }
            if (Data.Email.Email_GetModel(task.Email_Id) == null)
            {
                WriteMessage("发信邮箱不存在，请在任务中选择发信邮箱!");
            }
            if (WebSite.WebAction.CreateSmtpMail() == null)
            {
                WriteMessage("没有配置邮件插件（站点配置 Emaildll/Emailnamspace）!");
            }
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("HistoryID", task.ID);
            p.Add("SendUserID", GetUserId());
            Thread thread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.ThreadSendEmail));
            thread.IsBackground = true;
            thread.Start(p);
            WriteMessage("邮件发送任务已启动");
        }

        /// <summary>
        /// 启动或停止群发任务：正在发送时停止（下一封之前停下），否则启动（比较的是站点编号）
        /// </summary>
        private static void MailWork(HttpContext context)
        {
            CheckPermission("sendmail");
            SendMailHistoryInfo task = GetSiteMailTask();
            if (MailRunning(task))
            {
                WebSite.WebAction.StopThreadSendEmail(task);
                WriteMessage("邮件任务“" + task.SendMail_Title + "”已停止!");
            }
            MailStart(context);
        }

        /// <summary>
        /// 删除群发任务（先停下正在发送的）及其收件人
        /// </summary>
        private static void MailHistoryDelete(HttpContext context)
        {
            CheckPermission("sendmail");
            string ids = GetIds("删除");
            foreach (string id in ids.Split(','))
            {
                WebSite.WebAction.StopThreadSendEmail(Data.SendMailHistory.SendMailHistory_GetModel(Utils.StrToInt(id, 0)));
            }
            WriteMessage(Data.PackageNeeds.SendMailHistory_Delete(ids, GetSiteId()) > 0 ? "删除成功!" : "删除失败，记录不存在!");
        }
    }
}
