using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 会员表
    /// </summary>
    public static class User
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int User_Add(UserInfo model) => EntityTable<UserInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static UserInfo User_GetModel(int id) => EntityTable<UserInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int User_SearchCount(string where) => EntityTable<UserInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<UserInfo> User_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<UserInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int User_Update(UserInfo model) => EntityTable<UserInfo>.Update(model);

        /// <summary>
        /// 按编号把 IsAct 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Act(int id, int webGroupId) => EntityTable<UserInfo>.SetBool("IsAct", true, EntityTable<UserInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表把 IsAct 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Act(string ids, int webGroupId) => EntityTable<UserInfo>.SetBool("IsAct", true, EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号把 IsClose 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Close(int id, int webGroupId) => EntityTable<UserInfo>.SetBool("IsClose", true, EntityTable<UserInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表把 IsClose 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Close(string ids, int webGroupId) => EntityTable<UserInfo>.SetBool("IsClose", true, EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号把 IsClose 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Open(int id, int webGroupId) => EntityTable<UserInfo>.SetBool("IsClose", false, EntityTable<UserInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表把 IsClose 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Open(string ids, int webGroupId) => EntityTable<UserInfo>.SetBool("IsClose", false, EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号把 IsGag 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Gag(int id, int webGroupId) => EntityTable<UserInfo>.SetBool("IsGag", true, EntityTable<UserInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表把 IsGag 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_Gag(string ids, int webGroupId) => EntityTable<UserInfo>.SetBool("IsGag", true, EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号把 IsGag 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_NoGag(int id, int webGroupId) => EntityTable<UserInfo>.SetBool("IsGag", false, EntityTable<UserInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表把 IsGag 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int User_NoGag(string ids, int webGroupId) => EntityTable<UserInfo>.SetBool("IsGag", false, EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号删除会员（第二个参数各调用方含义不同，不用）
        /// </summary>
        public static int User_Delete(int id, int n) => EntityTable<UserInfo>.Delete(EntityTable<UserInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按逗号分隔的编号列表删除会员，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int User_Delete(string ids, int webGroupId) => EntityTable<UserInfo>.Delete(EntityTable<UserInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按用户名取会员（webGroupId&gt;0 时限定分站），没有时返回 null
        /// </summary>
        public static UserInfo User_GetModel(string userName, int webGroupId) => EntityTable<UserInfo>.First("[UserName]=@UserName" + (webGroupId > 0 ? " AND [WebGroup_Id]=" + webGroupId : ""), "", DbHelper.MakeInParam("@UserName", userName));
    }
}
