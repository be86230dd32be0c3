using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 会员资金记录表
    /// </summary>
    public static class UserConsume
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int UserConsume_Add(UserConsumeInfo model) => EntityTable<UserConsumeInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int UserConsume_SearchCount(string where) => EntityTable<UserConsumeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<UserConsumeInfo> UserConsume_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<UserConsumeInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
