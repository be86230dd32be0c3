using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 友情链接表
    /// </summary>
    public static class Link
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Link_Add(LinkInfo model) => EntityTable<LinkInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static LinkInfo Link_GetModel(int id) => EntityTable<LinkInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Link_SearchCount(string where) => EntityTable<LinkInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<LinkInfo> Link_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<LinkInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Link_Update(LinkInfo model) => EntityTable<LinkInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Link_GetMaxOrderID(string where) => EntityTable<LinkInfo>.MaxOrder(where);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Link_MoveSort(int id, int step, int lang, bool up) => EntityTable<LinkInfo>.MoveSort(id, up ? "up" : "down", step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Link_MoveSort(int id, string dir, int step, int lang) => EntityTable<LinkInfo>.MoveSort(id, dir, step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Link_MoveSort(int id, string dir, int lang) => EntityTable<LinkInfo>.MoveSort(id, dir, 1, lang, null);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Link_Delete(string ids, int is_all, int webGroupId) => EntityTable<LinkInfo>.Delete(EntityTable<LinkInfo>.Ids(ids, webGroupId));
    }
}
