// 支付宝接口类的替身（stand-in for the Alipay SDK: Config, Submit, Notify）：请求照支付宝规则排序签名（MD5），
// 服务器端调用（发货确认、notify_verify）不连网，由 PaymentGateway 答复：未登记为已支付的交易一律失败。
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Plugin.Orders.Alipay
{
    /// <summary>
    /// 支付宝配置：合作者身份、密钥、卖家帐号、站点地址（返回/通知页 = 站点地址 + alipay/页名，根目录的 return_url.aspx 是财付通的）
    /// </summary>
    public class Config
    {
        private string key = "", partner = "", sellerEmail = "", webUrl = "";

        /// <summary>
        /// 安全检验码
        /// </summary>
        public string Key { get { return key; } set { key = value ?? ""; } }

        /// <summary>
        /// 合作者身份 ID
        /// </summary>
        public string Partner { get { return partner; } set { partner = value ?? ""; } }

        /// <summary>
        /// 卖家支付宝帐号
        /// </summary>
        public string Seller_email { get { return sellerEmail; } set { sellerEmail = value ?? ""; } }

        /// <summary>
        /// 站点地址
        /// </summary>
        public string Web_url { get { return webUrl; } set { webUrl = value ?? ""; } }

        /// <summary>
        /// 参数编码
        /// </summary>
        public string Input_charset { get { return "utf-8"; } }

        /// <summary>
        /// 页面跳转同步通知页
        /// </summary>
        public string Return_url { get { return Web_url + "alipay/return_url.aspx"; } }

        /// <summary>
        /// 服务器异步通知页
        /// </summary>
        public string Notify_url { get { return Web_url + "alipay/notify_url.aspx"; } }

        /// <summary>
        /// 网关地址（替身：由设置指向本机）
        /// </summary>
        public string Gateway { get { return PaymentGateway.Url("https://mapi.alipay.com/gateway.do"); } }
    }

    /// <summary>
    /// 支付宝请求：签名并生成提交表单，或（替身）向网关发服务器端请求
    /// </summary>
    public class Submit
    {
        private readonly Config config;

        public Submit(Config config)
        {
            this.config = config;
        }

        /// <summary>
        /// 签名：去掉空值与 sign/sign_type，按参数名排序拼成 k=v&amp;…，接上密钥取 MD5（小写）
        /// </summary>
        public static string BuildMysign(IDictionary<string, string> para, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in new SortedDictionary<string, string>(FilterPara(para), StringComparer.Ordinal))
            {
                sb.Append(sb.Length > 0 ? "&" : "").Append(item.Key).Append('=').Append(item.Value);
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString() + key));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 去掉空值与签名参数
        /// </summary>
        public static Dictionary<string, string> FilterPara(IDictionary<string, string> para)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in para)
            {
                string k = item.Key == null ? "" : item.Key.ToLower();
                if (k != "sign" && k != "sign_type" && !string.IsNullOrEmpty(item.Value))
                {
                    result.Add(item.Key, item.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// 已签名的请求参数
        /// </summary>
        private Dictionary<string, string> BuildRequestPara(SortedDictionary<string, string> sParaTemp)
        {
            Dictionary<string, string> para = FilterPara(sParaTemp);
            para.Add("sign", BuildMysign(para, config.Key));
            para.Add("sign_type", "MD5");
            return para;
        }

        /// <summary>
        /// 生成自动提交到支付宝网关的表单 HTML
        /// </summary>
        public string BuildRequest(SortedDictionary<string, string> sParaTemp, string strMethod, string strButtonValue)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form id=\"alipaysubmit\" name=\"alipaysubmit\" action=\"" + config.Gateway + "?_input_charset=" + config.Input_charset + "\" method=\"" + HttpUtility.HtmlAttributeEncode(strMethod) + "\">");
            foreach (KeyValuePair<string, string> item in BuildRequestPara(sParaTemp))
            {
                sb.Append("<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(item.Key) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"/>");
            }
            sb.Append("<input type=\"submit\" value=\"" + HttpUtility.HtmlAttributeEncode(strButtonValue) + "\" style=\"display:none;\"></form>");
            sb.Append("<script>document.forms['alipaysubmit'].submit();</script>");
            return sb.ToString();
        }

        /// <summary>
        /// 服务器端请求（替身：不连网）：交易登记为已支付时答 is_success=T，否则 F
        /// </summary>
        public string BuildRequest(SortedDictionary<string, string> sParaTemp)
        {
            BuildRequestPara(sParaTemp);
            string no = sParaTemp.ContainsKey("trade_no") ? sParaTemp["trade_no"] : sParaTemp.ContainsKey("out_order_no") ? sParaTemp["out_order_no"] : "";
            return PaymentGateway.Find(no) != null
                ? "<?xml version=\"1.0\" encoding=\"utf-8\"?><alipay><is_success>T</is_success></alipay>"
                : "<?xml version=\"1.0\" encoding=\"utf-8\"?><alipay><is_success>F</is_success><error>TRADE_NOT_EXIST</error></alipay>";
        }
    }

    /// <summary>
    /// 支付宝通知/返回验证：核对签名，再（替身）向网关核对通知号
    /// </summary>
    public class Notify
    {
        private readonly Config config;

        public Notify(Config config)
        {
            this.config = config;
        }

        /// <summary>
        /// 签名相符且通知号是网关为该订单发出的（替身：测试登记为已支付）才返回 true
        /// </summary>
        public bool Verify(SortedDictionary<string, string> inputPara, string notify_id, string sign)
        {
            if (inputPara == null || string.IsNullOrEmpty(sign) || string.IsNullOrEmpty(notify_id) || config.Key == "")
            {
                return false;
            }
            if (!string.Equals(Submit.BuildMysign(inputPara, config.Key), sign, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string[] trade = PaymentGateway.Find(notify_id);
            string no;
            return trade != null && inputPara.TryGetValue("out_trade_no", out no) && trade[0] == no;
        }
    }
}
