using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 群发邮件内容表
    /// </summary>
    public static class SendMail
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int SendMail_Add(SendMailInfo model) => EntityTable<SendMailInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static SendMailInfo SendMail_GetModel(int id) => EntityTable<SendMailInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int SendMail_SearchCount(string where) => EntityTable<SendMailInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<SendMailInfo> SendMail_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<SendMailInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int SendMail_Update(SendMailInfo model) => EntityTable<SendMailInfo>.Update(model);
    }
}
