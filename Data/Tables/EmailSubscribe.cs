using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 邮件订阅表
    /// </summary>
    public static class EmailSubscribe
    {
        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int EmailSubscribe_Add(EmailSubscribeInfo model) => EntityTable<EmailSubscribeInfo>.Add(model);

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static EmailSubscribeInfo EmailSubscribe_GetModel(int id) => EntityTable<EmailSubscribeInfo>.Get(id);

        /// <summary>
        /// 按条件计数（条件可带 where / and 开头）
        /// </summary>
        public static int EmailSubscribe_SearchCount(string where) => EntityTable<EmailSubscribeInfo>.Count(where);

        /// <summary>
        /// 分页列表
        /// </summary>
        public static IList<EmailSubscribeInfo> EmailSubscribe_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<EmailSubscribeInfo>.List(count, pagesize, pageno, where, orderby, sort);

        /// <summary>
        /// 修改一条记录，返回影响行数
        /// </summary>
        public static int EmailSubscribe_Update(EmailSubscribeInfo model) => EntityTable<EmailSubscribeInfo>.Update(model);

        /// <summary>
        /// 按编号关闭订阅（IsClose 设为 true）；订阅表不分站点与语言，webGroupId、languageId 不限定
        /// </summary>
        public static int EmailSubscribe_Close(int id, int webGroupId, int languageId) => EntityTable<EmailSubscribeInfo>.SetBool("IsClose", true, EntityTable<EmailSubscribeInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按编号开启订阅（IsClose 设为 false）
        /// </summary>
        public static int EmailSubscribe_NoClose(int id, int webGroupId, int languageId) => EntityTable<EmailSubscribeInfo>.SetBool("IsClose", false, EntityTable<EmailSubscribeInfo>.Ids(id.ToString()));

        /// <summary>
        /// 按编号删除订阅
        /// </summary>
        public static int EmailSubscribe_Delete(int id, int webGroupId, int languageId) => EntityTable<EmailSubscribeInfo>.Delete(EntityTable<EmailSubscribeInfo>.Ids(id.ToString()));
    }
}
