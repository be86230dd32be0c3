using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 会员类型表
    /// </summary>
    public static class UserType
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int UserType_Add(UserTypeInfo model) => EntityTable<UserTypeInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static UserTypeInfo UserType_GetModel(int id) => EntityTable<UserTypeInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int UserType_SearchCount(string where) => EntityTable<UserTypeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<UserTypeInfo> UserType_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<UserTypeInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int UserType_Update(UserTypeInfo model) => EntityTable<UserTypeInfo>.Update(model);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int UserType_Delete(int id, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.Delete(EntityTable<UserTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int UserType_Delete(string ids, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.Delete(EntityTable<UserTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserType_Used(int id, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.SetBool("IsUsed", true, EntityTable<UserTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserType_Used(string ids, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.SetBool("IsUsed", true, EntityTable<UserTypeInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserType_NoUsed(int id, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.SetBool("IsUsed", false, EntityTable<UserTypeInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsUsed 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int UserType_NoUsed(string ids, int is_all, int webGroupId) => EntityTable<UserTypeInfo>.SetBool("IsUsed", false, EntityTable<UserTypeInfo>.Ids(ids, webGroupId));
    }
}
