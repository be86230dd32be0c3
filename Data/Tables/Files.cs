using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 附件表
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Files_Add(FilesInfo model) => EntityTable<FilesInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static FilesInfo Files_GetModel(int id) => EntityTable<FilesInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int Files_SearchCount(string where) => EntityTable<FilesInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<FilesInfo> Files_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<FilesInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int Files_Update(FilesInfo model) => EntityTable<FilesInfo>.Update(model);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int Files_Delete(int id) => EntityTable<FilesInfo>.Delete(EntityTable<FilesInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按逗号分隔的编号列表删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int Files_Delete(string ids, int webGroupId) => EntityTable<FilesInfo>.Delete(EntityTable<FilesInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 把内容编号标记 cid 加到符合条件的附件的 CIDList 上
        /// </summary>
        public static void Files_AddCid(string cid, string where)
        {
            foreach (FilesInfo f in EntityTable<FilesInfo>.List(0, 0, 1, where, "", ""))
            {
                if ((f.CIDList ?? "").IndexOf(cid) < 0)
                {
                    f.CIDList = f.CIDList + cid;
                    EntityTable<FilesInfo>.Update(f);
                }
            }
        }

        /// <summary>
        /// 从符合条件的附件的 CIDList 中去掉内容编号标记 cid
        /// </summary>
        public static void Files_DelCid(string cid, string where)
        {
            foreach (FilesInfo f in EntityTable<FilesInfo>.List(0, 0, 1, where, "", ""))
            {
                if ((f.CIDList ?? "").IndexOf(cid) >= 0)
                {
                    f.CIDList = f.CIDList.Replace(cid, "");
                    EntityTable<FilesInfo>.Update(f);
                }
            }
        }
    }
}
