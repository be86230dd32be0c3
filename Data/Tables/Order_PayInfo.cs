using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 订单付款记录表
    /// </summary>
    public static class Order_PayInfo
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Order_PayInfo_Add(Order_PayInfoInfo model) => EntityTable<Order_PayInfoInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Order_PayInfo_SearchCount(string where) => EntityTable<Order_PayInfoInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Order_PayInfoInfo> Order_PayInfo_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Order_PayInfoInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_PayInfo_Delete(int id, int is_all, int webGroupId) => EntityTable<Order_PayInfoInfo>.Delete(EntityTable<Order_PayInfoInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_PayInfo_Delete(string ids, int is_all, int webGroupId) => EntityTable<Order_PayInfoInfo>.Delete(EntityTable<Order_PayInfoInfo>.Ids(ids, webGroupId));
    }
}
