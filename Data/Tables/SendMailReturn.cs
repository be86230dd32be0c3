using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 群发邮件收件人（发送结果）表
    /// </summary>
    public static class SendMailReturn
    {
        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int SendMailReturn_SearchCount(string where) => EntityTable<SendMailReturnInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<SendMailReturnInfo> SendMailReturn_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<SendMailReturnInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 添加一个收件人
        /// </summary>
        public static int SendMailReturn_Add(SendMailReturnInfo model) => EntityTable<SendMailReturnInfo>.Add(model);

        /// <summary>
        /// 把任务所在分站、语言的收件人全部排入发送队列：EmailType 为 Subscribe 时取未退订的订阅者，为 User 时取会员，其他（如 all）两者都取；同一地址只排一次。返回排入个数
        /// </summary>
        public static int SendMailReturn_InsertBatch(SendMailHistoryInfo task)
        {
            string scope = "[WebGroup_Id]=" + task.WebGroup_Id + " AND [Language_Id]=" + task.Language_Id + " AND [Email]<>''";
            List<string> emails = new List<string>();
            if (task.EmailType != "User")
                foreach (EmailSubscribeInfo s in EntityTable<EmailSubscribeInfo>.List(0, 0, 1, scope + " AND [IsClose]=" + DbHelper.Provider.SqlFalse(), "[ID]", "ASC"))
                    emails.Add(s.Email);
            if (task.EmailType != "Subscribe")
                foreach (UserInfo u in EntityTable<UserInfo>.List(0, 0, 1, scope, "[ID]", "ASC"))
                    emails.Add(u.Email);
            int n = 0;
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string email in emails)
            {
                if (!seen.Add(email.Trim()))
                    continue;
                SendMailReturnInfo r = new SendMailReturnInfo();
                r.Addtime = DateTime.Now;
                r.Email = email.Trim();
                r.History_Id = task.ID;
                r.SendMail_Id = task.SendMail_Id;
                r.SendTime = new DateTime(1900, 1, 1);
                r.WebGroup_Id = task.WebGroup_Id;
                r.Language_Id = task.Language_Id;
                EntityTable<SendMailReturnInfo>.Add(r);
                n++;
            }
            return n;
        }
    }
}
