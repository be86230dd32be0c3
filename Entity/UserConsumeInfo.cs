/*
 * Records one money movement on a user account: the user, when it happened, the amount, its
 * direction and currency type, where the money went, a related order, a note, the admin and IP
 * that added it, and whether it has been used. Members are plain get/set properties with no
 * checks, so nothing here keeps IncomePayout within its listed codes.
 */
using System;

namespace Entity
{

    /// <summary>
    /// UserConsumeInfo:实体类
    /// </summary>
    [Serializable]
    public class UserConsumeInfo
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
        /// 用户ID
        /// </summary>
        private int _User_ID;
        public int User_ID
        {
            get { return _User_ID; }
            set { _User_ID = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _AddTime;
        public DateTime AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        private float _Money;
        /// <summary>
        /// Amount as a float; the direction of the movement is held separately in IncomePayout.
        /// </summary>
        public float Money
        {
            get { return _Money; }
            set { _Money = value; }
        }

        /// <summary>
        /// 收支（0＝收入，1＝支出，2＝投币）
        /// </summary>
        private int _IncomePayout;
        /// <summary>
        /// An int code whose meanings are listed above; any other int is stored without complaint.
        /// </summary>
        public int IncomePayout
        {
            get { return _IncomePayout; }
            set { _IncomePayout = value; }
        }

        /// <summary>
        /// 货币种类
        /// </summary>
        private int _MoneyType;
        /// <summary>
        /// Currency kind as an int code; this class gives no list of its values.
        /// </summary>
        public int MoneyType
        {
            get { return _MoneyType; }
            set { _MoneyType = value; }
        }

        /// <summary>
        /// 货币去向
        /// </summary>
        private string _Bank;
        public string Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        private int _Order_ID;
        /// <summary>
        /// The property name OrderID differs from its backing field _Order_ID and from the Order_ID
        /// spelling on other classes, so serializers that read fields and serializers that read
        /// properties see different names.
        /// </summary>
        public int OrderID
        {
            get { return _Order_ID; }
            set { _Order_ID = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        private string _Intro;
        public string Intro
        {
            get { return _Intro; }
            set { _Intro = value; }
        }

        /// <summary>
        /// 添加管理员
        /// </summary>
        private string _AdminuserName;
        public string AdminuserName
        {
            get { return _AdminuserName; }
            set { _AdminuserName = value; }
        }

        /// <summary>
        /// 添加者IP
        /// </summary>
        private string _IP;
        /// <summary>
        /// The adding party's IP is kept as a string, so IPv4 and IPv6 text both fit.
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        /// <summary>
        /// 是否已消费（或支取）
        /// </summary>
        private bool _IsConsume;
        /// <summary>
        /// Reads false until set.
        /// </summary>
        public bool IsConsume
        {
            get { return _IsConsume; }
            set { _IsConsume = value; }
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

    }
}
