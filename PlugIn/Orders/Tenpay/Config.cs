/*
 * Holds the Tenpay merchant settings used when building or checking Tenpay payment requests.
 * Callers fill the merchant name, merchant id, key and site URL through setters. The return and
 * notify addresses are read-only: each is built on every read by putting Web_url in front of a
 * fixed relative page name. Goodstype takes a numeric code on write and turns it into a category
 * name.
 */
namespace Plugin.Orders.Tenpay
{
    /// <summary>
    /// 财付通支付配置
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 商家名称
        /// </summary>
        private string tenpay;

        /// <summary>
        /// 商家名称
        /// </summary>
        public string Tenpay
        {
            get { return tenpay; }
            set { tenpay = value; }
        }

        /// <summary>
        /// 商家号
        /// </summary>
        private string bargainorId;

        /// <summary>
        /// 商家号
        /// </summary>
        public string Bargainor_id
        {
            get { return bargainorId; }
            set { bargainorId = value; }
        }

        /// <summary>
        /// Tenpay_key
        /// </summary>
        private string tenpayKey;
        /// <summary>
        /// Tenpay_key
        /// </summary>
        public string Tenpay_key
        {
            get { return tenpayKey; }
            set { tenpayKey = value; }
        }

        /// <summary>
        /// 返回url
        /// </summary>
        private string tenpayReturn;
        /// <summary>
        /// tenpay_return
        /// </summary>
        public string Tenpay_return
        {
            get { return Web_url + tenpayReturn; }
        }


        /// <summary>
        /// 通知url
        /// </summary>
        private string tenpayNotify;
        /// <summary>
        /// Tenpay_notify
        /// </summary>
        public string Tenpay_notify
        {
            // Built the same way as Tenpay_return, using "notify_url.aspx" as the fixed page.
            get { return Web_url + tenpayNotify; }
        }

        /// <summary>
        /// 网站url
        /// </summary>
        private string webUrl;
        /// <summary>
        /// Web_url
        /// </summary>
        public string Web_url
        {
            get { return webUrl; }
            set { webUrl = value; }
        }

        /// <summary>
        /// 商品类型
        /// </summary>
        private string goodstype;
        /// <summary>
        /// Goodstype
        /// </summary>
        public string Goodstype
        {
            get { return goodstype; }
            // The value is read as a code. "1" maps to "Tangible_goods" and "2" maps to
            // "Buy_points_of_member". Any other input, null included, maps to "Online_goods".
            set
            {
                if (value == "1")
                {
                    goodstype = "Tangible_goods";
                }
                else if (value == "2")
                {
                    goodstype = "Buy_points_of_member";
                }
                else
                {
                    goodstype = "Online_goods";
                }

            }
        }


        /// <summary>
        /// Sets every string to "" except the two fixed page names and goodstype.
        /// </summary>
        public Config()
        {
            tenpay = "";
            bargainorId = "";
            tenpayKey = "";
            tenpayReturn = "return_url.aspx";       //返回通知接口
            tenpayNotify = "notify_url.aspx";      //后台通知接口
            webUrl = "";
            // This writes the field directly and skips the mapping setter. Until a value is
            // assigned, Goodstype therefore returns "1", not a category name.
            goodstype = "1";
        }
    }
}
