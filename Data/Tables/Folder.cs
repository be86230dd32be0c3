using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 附件文件夹表
    /// </summary>
    public static class Folder
    {
        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static FolderInfo Folder_GetModel(int id) => EntityTable<FolderInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Folder_SearchCount(string where) => EntityTable<FolderInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<FolderInfo> Folder_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<FolderInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Folder_Update(FolderInfo model) => EntityTable<FolderInfo>.Update(model);

        /// <summary>
        /// 按条件计数（Folder_SearchCount 的另一名称）
        /// </summary>
        public static int Folder_Count(string where) => EntityTable<FolderInfo>.Count(where);

        /// <summary>
        /// 按逗号分隔的编号列表删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Folder_Delete(string ids, int webGroupId) => EntityTable<FolderInfo>.Delete(EntityTable<FolderInfo>.Ids(ids, webGroupId));
    }
}
