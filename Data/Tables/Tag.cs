using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 标签（Tag）表
    /// </summary>
    public static class Tag
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Tag_Add(TagInfo model) => EntityTable<TagInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static TagInfo Tag_GetModel(int id) => EntityTable<TagInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Tag_SearchCount(string where) => EntityTable<TagInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<TagInfo> Tag_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<TagInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Tag_Update(TagInfo model) => EntityTable<TagInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Tag_GetMaxOrderID(string where) => EntityTable<TagInfo>.MaxOrder(where);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Tag_MoveSort(int id, int step, int lang, bool up) => EntityTable<TagInfo>.MoveSort(id, up ? "up" : "down", step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Tag_MoveSort(int id, string dir, int step, int lang) => EntityTable<TagInfo>.MoveSort(id, dir, step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Tag_MoveSort(int id, string dir, int lang) => EntityTable<TagInfo>.MoveSort(id, dir, 1, lang, null);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Tag_Delete(string ids, int is_all, int webGroupId) => EntityTable<TagInfo>.Delete(EntityTable<TagInfo>.Ids(ids, webGroupId));
    }
}
