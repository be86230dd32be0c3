using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 管理组表
    /// </summary>
    public static class AdminGroup
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int AdminGroup_Add(AdminGroupInfo model) => EntityTable<AdminGroupInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static AdminGroupInfo AdminGroup_GetModel(int id) => EntityTable<AdminGroupInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int AdminGroup_SearchCount(string where) => EntityTable<AdminGroupInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<AdminGroupInfo> AdminGroup_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<AdminGroupInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int AdminGroup_Update(AdminGroupInfo model) => EntityTable<AdminGroupInfo>.Update(model);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int AdminGroup_Delete(int id) => EntityTable<AdminGroupInfo>.Delete(EntityTable<AdminGroupInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按逗号分隔的编号列表删除
        /// </summary>
        public static int AdminGroup_Delete(string ids) => EntityTable<AdminGroupInfo>.Delete(EntityTable<AdminGroupInfo>.Ids(ids));
    }
}
