using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 在线客服表
    /// </summary>
    public static class Im
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Im_Add(ImInfo model) => EntityTable<ImInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static ImInfo Im_GetModel(int id) => EntityTable<ImInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Im_SearchCount(string where) => EntityTable<ImInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<ImInfo> Im_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ImInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Im_Update(ImInfo model) => EntityTable<ImInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Im_GetMaxOrderID(string where) => EntityTable<ImInfo>.MaxOrder(where);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Im_MoveSort(int id, int step, int lang, bool up) => EntityTable<ImInfo>.MoveSort(id, up ? "up" : "down", step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Im_MoveSort(int id, string dir, int step, int lang) => EntityTable<ImInfo>.MoveSort(id, dir, step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Im_MoveSort(int id, string dir, int lang) => EntityTable<ImInfo>.MoveSort(id, dir, 1, lang, null);
    }
}
