using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 表单字段值表
    /// </summary>
    public static class Form_Value
    {
        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Form_ValueInfo> Form_Value_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Form_ValueInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 添加一个字段值
        /// </summary>
        public static int Form_Value_Add(Form_ValueInfo model) => EntityTable<Form_ValueInfo>.Add(model);

        /// <summary>
        /// 删除某表单某条内容的全部字段值
        /// </summary>
        public static int Form_Value_Delete(int formId, int contentId) => EntityTable<Form_ValueInfo>.Delete("[Form_ID]=" + formId + " AND [Content_ID]=" + contentId);

        /// <summary>
        /// 字段名与字段值分页列表
        /// </summary>
        public static IList<Form_ValueFieldNameInfo> Form_ValueFieldName_Search_Reader(int count, int pagesize, int pageno, string where, string orderby, string sort) =>
            EntityTable<Form_ValueFieldNameInfo>.Read("SELECT [Form_ID],[Content_ID],[Field_Name] AS [FieldName],[Field_Value] AS [FieldValue] FROM " + EntityTable<Form_ValueInfo>.Table + EntityTable<Form_ValueInfo>.Where(where) + EntityTable<Form_ValueInfo>.Order(orderby, sort), pagesize, pageno);
    }
}
