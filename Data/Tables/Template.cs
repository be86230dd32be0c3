using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 模板表
    /// </summary>
    public static class Template
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Template_Add(TemplateInfo model) => EntityTable<TemplateInfo>.Add(model);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Template_SearchCount(string where) => EntityTable<TemplateInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<TemplateInfo> Template_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<TemplateInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Template_Update(TemplateInfo model) => EntityTable<TemplateInfo>.Update(model);

        /// <summary>
        /// 按条件计数（Template_SearchCount 的另一名称）
        /// </summary>
        public static int Template_Count_Int(string where) => EntityTable<TemplateInfo>.Count(where);

        /// <summary>
        /// 取某语言版本的模板，没有时返回 null
        /// </summary>
        public static TemplateInfo Template_GetModel_ByLanguageId(int languageId) => EntityTable<TemplateInfo>.First("[Language_Id]=" + languageId, "");
    }
}
