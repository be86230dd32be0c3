using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 管理员表
    /// </summary>
    public static class AdminUser
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int AdminUser_Add(AdminUserInfo model) => EntityTable<AdminUserInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static AdminUserInfo AdminUser_GetModel(int id) => EntityTable<AdminUserInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int AdminUser_SearchCount(string where) => EntityTable<AdminUserInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<AdminUserInfo> AdminUser_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<AdminUserInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int AdminUser_Update(AdminUserInfo model) => EntityTable<AdminUserInfo>.Update(model);

        /// <summary>
        /// 按编号删除一条记录
        /// </summary>
        public static int AdminUser_Delete(int id) => EntityTable<AdminUserInfo>.Delete(EntityTable<AdminUserInfo>.Ids(id.ToString()));

        /// <summary>
        /// 用户名已有的个数
        /// </summary>
        public static int AdminUser_Check_HaveUserName(string userName) => EntityTable<AdminUserInfo>.Count("[Username]=@Username", DbHelper.MakeInParam("@Username", userName));

        /// <summary>
        /// 删除某管理组的全部管理员
        /// </summary>
        public static int AdminUser_Delete_Group(int groupId) => AdminUser_Delete_Group(groupId.ToString());

        /// <summary>
        /// 删除若干管理组（逗号分隔的编号列表）的全部管理员
        /// </summary>
        public static int AdminUser_Delete_Group(string groupIds) => EntityTable<AdminUserInfo>.Delete("[GroupId] IN (SELECT [Id] FROM " + EntityTable<AdminGroupInfo>.Table + " WHERE " + EntityTable<AdminGroupInfo>.Ids(groupIds) + ")");

        /// <summary>
        /// 管理员连管理组（别名 u、g）计数
        /// </summary>
        public static int AdminUser_SearchCount_JoinGroup(string where) => Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM " + JoinGroup + EntityTable<AdminUserInfo>.Where(where)));

        /// <summary>
        /// 管理员连管理组（别名 u、g）分页列表，有管理组时 GroupName 取自管理组
        /// </summary>
        public static IList<AdminUserInfo> AdminUser_Search_JoinGroup_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) =>
            EntityTable<AdminUserInfo>.Read("SELECT u.*, g.[GroupName] AS [GroupName] FROM " + JoinGroup + EntityTable<AdminUserInfo>.Where(where) + EntityTable<AdminUserInfo>.Order(orderby, sort), pagesize, pageno);

        /// <summary>
        /// 管理员表 u 左连管理组表 g
        /// </summary>
        private static string JoinGroup => EntityTable<AdminUserInfo>.Table + " u LEFT JOIN " + EntityTable<AdminGroupInfo>.Table + " g ON u.[GroupId]=g.[Id]";
    }
}
