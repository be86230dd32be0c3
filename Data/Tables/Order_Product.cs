using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 订单商品表
    /// </summary>
    public static class Order_Product
    {
        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Order_ProductInfo> Order_Product_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Order_ProductInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
