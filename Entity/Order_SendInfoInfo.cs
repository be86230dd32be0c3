/*
 * Records one shipment made for an order: the courier company and its tracking number, the freight
 * charge, a note, when the goods were sent, when the record was added and who added it. Properties
 * are plain get/set pairs with no validation. The record refers to its order by both Order_Id and
 * Order_No, and to the delivery method by the name in SendType, not by an ID.
 */
using System;

namespace Entity
{

    /// <summary>
    ///发货单信息数据实体类
    /// </summary>
    [Serializable]
    public class Order_SendInfoInfo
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
        /// 快递单公司　百度编辑器Sendtype
        /// </summary>
        private string _ExpressCompany;
        /// <summary>
        /// Courier company name as free text.
        /// </summary>
        public string ExpressCompany
        {
            get { return _ExpressCompany; }
            set { _ExpressCompany = value; }
        }

        /// <summary>
        /// 快递物流费用
        /// </summary>
        private int _Express_Price;
        /// <summary>
        /// Freight as an int, like OrderInfo.ExpressPrice, so only whole amounts are held; the
        /// property name adds an underscore that the order's field lacks.
        /// </summary>
        public int Express_Price
        {
            get { return _Express_Price; }
            set { _Express_Price = value; }
        }

        /// <summary>
        /// 快递单号　百度编辑器Sendno
        /// </summary>
        private string _SendNo;
        /// <summary>
        /// Tracking number kept as a string, so letters and leading zeros are kept.
        /// </summary>
        public string SendNo
        {
            get { return _SendNo; }
            set { _SendNo = value; }
        }


        /// <summary>
        /// 备注内容
        /// </summary>
        private string _SendContent;
        public string SendContent
        {
            get { return _SendContent; }
            set { _SendContent = value; }
        }

        /// <summary>
        /// 发货时间
        /// </summary>
        private DateTime _SendTime;
        /// <summary>
        /// Unlike OrderInfo.SendTime, which is a string, this is a DateTime for the moment of
        /// sending, while Addtime is when the record was created.
        /// </summary>
        public DateTime SendTime
        {
            get { return _SendTime; }
            set { _SendTime = value; }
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
        /// Admin account that created the record, distinct from User_Id, the buyer's numeric key.
        /// </summary>
        public string AdminUserName
        {
            get { return _AdminUserName; }
            set { _AdminUserName = value; }
        }

        /// <summary>
        /// 送货方式名称
        /// </summary>
        private string _SendType;
        /// <summary>
        /// Delivery method stored by name only, whereas OrderInfo keeps both SendTypeID and
        /// SendTypeName.
        /// </summary>
        public string SendType
        {
            get { return _SendType; }
            set { _SendType = value; }
        }

    }
}
