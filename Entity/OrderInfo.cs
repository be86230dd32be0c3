/*
 * Holds one order as a plain serializable record: buyer contact and delivery address, the chosen
 * payment and delivery methods, the price parts, invoice text, payment and shipping flags, and the
 * list of ordered lines. Each member is a field behind a get/set property with no checks, so any
 * value, including a null string, is stored as given. Only StatusName does work: it turns the
 * numeric Status into a display label by way of the OrderStatusEnum names. Productlist starts as
 * an empty list, so lines can be added to a new order without creating the list first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>
    /// OrderInfo:实体类
    /// </summary>
    [Serializable]
    public class OrderInfo
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        private int _ID;
        /// <summary>
        /// Numeric key of the order; NO below is the separate string order number, which the
        /// payment, product and shipping record classes also carry as Order_No.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 订单号码
        /// </summary>
        private string _NO;
        public string NO
        {
            get { return _NO; }
            set { _NO = value; }
        }

        /// <summary>
        /// 商品总价格
        /// </summary>
        private float _ProductPrice;
        /// <summary>
        /// Stored as a float, so amounts carry binary rounding. No property here adds ProductPrice,
        /// ExpressPrice, InsuredPrice and Payfees into TotalPrice; the total is whatever value the
        /// caller sets.
        /// </summary>
        public float ProductPrice
        {
            get { return _ProductPrice; }
            set { _ProductPrice = value; }
        }

        /// <summary>
        /// 总价
        /// </summary>
        private float _TotalPrice;
        public float TotalPrice
        {
            get { return _TotalPrice; }
            set { _TotalPrice = value; }
        }

        /// <summary>
        /// 快递物流费用
        /// </summary>
        private int _ExpressPrice;
        /// <summary>
        /// Held as a whole number (int), unlike the float price fields around it, so a fractional
        /// part of a delivery fee cannot be stored here.
        /// </summary>
        public int ExpressPrice
        {
            get { return _ExpressPrice; }
            set { _ExpressPrice = value; }
        }

        /// <summary>
        /// 是否保价
        /// </summary>
        private bool _IsInsured;
        /// <summary>
        /// Nothing in this class ties this flag to InsuredPrice; the caller sets each one
        /// separately.
        /// </summary>
        public bool IsInsured
        {
            get { return _IsInsured; }
            set { _IsInsured = value; }
        }

        /// <summary>
        /// 保价费用
        /// </summary>
        private float _InsuredPrice;
        public float InsuredPrice
        {
            get { return _InsuredPrice; }
            set { _InsuredPrice = value; }
        }

        /// <summary>
        /// 支付手续费
        /// </summary>
        private float _Payfees;
        /// <summary>
        /// Fee as a float; Order_PayTypeInfo has a Payfees field of the same type.
        /// </summary>
        public float Payfees
        {
            get { return _Payfees; }
            set { _Payfees = value; }
        }


        /// <summary>
        /// 用户名（账号）　百度编辑器payremark
        /// </summary>
        private string _UserName;
        /// <summary>
        /// Account name as text; User_Id further down holds the numeric account key, and this class
        /// does not check the two against each other.
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// 真实姓名  百度编辑器company
        /// </summary>
        private string _TrueName;
        public string TrueName
        {
            get { return _TrueName; }
            set { _TrueName = value; }
        }

        /// <summary>
        /// 座机固话
        /// </summary>
        private string _Tel;
        /// <summary>
        /// Tel, Phone, Fax and Zip are plain strings, so leading zeros and separators are kept
        /// exactly as typed.
        /// </summary>
        public string Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }

        /// <summary>
        /// 手机
        /// </summary>
        private string _Phone;
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }

        /// <summary>
        /// 传真
        /// </summary>
        private string _Fax;
        public string Fax
        {
            get { return _Fax; }
            set { _Fax = value; }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        private string _Zip;
        public string Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }

        /// <summary>
        /// 邮箱　百度编辑器email
        /// </summary>
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// 省份
        /// </summary>
        private string _Province;
        /// <summary>
        /// Province, City, Area and Address together make up the delivery address; each is a free
        /// string with no lookup or check.
        /// </summary>
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }

        /// <summary>
        /// 区市
        /// </summary>
        private string _City;
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        /// <summary>
        /// 区县
        /// </summary>
        private string _Area;
        public string Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        /// <summary>
        /// 配送地址  百度编辑器AddName
        /// </summary>
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// 付款方法ID
        /// </summary>
        private int _PayTypeID;
        /// <summary>
        /// PayTypeID and PayTypeName are stored side by side, so reading the name returns the
        /// stored copy; it is not looked up from the ID.
        /// </summary>
        public int PayTypeID
        {
            get { return _PayTypeID; }
            set { _PayTypeID = value; }
        }

        /// <summary>
        /// 付款方法Name
        /// </summary>
        private string _PayTypeName;
        public string PayTypeName
        {
            get { return _PayTypeName; }
            set { _PayTypeName = value; }
        }

        /// <summary>
        /// 客户留言
        /// </summary>
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// 订单添加时间
        /// </summary>
        private DateTime _Addtime;
        /// <summary>
        /// DateTime is a value type, so an order that was never given a time reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        /// <summary>
        /// 站点群ID
        /// </summary>
        private int _WebGroup_Id;
        /// <summary>
        /// Site group and language IDs appear on most entity classes here and pair the record with
        /// a site group and a language.
        /// </summary>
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
        /// 帐户ID
        /// </summary>
        private int _User_Id;
        public int User_Id
        {
            get { return _User_Id; }
            set { _User_Id = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private int _Status;
        /// <summary>
        /// Raw numeric status. StatusName reads this value on every call, so changing it changes
        /// the returned label with no further step.
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// 状态名
        /// </summary>
        private string _StatusName;
        /// <summary>
        /// The getter builds the label from Status on every read.
        /// </summary>
        public string StatusName
        {
            get 
            {   
                // Stays empty when Status matches none of the OrderStatusEnum values, and an empty
                // value sends the switch below to its default label.
                string _tempstatus = "";
                // Walks every defined value of OrderStatusEnum as an int and keeps the name of the
                // one equal to Status. The loop does not stop at the first match, so if several
                // values matched, the last one would win.
                foreach (int pageType in Enum.GetValues(typeof(OrderStatusEnum)))
                {
                    if (pageType == Status)
                        _tempstatus = Enum.GetName(typeof(OrderStatusEnum), pageType);
                }
                // Maps each enum name to a fixed display label. A name that exists in the enum but
                // is not listed here falls to the default label, as does no match at all. Example:
                // if Status equals the int value of TRADE_CLOSED, _tempstatus becomes
                // "TRADE_CLOSED" and the closed label is returned.
                switch (_tempstatus)
                {
                    // Each case string must match the enum member name exactly, including case,
                    // because a switch on a string compares case-sensitively.
                    case "UnStart": return "新订单";
                    case "WAIT_BUYER_PAY": return "等待买家付款";
                    case "WAIT_SELLER_SEND_GOODS": return "买家已付款，等待发货";
                    case "WAIT_BUYER_CONFIRM_GOODS": return "已发货，等待买家确认收货";
                    case "TRADE_SUCCESS": return "买家已付款";
                    case "TRADE_FINISHED": return "完成";
                    case "TRADE_CLOSED": return "关闭";
                    case "TRADE_PENDING": return "买家已付款，等待卖家收款";
                    case "WAIT_SELLER_AGREE": return "买家申请退款";
                    case "SELLER_REFUSE_BUYER": return "卖家拒绝买家的退款条件";
                    case "WAIT_BUYER_RETURN_GOODS": return "等待买家退货中";//卖家并没有相关派发或发货信息
                    case "WAIT_SELLER_CONFIRM_GOODS": return "等待卖家确认收货中";//卖家已经拿到派发信息
                    case "REFUND_SUCCESS": return "退款成功";
                    case "REFUND_CLOSED": return "退款关闭";
                    case "REFUND_BEGIN": return "收到买家退货";//收到买家货物
                    case "SEND_BEGIN": return "已发货";//回填物流单已打印
                    case "CLOSED": return "取消";
                    default: return "异常状态";
                }
            }
            set { _StatusName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _StatusInfo;
        /// <summary>
        /// Free-text note stored next to the status; the StatusName getter never reads it.
        /// </summary>
        public string StatusInfo
        {
            get { return _StatusInfo; }
            set { _StatusInfo = value; }
        }

        /// <summary>
        /// 送货方式ID
        /// </summary>
        private int _SendTypeID;
        /// <summary>
        /// SendTypeID and SendTypeName are stored as a pair, like the payment pair, so the name is
        /// a kept copy and is not resolved from the ID.
        /// </summary>
        public int SendTypeID
        {
            get { return _SendTypeID; }
            set { _SendTypeID = value; }
        }

        /// <summary>
        /// 送货方式名称
        /// </summary>
        private string _SendTypeName;
        public string SendTypeName
        {
            get { return _SendTypeName; }
            set { _SendTypeName = value; }
        }

        /// <summary>
        /// 用户配送时间（物流配送期望值）　百度编辑器shippingtime
        /// </summary>
        private string _SendTime;
        /// <summary>
        /// Kept as a string, not a DateTime, so a requested delivery window in any wording can be
        /// stored; no parsing happens here.
        /// </summary>
        public string SendTime
        {
            get { return _SendTime; }
            set { _SendTime = value; }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        private string _InvoiceTop;
        /// <summary>
        /// Invoice heading and content are free text with no format check.
        /// </summary>
        public string InvoiceTop
        {
            get { return _InvoiceTop; }
            set { _InvoiceTop = value; }
        }

        /// <summary>
        /// 发票内容
        /// </summary>
        private string _InvoiceInfo;
        public string InvoiceInfo
        {
            get { return _InvoiceInfo; }
            set { _InvoiceInfo = value; }
        }

        /// <summary>
        /// 是否付款
        /// </summary>
        private bool _IsPay;
        /// <summary>
        /// IsPay and IsSend are independent flags. Nothing keeps them in line with Status, so code
        /// that changes one must update the others itself.
        /// </summary>
        public bool IsPay
        {
            get { return _IsPay; }
            set { _IsPay = value; }
        }

        /// <summary>
        /// 是否发货
        /// </summary>
        private bool _IsSend;
        public bool IsSend
        {
            get { return _IsSend; }
            set { _IsSend = value; }
        }


        /// <summary>
        /// Starts as an empty List, so Productlist.Add works on a fresh order. The setter replaces
        /// the whole list, and assigning null makes later reads return null.
        /// </summary>
        private IList<Order_ProductInfo> _Productlist = new List<Order_ProductInfo>();
        /// <summary>
        /// 添加订单产品
        /// </summary>
        public IList<Order_ProductInfo> Productlist
        {
            get { return _Productlist; }
            set { _Productlist = value; }
        }

        /// <summary>
        /// 百度编辑器Bank
        /// </summary>
        private string _Bank;
        /// <summary>
        /// Bank and BuyType are extra strings with no logic attached.
        /// </summary>
        public string Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }

        /// <summary>
        /// 百度编辑器InvoiceType
        /// </summary>
        private string _BuyType;
        public string BuyType
        {
            get { return _BuyType; }
            set { _BuyType = value; }
        }
    }
}
