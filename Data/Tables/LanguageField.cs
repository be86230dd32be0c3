using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 语言字段表
    /// </summary>
    public static class LanguageField
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int LanguageField_Add(LanguageFieldInfo model) => EntityTable<LanguageFieldInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static LanguageFieldInfo LanguageField_GetModel(int id) => EntityTable<LanguageFieldInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int LanguageField_SearchCount(string where) => EntityTable<LanguageFieldInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<LanguageFieldInfo> LanguageField_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<LanguageFieldInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int LanguageField_Update(LanguageFieldInfo model) => EntityTable<LanguageFieldInfo>.Update(model);
    }
}
