using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 错误日志表
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int ErrorLog_SearchCount(string where) => EntityTable<ErrorLogInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<ErrorLogInfo> ErrorLog_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ErrorLogInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
