using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 自定义表单表
    /// </summary>
    public static class FormDiy
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Form_Add(FormInfo model) => EntityTable<FormInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static FormInfo Form_GetModel(int id) => EntityTable<FormInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Form_SearchCount(string where) => EntityTable<FormInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<FormInfo> Form_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<FormInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Form_Update(FormInfo model) => EntityTable<FormInfo>.Update(model);
    }
}
