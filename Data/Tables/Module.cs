using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 模型表
    /// </summary>
    public static class Module
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Module_Add(ModuleInfo model) => EntityTable<ModuleInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static ModuleInfo Module_GetModel(int id) => EntityTable<ModuleInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Module_SearchCount(string where) => EntityTable<ModuleInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<ModuleInfo> Module_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ModuleInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Module_Update(ModuleInfo model) => EntityTable<ModuleInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Module_GetMaxOrderID(string where) => EntityTable<ModuleInfo>.MaxOrder(where);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int Module_Delete(int id) => EntityTable<ModuleInfo>.Delete(EntityTable<ModuleInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsOpen 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_Open(int id, int is_all, int webGroupId) => EntityTable<ModuleInfo>.SetBool("IsOpen", true, EntityTable<ModuleInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsOpen 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_Open(string ids, int is_all, int webGroupId) => EntityTable<ModuleInfo>.SetBool("IsOpen", true, EntityTable<ModuleInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsOpen 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_NoOpen(int id, int is_all, int webGroupId) => EntityTable<ModuleInfo>.SetBool("IsOpen", false, EntityTable<ModuleInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsOpen 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_NoOpen(string ids, int is_all, int webGroupId) => EntityTable<ModuleInfo>.SetBool("IsOpen", false, EntityTable<ModuleInfo>.Ids(ids, webGroupId));
    }
}
