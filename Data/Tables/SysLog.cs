using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 系统日志表
    /// </summary>
    public static class SysLog
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int SysLog_Add(SysLogInfo model) => EntityTable<SysLogInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int SysLog_SearchCount(string where) => EntityTable<SysLogInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<SysLogInfo> SysLog_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<SysLogInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
