using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 表单字段表
    /// </summary>
    public static class Form_Field
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Form_Field_Add(Form_FieldInfo model) => EntityTable<Form_FieldInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static Form_FieldInfo Form_Field_GetModel(int id) => EntityTable<Form_FieldInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Form_Field_SearchCount(string where) => EntityTable<Form_FieldInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Form_FieldInfo> Form_Field_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Form_FieldInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Form_Field_Update(Form_FieldInfo model) => EntityTable<Form_FieldInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Form_Field_GetMaxOrderID(string where) => EntityTable<Form_FieldInfo>.MaxOrder(where);

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable Form_Field_Search(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Form_FieldInfo>.Search(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Form_Field_MoveSort(int id, int step, int lang, bool up) => EntityTable<Form_FieldInfo>.MoveSort(id, up ? "up" : "down", step, lang, "Form_ID");

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Form_Field_MoveSort(int id, string dir, int step, int lang) => EntityTable<Form_FieldInfo>.MoveSort(id, dir, step, lang, "Form_ID");

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动一位
        /// </summary>
        public static int Form_Field_MoveSort(int id, string dir, int lang) => EntityTable<Form_FieldInfo>.MoveSort(id, dir, 1, lang, "Form_ID");
    }
}
