using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 模型内容字段值表
    /// </summary>
    public static class Module_Value
    {
        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Module_ValueInfo> Module_Value_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Module_ValueInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 添加一个字段值
        /// </summary>
        public static int Module_Value_Add(Module_ValueInfo model) => EntityTable<Module_ValueInfo>.Add(model);

        /// <summary>
        /// 删除某内容的全部字段值
        /// </summary>
        public static int Module_Value_Delete(int contentId) => EntityTable<Module_ValueInfo>.Delete("[Content_ID]=" + contentId);

        /// <summary>
        /// 删除若干内容（逗号分隔的内容编号）的全部字段值
        /// </summary>
        public static int Module_Value_Delete(string contentIds) => EntityTable<Module_ValueInfo>.Delete(EntityTable<Module_ValueInfo>.Ids(contentIds).Replace("[ID]", "[Content_ID]"));

        /// <summary>
        /// 删除若干字段（逗号分隔的字段编号）的全部值
        /// </summary>
        public static int Module_Value_Delete_Field(string fieldIds) => EntityTable<Module_ValueInfo>.Delete(EntityTable<Module_ValueInfo>.Ids(fieldIds).Replace("[ID]", "[Field_ID]"));
    }
}
