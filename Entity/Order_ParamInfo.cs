/*
 * Holds a company's contact and address details as a serializable record of string properties with
 * no checks or defaults, so every field reads null until it is set. Unlike the order classes, it
 * has no ID, site group or language field.
 */
using System;

namespace Entity
{

    /// <summary>
    /// Order_ParamInfo:公司信息
    /// </summary>
    [Serializable]
    public class Order_ParamInfo
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        private string _CompanyName;
        /// <summary>
        /// Company name and contact name are independent strings, and this class requires neither.
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        private string _ContactName;
        public string ContactName
        {
            get { return _ContactName; }
            set { _ContactName = value; }
        }

        /// <summary>
        /// 省份
        /// </summary>
        private string _Province;
        /// <summary>
        /// Province, City, Area and Address match the address fields of OrderInfo in order and
        /// type.
        /// </summary>
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }

        /// <summary>
        /// 城市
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
        /// 详细地址
        /// </summary>
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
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
        /// 常规电话
        /// </summary>
        private string _Tel;
        /// <summary>
        /// Landline and mobile are kept apart, as in OrderInfo, and stored as text so their
        /// formatting is kept.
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

    }
}
