using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 邮件订阅表
    /// </summary>
    public static class EmailSubscribe
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int EmailSubscribe_Add(EmailSubscribeInfo model) => EntityTable<EmailSubscribeInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static EmailSubscribeInfo EmailSubscribe_GetModel(int id) => EntityTable<EmailSubscribeInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int EmailSubscribe_SearchCount(string where) => EntityTable<EmailSubscribeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<EmailSubscribeInfo> EmailSubscribe_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<EmailSubscribeInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int EmailSubscribe_Update(EmailSubscribeInfo model) => EntityTable<EmailSubscribeInfo>.Update(model);
    }
}
