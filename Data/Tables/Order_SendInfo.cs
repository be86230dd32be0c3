using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 订单发货记录表
    /// </summary>
    public static class Order_SendInfo
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Order_SendInfo_Add(Order_SendInfoInfo model) => EntityTable<Order_SendInfoInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Order_SendInfo_SearchCount(string where) => EntityTable<Order_SendInfoInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Order_SendInfoInfo> Order_SendInfo_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Order_SendInfoInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_SendInfo_Delete(int id, int is_all, int webGroupId) => EntityTable<Order_SendInfoInfo>.Delete(EntityTable<Order_SendInfoInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Order_SendInfo_Delete(string ids, int is_all, int webGroupId) => EntityTable<Order_SendInfoInfo>.Delete(EntityTable<Order_SendInfoInfo>.Ids(ids, webGroupId));
    }
}
