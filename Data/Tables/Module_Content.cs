using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 模型内容表
    /// </summary>
    public static class Module_Content
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Module_Content_Add(Module_ContentInfo model) => EntityTable<Module_ContentInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static Module_ContentInfo Module_Content_GetModel(int id) => EntityTable<Module_ContentInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Module_Content_SearchCount(string where) => EntityTable<Module_ContentInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<Module_ContentInfo> Module_Content_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Module_ContentInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Module_Content_Update(Module_ContentInfo model) => EntityTable<Module_ContentInfo>.Update(model);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Module_Content_GetMaxOrderID(string where) => EntityTable<Module_ContentInfo>.MaxOrder(where);

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable Module_Content_Search(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Module_ContentInfo>.Search(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int Module_Content_Delete(int id) => EntityTable<Module_ContentInfo>.Delete(EntityTable<Module_ContentInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按逗号分隔的编号列表删除，moduleId、channelId 大于 0 时再限定模型、栏目
        /// </summary>
        public static int Module_Content_Delete(string ids, int moduleId, int channelId) => EntityTable<Module_ContentInfo>.Delete(EntityTable<Module_ContentInfo>.Ids(ids) + (moduleId > 0 ? " AND [Module_ID]=" + moduleId : "") + (channelId > 0 ? " AND [Channel_ID]=" + channelId : ""));

        /// <summary>
        /// 取单页栏目的内容，没有时返回 null
        /// </summary>
        public static Module_ContentInfo Module_Content_GetModel_Single(int channelId, int webGroupId, int languageId) => EntityTable<Module_ContentInfo>.First("[Channel_ID]=" + channelId + " AND [WebGroup_Id]=" + webGroupId + " AND [Language_Id]=" + languageId, "");

        /// <summary>
        /// 移动排序（同一栏目内）：dir 为 up/down/top/bottom
        /// </summary>
        public static int Module_Content_MoveSort(int id, string dir, int lang) => EntityTable<Module_ContentInfo>.MoveSort(id, dir, 1, lang, "Channel_ID");

        /// <summary>
        /// 设置内容的排序号
        /// </summary>
        public static int Module_Content_UpdateOrder(int id, int order, int lang) => EntityTable<Module_ContentInfo>.Set("[Order_ID]=" + order, "[ID]=" + id);
    }
}
