using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Config;
using Entity;

namespace WebSite
{
    /// <summary>
    /// 后台任务：群发邮件（经站点配置 Emaildll/Emailnamspace 指定的 Plugin.Mail.ISmtpMail 插件发送）
    /// </summary>
    public static partial class WebAction
    {
        private static readonly Dictionary<int, bool> stopMail = new Dictionary<int, bool>();

        /// <summary>
        /// 邮件任务的键：SendMail任务ID_站点ID_语言ID
        /// </summary>
        private static string MailKey(SendMailHistoryInfo history)
        {
            return "SendMail" + history.ID + "_" + history.WebGroup_Id + "_" + history.Language_Id;
        }

        /// <summary>
        /// 按站点配置创建邮件插件（实现 Plugin.Mail.ISmtpMail 的类）；未配置或找不到时返回 null
        /// </summary>
        public static object CreateSmtpMail()
        {
            WebSiteConfigInfo config = WebSiteConfig.GetConfig();
            if (config == null || string.IsNullOrEmpty(config.Emaildll) || string.IsNullOrEmpty(config.Emailnamspace))
            {
                return null;
            }
            Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(config.Emaildll));
            Type type = assembly.GetType(config.Emailnamspace, false);
            if (type == null || type.GetInterface("Plugin.Mail.ISmtpMail") == null)
            {
                return null;
            }
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// 用邮件插件发一封信
        /// </summary>
        public static bool SendMail(object mailer, EmailInfo account, string to, string subject, string body)
        {
            Type itf = mailer.GetType().GetInterface("Plugin.Mail.ISmtpMail");
            Action<string, object> set = delegate (string name, object value) { itf.GetProperty(name).SetValue(mailer, value, null); };
            set("MailDomain", account.Smtp);
            set("MailDomainPort", account.Port);
            set("MailServerUserName", account.UserName);
            set("MailServerPassWord", account.Password);
            set("From", account.Emailname);
            set("FromName", account.Emailname);
            set("Html", true);
            set("Subject", subject);
            set("Body", body);
            itf.GetMethod("AddRecipient").Invoke(mailer, new object[] { new string[] { to } });
            return (bool)itf.GetMethod("Send").Invoke(mailer, null);
        }

        /// <summary>
        /// 群发线程：参数 HistoryID（发送任务 ID）；逐个发给任务下未发送的收件人，按间隔秒数停顿，记录结果
        /// </summary>
        public static void ThreadSendEmail(object param)
        {
            int historyId = Convert.ToInt32(Param(param, "HistoryID") ?? 0);
            SendMailHistoryInfo history = Data.SendMailHistory.SendMailHistory_GetModel(historyId);
            if (history == null)
            {
                return;
            }
            SendMailInfo mail = Data.SendMail.SendMail_GetModel(history.SendMail_Id);
            EmailInfo account = Data.Email.Email_GetModel(history.Email_Id);
            List<SendMailReturnInfo> list = new List<SendMailReturnInfo>();
            foreach (SendMailReturnInfo item in WebSiteDictionary.LoadAll<SendMailReturnInfo>(Data.SendMailReturn.SendMailReturn_SearchCount, Data.SendMailReturn.SendMailReturn_Search_IList, "History_Id=" + historyId, "ID"))
            {
                if (!item.IsSend)
                {
                    list.Add(item);
                }
            }
            string key = MailKey(history);
            WorkInfo work = StartWork(key, history.SendMail_Title, list.Count);
            if (work == null)
            {
                return;
            }
            lock (stopMail)
            {
                stopMail[historyId] = false;
            }
            bool stopped = false;
            try
            {
                history.IsStart = true;
                history.IsOver = false;
                Data.SendMailHistory.SendMailHistory_Update(history);
                object mailer = (mail == null || account == null) ? null : CreateSmtpMail();
                foreach (SendMailReturnInfo item in list)
                {
                    lock (stopMail)
                    {
                        stopped = stopMail[historyId];
                    }
                    if (stopped)
                    {
                        break;
                    }
                    bool ok = false;
                    if (mailer != null)
                    {
                        try
                        {
                            ok = SendMail(CreateSmtpMail(), account, item.Email, mail.Title, mail.Content);
                        }
                        catch (Exception)
                        {
                            ok = false;
                        }
                    }
                    item.IsSend = ok;
                    item.IsError = !ok;
                    item.SendTime = DateTime.Now;
                    Data.DbHelper.ExecuteNonQuery("UPDATE [" + BaseConfig.GetTablePrefix + "SendMailReturn] SET [IsSend]=@IsSend,[IsError]=@IsError,[SendTime]=@SendTime WHERE [ID]=@ID",
                        Data.DbHelper.MakeInParam("@IsSend", item.IsSend), Data.DbHelper.MakeInParam("@IsError", item.IsError),
                        Data.DbHelper.MakeInParam("@SendTime", item.SendTime), Data.DbHelper.MakeInParam("@ID", item.ID));
                    StepWork(work, item.Email);
                    if (history.IntervalTime > 0)
                    {
                        Thread.Sleep(history.IntervalTime * 1000);
                    }
                }
                history.IsOver = !stopped;
                Data.SendMailHistory.SendMailHistory_Update(history);
            }
            finally
            {
                lock (stopMail)
                {
                    stopMail.Remove(historyId);
                }
                EndWork(key, work);
            }
        }

        /// <summary>
        /// 停止正在进行的群发任务（下一封之前停下）
        /// </summary>
        public static void StopThreadSendEmail(SendMailHistoryInfo history)
        {
            lock (stopMail)
            {
                if (history != null && stopMail.ContainsKey(history.ID))
                {
                    stopMail[history.ID] = true;
                }
            }
        }
    }
}
