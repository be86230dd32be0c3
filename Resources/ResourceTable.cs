using System.Collections.Generic;

namespace ResourceStrings
{
    /// <summary>
    /// 支付宝返回页（Plugin.Orders.Alipay.Return_Url）使用的字符串表
    /// </summary>
    public static class ResourceTable
    {
        private static readonly Dictionary<int, string> _table = new Dictionary<int, string>
        {
            { 15648, "out_trade_no" },
            { 15676, "订单不存在！" },
            { 15692, "支付方式不存在！" },
            { 15712, "Alipay" },
            { 15728, "支付方式不匹配" },
            { 15746, "/xml" }, // 支付配置 PayCode 的根节点（同 Trade_create）
            { 15760, "key" },
            { 15770, "partner" },
            { 15788, "account" }, // 卖家支付宝帐号节点（同 Trade_create）
            { 15814, "参数错误" },
            { 15826, "notify_id" },
            { 15848, "sign" },
            { 16102, "支付成功，谢谢惠顾！" },
            { 16126, "验证失败" },
            { 16138, "没有返回参数！" },
        };

        /// <summary>
        /// 按编号取字符串，未知编号返回空串
        /// </summary>
        public static string Get(int id)
        {
            string value;
            return _table.TryGetValue(id, out value) ? value : "";
        }
    }
}
