using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 模型字段表
    /// </summary>
    public static class Module_Field
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Module_Field_Add(Module_FieldInfo model) => EntityTable<Module_FieldInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static Module_FieldInfo Module_Field_GetModel(int id) => EntityTable<Module_FieldInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Module_Field_SearchCount(string where) => EntityTable<Module_FieldInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Module_FieldInfo> Module_Field_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Module_FieldInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Module_Field_Update(Module_FieldInfo model) => EntityTable<Module_FieldInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Module_Field_GetMaxOrderID(string where) => EntityTable<Module_FieldInfo>.MaxOrder(where);

        /// <summary>
        /// 按逗号分隔的编号列表删除
        /// </summary>
        public static int Module_Field_Delete(string ids) => EntityTable<Module_FieldInfo>.Delete(EntityTable<Module_FieldInfo>.Ids(ids));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_Field_Show(string ids, int is_all, int webGroupId) => EntityTable<Module_FieldInfo>.SetBool("IsShow", true, EntityTable<Module_FieldInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_Field_NoShow(string ids, int is_all, int webGroupId) => EntityTable<Module_FieldInfo>.SetBool("IsShow", false, EntityTable<Module_FieldInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 UsedTag 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int Module_Field_UsedTag(string ids, int is_all, int webGroupId) => EntityTable<Module_FieldInfo>.SetBool("UsedTag", true, EntityTable<Module_FieldInfo>.Ids(ids, webGroupId));
    }
}
