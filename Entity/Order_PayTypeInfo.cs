/*
 * Describes one payment method offered to buyers: its identifier and display name, its descriptive
 * content, whether it is enabled and whether it takes payment, its fee, code and version. Members
 * are unchecked get/set properties, so strings start as null, flags as false and numbers as zero.
 * OrderInfo stores a PayTypeID and PayTypeName that pair with ID and PayName here.
 */
using System;

namespace Entity
{

    /// <summary>
    /// 支付方式
    /// </summary>
    [Serializable]
    public class Order_PayTypeInfo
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
        /// ＰＡＹ标识
        /// </summary>
        private string _PayType;
        /// <summary>
        /// PayType, PayName and PayCode are three separate strings; this class does not derive any
        /// one of them from another.
        /// </summary>
        public string PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _PayName;
        public string PayName
        {
            get { return _PayName; }
            set { _PayName = value; }
        }

        /// <summary>
        /// 支付内容
        /// </summary>
        private string _Content;
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// 是否开通支付
        /// </summary>
        private bool _IsGetPay;
        /// <summary>
        /// IsGetPay and IsUsed are separate flags, so a method can be enabled with this flag off,
        /// or the other way round.
        /// </summary>
        public bool IsGetPay
        {
            get { return _IsGetPay; }
            set { _IsGetPay = value; }
        }

        /// <summary>
        /// 手续费（元）
        /// </summary>
        private float _Payfees;
        /// <summary>
        /// Fee as a float in the unit named above; OrderInfo.Payfees holds a fee of the same type
        /// on each order.
        /// </summary>
        public float Payfees
        {
            get { return _Payfees; }
            set { _Payfees = value; }
        }

        /// <summary>
        /// 支付代号
        /// </summary>
        private string _PayCode;
        public string PayCode
        {
            get { return _PayCode; }
            set { _PayCode = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _IsUsed;
        public bool IsUsed
        {
            get { return _IsUsed; }
            set { _IsUsed = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        private string _PayVersion;
        /// <summary>
        /// Version kept as a string, so no numeric comparison of versions happens here.
        /// </summary>
        public string PayVersion
        {
            get { return _PayVersion; }
            set { _PayVersion = value; }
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
        /// <summary>
        /// An int that reads zero until set.
        /// </summary>
        public int Order_ID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }
    }
}
