using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 广告位（广告方案）表
    /// </summary>
    public static class AdPlan
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int AdPlan_Add(AdPlanInfo model) => EntityTable<AdPlanInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static AdPlanInfo AdPlan_GetModel(int id) => EntityTable<AdPlanInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int AdPlan_SearchCount(string where) => EntityTable<AdPlanInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<AdPlanInfo> AdPlan_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<AdPlanInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int AdPlan_Update(AdPlanInfo model) => EntityTable<AdPlanInfo>.Update(model);

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）删除，webGroupId&gt;0 时只删该分站的
        /// </summary>
        public static int AdPlan_Delete(string ids, int is_all, int webGroupId) => EntityTable<AdPlanInfo>.Delete(EntityTable<AdPlanInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int AdPlan_Show(int id, int is_all, int webGroupId) => EntityTable<AdPlanInfo>.SetBool("IsShow", true, EntityTable<AdPlanInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 true，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int AdPlan_Show(string ids, int is_all, int webGroupId) => EntityTable<AdPlanInfo>.SetBool("IsShow", true, EntityTable<AdPlanInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int AdPlan_Hide(int id, int is_all, int webGroupId) => EntityTable<AdPlanInfo>.SetBool("IsShow", false, EntityTable<AdPlanInfo>.Ids(id.ToString(), webGroupId));

        /// <summary>
        /// 按编号（或逗号分隔的编号列表）把 IsShow 设为 false，webGroupId&gt;0 时只改该分站的
        /// </summary>
        public static int AdPlan_Hide(string ids, int is_all, int webGroupId) => EntityTable<AdPlanInfo>.SetBool("IsShow", false, EntityTable<AdPlanInfo>.Ids(ids, webGroupId));
    }
}
