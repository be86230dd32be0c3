using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 发信邮箱（SMTP 帐号）表
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Email_Add(EmailInfo model) => EntityTable<EmailInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static EmailInfo Email_GetModel(int id) => EntityTable<EmailInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Email_SearchCount(string where) => EntityTable<EmailInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<EmailInfo> Email_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<EmailInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Email_Update(EmailInfo model) => EntityTable<EmailInfo>.Update(model);
    }
}
