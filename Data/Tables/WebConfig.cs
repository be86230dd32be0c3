using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 分站配置（XML）表
    /// </summary>
    public static class WebConfig
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int WebConfig_Add(WebConfigInfo model) => EntityTable<WebConfigInfo>.Add(model);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<WebConfigInfo> WebConfig_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<WebConfigInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 按类型、分站、语言取配置，没有时返回 null
        /// </summary>
        public static WebConfigInfo WebConfig_GetModel(string type, int webGroupId, int languageId) => EntityTable<WebConfigInfo>.First("[Type]=@Type AND [WebGroup_Id]=" + webGroupId + " AND [Language_Id]=" + languageId, "", DbHelper.MakeInParam("@Type", type));
    }
}
