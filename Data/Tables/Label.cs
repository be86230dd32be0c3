using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 自定义标签表
    /// </summary>
    public static class Label
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Label_Add(LabelInfo model) => EntityTable<LabelInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static LabelInfo Label_GetModel(int id) => EntityTable<LabelInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Label_SearchCount(string where) => EntityTable<LabelInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<LabelInfo> Label_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<LabelInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Label_Update(LabelInfo model) => EntityTable<LabelInfo>.Update(model);

        /// <summary>
        /// 按逗号分隔的编号列表删除
        /// </summary>
        public static int Label_Delete(string ids) => EntityTable<LabelInfo>.Delete(EntityTable<LabelInfo>.Ids(ids));
    }
}
