namespace Entity
{
    /// <summary>
    /// Values are set explicitly, so renumbering a member changes what any stored integer maps back
    /// to. UnStart is 0, which makes it the value of an unassigned field of this type.
    /// </summary>
    public enum OrderStatusEnum
    {
        /// <summary>
        /// Codes 1 to 13 run without gaps, then jump to 80, 81 and 99, so a range test such as
        /// value &lt;= 13 leaves those three out.
        /// </summary>
        UnStart = 0,
        /// <summary>
        /// 等待买家付款
        /// </summary>
        WAIT_BUYER_PAY = 1,
        /// <summary>
        /// 等待卖家发货
        /// </summary>
        WAIT_SELLER_SEND_GOODS = 2,
        /// <summary>
        /// 等待买家确认收货
        /// </summary>
        WAIT_BUYER_CONFIRM_GOODS = 3,
        /// <summary>
        /// 交易成功(使用担保交易或即时到账交易，且买家已经确认收货。)
        /// </summary>
        TRADE_SUCCESS = 4,
        /// <summary>
        /// 交易成功(标准双接口交易，且买家已经确认收货；或确认收货超时三个月。)
        /// </summary>
        TRADE_FINISHED = 5,
        /// <summary>
        /// 已关闭(指交易不成功，交易中的资金退还给买家，该交易结束。)
        /// </summary>
        TRADE_CLOSED = 6,
        /// <summary>
        /// 支付宝处理中(买家已付款，请耐心等待支付宝这边处理完，交易会对款项进行网上转支付。在支付成功，交易未关闭的情况下，调用查询订单状态接口会返回该状态。)
        /// </summary>
        TRADE_PENDING = 7,

        /// <summary>
        /// （退款）等待卖家同意
        /// </summary>
        WAIT_SELLER_AGREE = 8,
        /// <summary>
        /// （退款）卖家不同意协议
        /// </summary>
        SELLER_REFUSE_BUYER = 9,
        /// <summary>
        /// （退款）等待买家退货
        /// </summary>
        WAIT_BUYER_RETURN_GOODS = 10,
        /// <summary>
        /// （退款）等待卖家收货
        /// </summary>
        WAIT_SELLER_CONFIRM_GOODS = 11,
        /// <summary>
        /// （退款）退款成功
        /// </summary>
        REFUND_SUCCESS = 12,
        /// <summary>
        /// （退款）退款关闭
        /// </summary>
        REFUND_CLOSED = 13,

        /// <summary>
        /// 已经申请退货
        /// </summary>
        REFUND_BEGIN = 80,
        /// <summary>
        /// 已经收款，发货流程中
        /// </summary>
        SEND_BEGIN = 81,

        /// <summary>
        /// 已经取消...
        /// </summary>
        CLOSED = 99
    }
}
