/*
 * Records one payment made against an order: which order, the amount, the card and bank used, when
 * payment was confirmed, who recorded it, and the reference and type of the payment interface. All
 * members are plain get/set properties with no checks; DateTime fields read as DateTime.MinValue
 * and strings as null until set. The order is referred to twice, by the numeric Order_Id and by
 * the Order_No string, and this class does not keep the two in step.
 */
using System;

namespace Entity
{

    /// <summary>
    /// Order_PayInfoInfo:支付信息实体类
    /// </summary>
    [Serializable]
    public class Order_PayInfoInfo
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
        /// 订单ID
        /// </summary>
        private int _Order_Id;
        /// <summary>
        /// The order's numeric key, the counterpart of OrderInfo.ID.
        /// </summary>
        public int Order_Id
        {
            get { return _Order_Id; }
            set { _Order_Id = value; }
        }

        /// <summary>
        /// 订单号码
        /// </summary>
        private string _Order_No;
        public string Order_No
        {
            get { return _Order_No; }
            set { _Order_No = value; }
        }

        /// <summary>
        /// 总金额传入值(份 ＊100了的金额)
        /// </summary>
        private float _Order_Price;
        /// <summary>
        /// A float holding the scaled amount described above: for example, a total of 12.34 is
        /// stored as 1234. Because of float rounding, large scaled values may not be exact
        /// integers.
        /// </summary>
        public float Order_Price
        {
            get { return _Order_Price; }
            set { _Order_Price = value; }
        }

        /// <summary>
        /// 支付卡号
        /// </summary>
        private string _PayCardNo;
        /// <summary>
        /// Card number kept as a string, so leading zeros that an integer would drop are kept.
        /// </summary>
        public string PayCardNo
        {
            get { return _PayCardNo; }
            set { _PayCardNo = value; }
        }

        /// <summary>
        /// 支付银行
        /// </summary>
        private string _PayBrank;
        public string PayBrank
        {
            get { return _PayBrank; }
            set { _PayBrank = value; }
        }

        /// <summary>
        /// 支付内容
        /// </summary>
        private string _PayContent;
        public string PayContent
        {
            get { return _PayContent; }
            set { _PayContent = value; }
        }

        /// <summary>
        /// 确认付款时间
        /// </summary>
        private DateTime _PayTime;
        /// <summary>
        /// PayTime marks confirmation and Addtime marks creation of the record. They are set
        /// separately, so a payment that is not yet confirmed can carry a default PayTime.
        /// </summary>
        public DateTime PayTime
        {
            get { return _PayTime; }
            set { _PayTime = value; }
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
        /// 用户ＩＤ
        /// </summary>
        private int _User_Id;
        public int User_Id
        {
            get { return _User_Id; }
            set { _User_Id = value; }
        }

        /// <summary>
        /// 管理员账号
        /// </summary>
        private string _AdminUserName;
        /// <summary>
        /// Text account of the administrator who entered the record, as opposed to User_Id, the
        /// numeric key of the paying user.
        /// </summary>
        public string AdminUserName
        {
            get { return _AdminUserName; }
            set { _AdminUserName = value; }
        }

        /// <summary>
        /// 支付接口单号
        /// </summary>
        private string _PaySn;
        /// <summary>
        /// PaySn is the reference from the payment interface and PayType names that interface; both
        /// are free strings with no format check here.
        /// </summary>
        public string PaySn
        {
            get { return _PaySn; }
            set { _PaySn = value; }
        }

        /// <summary>
        /// 支付接口类型
        /// </summary>
        private string _PayType;
        public string PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }
    }
}
