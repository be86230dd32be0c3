using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 关键字组表
    /// </summary>
    public static class KeywordGroup
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int KeywordGroup_Add(KeywordGroupInfo model) => EntityTable<KeywordGroupInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static KeywordGroupInfo KeywordGroup_GetModel(int id) => EntityTable<KeywordGroupInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int KeywordGroup_SearchCount(string where) => EntityTable<KeywordGroupInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<KeywordGroupInfo> KeywordGroup_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<KeywordGroupInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int KeywordGroup_Update(KeywordGroupInfo model) => EntityTable<KeywordGroupInfo>.Update(model);
    }
}
