/*
 * Represents one line of an order: the product's key, number and name, the quantity and unit
 * price, and a total that is computed, not stored. Each line points back to its order by Order_Id
 * and Order_No, and OrderInfo.Productlist holds a list of them.
 */
using System;

namespace Entity
{

    /// <summary>
    /// Order_ProductInfo:订单产品实体类
    /// </summary>
    [Serializable]
    public class Order_ProductInfo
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
        /// 产品ID
        /// </summary>
        private int _ProductId;
        /// <summary>
        /// Numeric product key, separate from the ProductNo string.
        /// </summary>
        public int ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }

        /// <summary>
        /// 产品编号
        /// </summary>
        private string _ProductNo;
        public string ProductNo
        {
            get { return _ProductNo; }
            set { _ProductNo = value; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        private string _ProductName;
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }

        /// <summary>
        /// 产品数量
        /// </summary>
        private int _ProductNum;
        /// <summary>
        /// Quantity as an int. Zero or negative values are not rejected and feed straight into
        /// TotalPrice.
        /// </summary>
        public int ProductNum
        {
            get { return _ProductNum; }
            set { _ProductNum = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        private float _UnitPrice;
        /// <summary>
        /// Float unit price; TotalPrice multiplies it by ProductNum.
        /// </summary>
        public float UnitPrice
        {
            get { return _UnitPrice; }
            set { _UnitPrice = value; }
        }

        /// <summary>
        /// 总价
        /// </summary>
        public float TotalPrice
        {
            // Computed on every read from the current UnitPrice and ProductNum, so it follows
            // later changes to either: UnitPrice 2.5 and ProductNum 4 give 10. The result is a
            // float product and carries the float rounding of UnitPrice.
            get { return _UnitPrice * _ProductNum; }
            set { _TotalPrice = value; }
        }
        private float _TotalPrice;
    }
}
