using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 群发邮件任务表
    /// </summary>
    public static class SendMailHistory
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int SendMailHistory_Add(SendMailHistoryInfo model) => EntityTable<SendMailHistoryInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static SendMailHistoryInfo SendMailHistory_GetModel(int id) => EntityTable<SendMailHistoryInfo>.Get(id);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int SendMailHistory_Update(SendMailHistoryInfo model) => EntityTable<SendMailHistoryInfo>.Update(model);
    }
}
