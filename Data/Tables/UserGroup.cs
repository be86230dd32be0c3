using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 会员组表
    /// </summary>
    public static class UserGroup
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int UserGroup_Add(UserGroupInfo model) => EntityTable<UserGroupInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static UserGroupInfo UserGroup_GetModel(int id) => EntityTable<UserGroupInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int UserGroup_SearchCount(string where) => EntityTable<UserGroupInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<UserGroupInfo> UserGroup_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<UserGroupInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int UserGroup_Update(UserGroupInfo model) => EntityTable<UserGroupInfo>.Update(model);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int UserGroup_Delete(int id, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.Delete(EntityTable<UserGroupInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int UserGroup_Delete(string ids, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.Delete(EntityTable<UserGroupInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserGroup_Used(int id, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.SetBool("IsUsed", true, EntityTable<UserGroupInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserGroup_Used(string ids, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.SetBool("IsUsed", true, EntityTable<UserGroupInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserGroup_NoUsed(int id, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.SetBool("IsUsed", false, EntityTable<UserGroupInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserGroup_NoUsed(string ids, int is_all, int webGroupId) => EntityTable<UserGroupInfo>.SetBool("IsUsed", false, EntityTable<UserGroupInfo>.Ids(ids, webGroupId));
    }
}
