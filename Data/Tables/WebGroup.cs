using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 分站表
    /// </summary>
    public static class WebGroup
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int WebGroup_Add(WebGroupInfo model) => EntityTable<WebGroupInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static WebGroupInfo WebGroup_GetModel(int id) => EntityTable<WebGroupInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int WebGroup_SearchCount(string where) => EntityTable<WebGroupInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<WebGroupInfo> WebGroup_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<WebGroupInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int WebGroup_Update(WebGroupInfo model) => EntityTable<WebGroupInfo>.Update(model);

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable WebGroup_Search(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<WebGroupInfo>.Search(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按条件计数（WebGroup_SearchCount 的另一名称）
        /// </summary>
        public static int WebGroup_Count(string where) => EntityTable<WebGroupInfo>.Count(where);

        /// <summary>
        /// 按条件计数（WebGroup_SearchCount 的另一名称）
        /// </summary>
        public static int WebGroup_Count_Int(string where) => EntityTable<WebGroupInfo>.Count(where);
    }
}
