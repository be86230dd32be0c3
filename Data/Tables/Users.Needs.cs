using Entity;

namespace Data
{
    /// <summary>
    /// 会员区后台页面另需的读写：站点配置修改、注册字段删除、积分与消费记录删除
    /// </summary>
    public static class UsersNeeds
    {
        /// <summary>
        /// 修改一条站点配置，返回影响行数
        /// </summary>
        public static int WebConfig_Update(WebConfigInfo model) => EntityTable<WebConfigInfo>.Update(model);

        /// <summary>
        /// 删除一个会员注册字段（Form_ID=-1 的字段行）及会员在该字段的值
        /// </summary>
        public static int Form_Field_Delete(int id, int webGroupId)
        {
            int n = EntityTable<Form_FieldInfo>.Delete("[Form_ID]=-1 AND [Webgroup_id]=" + webGroupId + " AND [ID]=" + id);
            if (n > 0)
            {
                EntityTable<Form_ValueInfo>.Delete("[Form_ID]=-1 AND [Field_ID]=" + id);
            }
            return n;
        }

        /// <summary>
        /// 按逗号分隔的编号列表删除本站的积分记录
        /// </summary>
        public static int UserIntegral_Delete(string ids, int webGroupId) => EntityTable<UserIntegralInfo>.Delete(EntityTable<UserIntegralInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 按逗号分隔的编号列表删除本站的消费记录
        /// </summary>
        public static int UserConsume_Delete(string ids, int webGroupId) => EntityTable<UserConsumeInfo>.Delete(EntityTable<UserConsumeInfo>.Ids(ids, webGroupId));
    }
}
