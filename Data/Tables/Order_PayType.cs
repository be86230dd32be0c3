using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 支付方式表
    /// </summary>
    public static class Order_PayType
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Order_PayType_Add(Order_PayTypeInfo model) => EntityTable<Order_PayTypeInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static Order_PayTypeInfo Order_PayType_GetModel(int id) => EntityTable<Order_PayTypeInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Order_PayType_SearchCount(string where) => EntityTable<Order_PayTypeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Order_PayTypeInfo> Order_PayType_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Order_PayTypeInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Order_PayType_Update(Order_PayTypeInfo model) => EntityTable<Order_PayTypeInfo>.Update(model);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Order_PayType_MoveSort(int id, int step, int lang, bool up) => EntityTable<Order_PayTypeInfo>.MoveSort(id, up ? "up" : "down", step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Order_PayType_MoveSort(int id, string dir, int step, int lang) => EntityTable<Order_PayTypeInfo>.MoveSort(id, dir, step, lang, null);

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Order_PayType_MoveSort(int id, string dir, int lang) => EntityTable<Order_PayTypeInfo>.MoveSort(id, dir, 1, lang, null);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_PayType_Delete(int id, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.Delete(EntityTable<Order_PayTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_PayType_Delete(string ids, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.Delete(EntityTable<Order_PayTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_PayType_Used(int id, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.SetBool("IsUsed", true, EntityTable<Order_PayTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_PayType_Used(string ids, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.SetBool("IsUsed", true, EntityTable<Order_PayTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_PayType_NoUsed(int id, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.SetBool("IsUsed", false, EntityTable<Order_PayTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Order_PayType_NoUsed(string ids, int is_all, int webGroupId) => EntityTable<Order_PayTypeInfo>.SetBool("IsUsed", false, EntityTable<Order_PayTypeInfo>.Ids(ids, webGroupId));
    }
}
