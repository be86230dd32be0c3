using Entity;

namespace Data
{
    /// <summary>
    /// 订单区后台页面另需的读写：快递单模板删除
    /// </summary>
    public static class OrdersNeeds
    {
        /// <summary>
        /// 按逗号分隔的编号列表删除本站的快递单模板
        /// </summary>
        public static int ExpressTemplate_Delete(string ids, int webGroupId) => EntityTable<ExpressTemplateInfo>.Delete(EntityTable<ExpressTemplateInfo>.Ids(ids, webGroupId));
    }
}
