using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 会员积分记录表
    /// </summary>
    public static class UserIntegral
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int UserIntegral_Add(UserIntegralInfo model) => EntityTable<UserIntegralInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int UserIntegral_SearchCount(string where) => EntityTable<UserIntegralInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<UserIntegralInfo> UserIntegral_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<UserIntegralInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
