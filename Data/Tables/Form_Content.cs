using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 表单提交内容表
    /// </summary>
    public static class Form_Content
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Form_Content_Add(Form_ContentInfo model) => EntityTable<Form_ContentInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录（连同字段值 Valuelist），没有时返回 null
        /// </summary>
        public static Form_ContentInfo Form_Content_GetModel(int id)
        {
            Form_ContentInfo model = EntityTable<Form_ContentInfo>.Get(id);
            if (model != null)
            {
                model.Valuelist = Form_Value.Form_ValueFieldName_Search_Reader(1000, 1000, 1, "Content_ID=" + id, "Field_ID", "asc");
            }
            return model;
        }

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Form_Content_SearchCount(string where) => EntityTable<Form_ContentInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Form_ContentInfo> Form_Content_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Form_ContentInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Form_Content_Update(Form_ContentInfo model) => EntityTable<Form_ContentInfo>.Update(model);
    }
}
