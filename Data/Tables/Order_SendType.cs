using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 配送方式表
    /// </summary>
    public static class Order_SendType
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Order_SendType_Add(Order_SendTypeInfo model) => EntityTable<Order_SendTypeInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static Order_SendTypeInfo Order_SendType_GetModel(int id) => EntityTable<Order_SendTypeInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Order_SendType_SearchCount(string where) => EntityTable<Order_SendTypeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Order_SendTypeInfo> Order_SendType_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Order_SendTypeInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Order_SendType_Update(Order_SendTypeInfo model) => EntityTable<Order_SendTypeInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Order_SendType_GetMaxOrderID(string where) => EntityTable<Order_SendTypeInfo>.MaxOrder(where);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Order_SendType_MoveSort(int id, int step, int lang, bool up) => EntityTable<Order_SendTypeInfo>.MoveSort(id, up ? "up" : "down", step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Order_SendType_MoveSort(int id, string dir, int step, int lang) => EntityTable<Order_SendTypeInfo>.MoveSort(id, dir, step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Order_SendType_MoveSort(int id, string dir, int lang) => EntityTable<Order_SendTypeInfo>.MoveSort(id, dir, 1, lang, null);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_SendType_Delete(int id, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.Delete(EntityTable<Order_SendTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_SendType_Delete(string ids, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.Delete(EntityTable<Order_SendTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_SendType_Used(int id, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.SetBool("IsUsed", true, EntityTable<Order_SendTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_SendType_Used(string ids, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.SetBool("IsUsed", true, EntityTable<Order_SendTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_SendType_NoUsed(int id, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.SetBool("IsUsed", false, EntityTable<Order_SendTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_SendType_NoUsed(string ids, int is_all, int webGroupId) => EntityTable<Order_SendTypeInfo>.SetBool("IsUsed", false, EntityTable<Order_SendTypeInfo>.Ids(ids, webGroupId));
    }
}
