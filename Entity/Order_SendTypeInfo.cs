/*
 * Describes one delivery method: its name and description, a local and a non-local fee, whether
 * cash on delivery is allowed, whether insurance is offered and at what rate, and whether the
 * method is enabled. The class only stores these values; no member works out a fee from them.
 * Properties have no checks, so ints default to zero and flags to false.
 */
using System;

namespace Entity
{

    /// <summary>
    /// Order_SendTypeInfo:快递方式实体类
    /// </summary>
    [Serializable]
    public class Order_SendTypeInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 配送名称
        /// </summary>
        private string _TypeName;
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        /// <summary>
        /// 配送内容
        /// </summary>
        private string _Content;
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// 本地配送费用
        /// </summary>
        private int _Price;
        /// <summary>
        /// Price and OwerPrice are whole-number fees; nothing in this class chooses which one
        /// applies to an order.
        /// </summary>
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        /// <summary>
        /// 外部配送费用
        /// </summary>
        private int _OwerPrice;
        public int OwerPrice
        {
            get { return _OwerPrice; }
            set { _OwerPrice = value; }
        }

        /// <summary>
        /// 是否货到付款
        /// </summary>
        private bool _IsGetPay;
        /// <summary>
        /// This IsGetPay marks cash on delivery for the delivery method; the property of the same
        /// name on Order_PayTypeInfo is a separate flag on a payment method.
        /// </summary>
        public bool IsGetPay
        {
            get { return _IsGetPay; }
            set { _IsGetPay = value; }
        }

        /// <summary>
        /// 是否可以保价
        /// </summary>
        private bool _IsInsured;
        public bool IsInsured
        {
            get { return _IsInsured; }
            set { _IsInsured = value; }
        }

        /// <summary>
        /// 保价费用（百分比）
        /// </summary>
        private int _InsuredPrice;
        /// <summary>
        /// Held as a whole-number percentage, so a value of 2 means 2 percent; a fractional rate
        /// such as 1.5 cannot be stored.
        /// </summary>
        public int InsuredPrice
        {
            get { return _InsuredPrice; }
            set { _InsuredPrice = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _IsUsed;
        /// <summary>
        /// Independent of every other field here, so clearing it leaves the fees and flags
        /// unchanged.
        /// </summary>
        public bool IsUsed
        {
            get { return _IsUsed; }
            set { _IsUsed = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _Addtime;
        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        /// <summary>
        /// 站点群ID
        /// </summary>
        private int _WebGroup_Id;
        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        /// <summary>
        /// 语言ID
        /// </summary>
        private int _Language_Id;
        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

        /// <summary>
        /// 订单ID（保留）
        /// </summary>
        private int _Order_ID;
        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }

    }
}
