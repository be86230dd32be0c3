using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 栏目表
    /// </summary>
    public static class Channel
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Channel_Add(ChannelInfo model) => EntityTable<ChannelInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static ChannelInfo Channel_GetModel(int id) => EntityTable<ChannelInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Channel_SearchCount(string where) => EntityTable<ChannelInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<ChannelInfo> Channel_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ChannelInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Channel_Update(ChannelInfo model) => EntityTable<ChannelInfo>.Update(model);

        /// <summary>
        /// 按条件计数（Channel_SearchCount 的另一名称）
        /// </summary>
        public static int Channel_Count(string where) => EntityTable<ChannelInfo>.Count(where);

        /// <summary>
        /// 按条件取最大排序号
        /// </summary>
        public static int Channel_GetMaxOrderID(string where) => EntityTable<ChannelInfo>.MaxOrder(where);

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable Channel_Search(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<ChannelInfo>.Search(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 移动排序：up 为真时上移 step 位，否则下移
        /// </summary>
        public static int Channel_MoveSort(int id, int step, int lang, bool up) => EntityTable<ChannelInfo>.MoveSort(id, up ? "up" : "down", step, lang, "P_ID");

        /// <summary>
        /// 移动排序：dir 为 up/down/top/bottom，移动 step 位
        /// </summary>
        public static int Channel_MoveSort(int id, string dir, int step, int lang) => EntityTable<ChannelInfo>.MoveSort(id, dir, step, lang, "P_ID");

        /// <summary>
        /// 按调用标识、分站、语言取栏目，没有时返回 null
        /// </summary>
        public static ChannelInfo Channel_GetModel(string index, int webGroupId, int languageId) => EntityTable<ChannelInfo>.First("[Index]=@Index AND [WebGroup_Id]=" + webGroupId + " AND [Language_Id]=" + languageId, "", DbHelper.MakeInParam("@Index", index));

        /// <summary>
        /// 栏目内容数加一
        /// </summary>
        public static int Channel_AddItemCount(int id) => EntityTable<ChannelInfo>.Set("[ItemCount]=[ItemCount]+1", "[ID]=" + id);

        /// <summary>
        /// 栏目内容数减一（不小于 0）
        /// </summary>
        public static int Channel_DelItemCount(int id) => EntityTable<ChannelInfo>.Set("[ItemCount]=[ItemCount]-1", "[ID]=" + id + " AND [ItemCount]>0");

        /// <summary>
        /// 按逗号分隔的编号列表删除栏目，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Channel_Delete(string ids, int is_all, int webGroupId) => EntityTable<ChannelInfo>.Delete(EntityTable<ChannelInfo>.Ids(ids, webGroupId));
    }
}
