using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 计划任务表
    /// </summary>
    public static class Task
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Task_Add(TaskInfo model) => EntityTable<TaskInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static TaskInfo Task_GetModel(int id) => EntityTable<TaskInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Task_SearchCount(string where) => EntityTable<TaskInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<TaskInfo> Task_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<TaskInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Task_Update(TaskInfo model) => EntityTable<TaskInfo>.Update(model);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int Task_Delete(int id) => EntityTable<TaskInfo>.Delete(EntityTable<TaskInfo>.Ids(id.ToString()));
    }
}
