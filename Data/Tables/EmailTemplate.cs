using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 邮件模板表
    /// </summary>
    public static class EmailTemplate
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int EmailTemplate_Add(EmailTemplateInfo model) => EntityTable<EmailTemplateInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static EmailTemplateInfo EmailTemplate_GetModel(int id) => EntityTable<EmailTemplateInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int EmailTemplate_SearchCount(string where) => EntityTable<EmailTemplateInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<EmailTemplateInfo> EmailTemplate_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<EmailTemplateInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int EmailTemplate_Update(EmailTemplateInfo model) => EntityTable<EmailTemplateInfo>.Update(model);
    }
}
