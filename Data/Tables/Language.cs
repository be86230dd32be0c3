using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 语言版本表
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Language_Add(LanguageInfo model) => EntityTable<LanguageInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static LanguageInfo Language_GetModel(int id) => EntityTable<LanguageInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Language_SearchCount(string where) => EntityTable<LanguageInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<LanguageInfo> Language_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<LanguageInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable Language_Search(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<LanguageInfo>.Search(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按条件计数（Language_SearchCount 的另一名称）
        /// </summary>
        public static int Language_Count(string where) => EntityTable<LanguageInfo>.Count(where);

        /// <summary>
        /// 按条件计数（Language_SearchCount 的另一名称）
        /// </summary>
        public static int Language_Count_Int(string where) => EntityTable<LanguageInfo>.Count(where);

        /// <summary>
        /// 按编号取一条记录（Language_GetModel 的另一名称）
        /// </summary>
        public static LanguageInfo Language_Info_Int(int id) => EntityTable<LanguageInfo>.Get(id);
    }
}
