using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 快递单模板表
    /// </summary>
    public static class ExpressTemplate
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int ExpressTemplate_Add(ExpressTemplateInfo model) => EntityTable<ExpressTemplateInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static ExpressTemplateInfo ExpressTemplate_GetModel(int id) => EntityTable<ExpressTemplateInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int ExpressTemplate_SearchCount(string where) => EntityTable<ExpressTemplateInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<ExpressTemplateInfo> ExpressTemplate_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ExpressTemplateInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int ExpressTemplate_Update(ExpressTemplateInfo model) => EntityTable<ExpressTemplateInfo>.Update(model);
    }
}
