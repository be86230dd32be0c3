using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 广告表
    /// </summary>
    public static class Ad
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Ad_Add(AdInfo model) => EntityTable<AdInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static AdInfo Ad_GetModel(int id) => EntityTable<AdInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Ad_SearchCount(string where) => EntityTable<AdInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<AdInfo> Ad_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<AdInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Ad_Update(AdInfo model) => EntityTable<AdInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Ad_GetMaxOrderID(string where) => EntityTable<AdInfo>.MaxOrder(where);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Ad_MoveSort(int id, int step, int lang, bool up) => EntityTable<AdInfo>.MoveSort(id, up ? "up" : "down", step, lang, "Plan_id");

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Ad_MoveSort(int id, string dir, int step, int lang) => EntityTable<AdInfo>.MoveSort(id, dir, step, lang, "Plan_id");

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Ad_MoveSort(int id, string dir, int lang) => EntityTable<AdInfo>.MoveSort(id, dir, 1, lang, "Plan_id");

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Ad_Delete(int id, int is_all, int webGroupId) => EntityTable<AdInfo>.Delete(EntityTable<AdInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Ad_Delete(string ids, int is_all, int webGroupId) => EntityTable<AdInfo>.Delete(EntityTable<AdInfo>.Ids(ids, webGroupId));
    }
}
