using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 订单表
    /// </summary>
    public static class Order
    {
        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static OrderInfo Order_GetModel(int id) => EntityTable<OrderInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Order_SearchCount(string where) => EntityTable<OrderInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<OrderInfo> Order_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<OrderInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Order_Update(OrderInfo model) => EntityTable<OrderInfo>.Update(model);

        /// <summary>
        /// 按订单号取订单，没有时返回 null
        /// </summary>
        public static OrderInfo Order_GetModel_No(string orderNo) => EntityTable<OrderInfo>.First("[NO]=@NO", "", DbHelper.MakeInParam("@NO", orderNo));
    }
}
