// 财付通接口类的替身（stand-in for the Tenpay SDK: RequestHandler, ResponseHandler, TenpayHttpClient, ClientResponseHandler）：
// 请求照财付通规则签名（MD5 大写），回调核对签名；向网关的查询不连网，由 PaymentGateway 答复：未登记为已支付的交易答“未支付”（不带签名）。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace Plugin.Orders.Tenpay
{
    /// <summary>
    /// 财付通请求：参数、密钥、网关地址、签名、请求 URL
    /// </summary>
    public class RequestHandler
    {
        protected HttpContext httpContext;
        protected Hashtable parameters = new Hashtable();
        private string gateUrl = PaymentGateway.Url("https://www.tenpay.com/cgi-bin/v3.0/payment_gate.cgi");
        private string key = "";

        public RequestHandler(HttpContext httpContext)
        {
            this.httpContext = httpContext;
        }

        /// <summary>
        /// 初始化（清空参数）
        /// </summary>
        public virtual void init()
        {
            parameters.Clear();
        }

        public string getGateUrl()
        {
            return gateUrl;
        }

        /// <summary>
        /// 设网关地址（替身：由设置指向本机）
        /// </summary>
        public void setGateUrl(string gateUrl)
        {
            this.gateUrl = PaymentGateway.Url(gateUrl);
        }

        public void setKey(string key)
        {
            this.key = key ?? "";
        }

        /// <summary>
        /// 取参数，没有为空串
        /// </summary>
        public string getParameter(string parameter)
        {
            return (string)parameters[parameter] ?? "";
        }

        /// <summary>
        /// 设参数（同名覆盖）
        /// </summary>
        public void setParameter(string parameter, string parameterValue)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                parameters[parameter] = parameterValue ?? "";
            }
        }

        public Hashtable getAllParameters()
        {
            return parameters;
        }

        /// <summary>
        /// 按当前参数与密钥生成 sign 参数
        /// </summary>
        public void createSign()
        {
            parameters["sign"] = TenpayUtil.Sign(parameters, key);
        }

        /// <summary>
        /// 带签名的请求 URL
        /// </summary>
        public string getRequestURL()
        {
            createSign();
            StringBuilder sb = new StringBuilder();
            foreach (string k in TenpayUtil.SortedKeys(parameters))
            {
                sb.Append(sb.Length > 0 ? "&" : "").Append(k).Append('=').Append(HttpUtility.UrlEncode((string)parameters[k], Encoding.UTF8));
            }
            return gateUrl + "?" + sb;
        }
    }

    /// <summary>
    /// 财付通页面回调：读取查询串与表单参数，核对签名
    /// </summary>
    public class ResponseHandler
    {
        private readonly Hashtable parameters = new Hashtable();
        private string key = "";

        public ResponseHandler(HttpContext httpContext)
        {
            if (httpContext != null)
            {
                foreach (string k in httpContext.Request.QueryString.AllKeys)
                {
                    if (k != null) parameters[k] = httpContext.Request.QueryString[k];
                }
                foreach (string k in httpContext.Request.Form.AllKeys)
                {
                    if (k != null) parameters[k] = httpContext.Request.Form[k];
                }
            }
        }

        public void setKey(string key)
        {
            this.key = key ?? "";
        }

        public string getParameter(string parameter)
        {
            return (string)parameters[parameter] ?? "";
        }

        /// <summary>
        /// 签名相符且交易号是网关发出的（替身：测试登记为已支付）才返回 true
        /// </summary>
        public bool isTenpaySign()
        {
            return TenpayUtil.IsSigned(parameters, key) && PaymentGateway.Find(getParameter("transaction_id")) != null;
        }
    }

    /// <summary>
    /// 财付通网关查询（替身：不连网，由 PaymentGateway 答复）
    /// </summary>
    public class TenpayHttpClient
    {
        private string reqContent = "";
        private string resContent = "";
        private int timeOut = 60;

        public void setTimeOut(int timeOut)
        {
            this.timeOut = timeOut;
        }

        public void setReqContent(string reqContent)
        {
            this.reqContent = reqContent ?? "";
        }

        public string getResContent()
        {
            return resContent;
        }

        /// <summary>
        /// 查询：交易登记为已支付时答 retcode=0、trade_state=0 并用商户密钥签名；否则答未支付（不带签名）
        /// </summary>
        public bool call()
        {
            int q = reqContent.IndexOf('?');
            System.Collections.Specialized.NameValueCollection query = HttpUtility.ParseQueryString(q < 0 ? "" : reqContent.Substring(q + 1), Encoding.UTF8);
            string[] trade = PaymentGateway.Find(query["transaction_id"]) ?? PaymentGateway.Find(query["sp_billno"]) ?? PaymentGateway.Find(query["out_trade_no"]);
            Hashtable answer = new Hashtable();
            if (trade == null)
            {
                answer["retcode"] = "88222014";
                answer["retmsg"] = "unpaid";
            }
            else
            {
                answer["retcode"] = "0";
                answer["trade_state"] = "0";
                answer["sp_billno"] = trade[0];
                answer["out_trade_no"] = trade[0];
                answer["transaction_id"] = trade[1];
                answer["sign"] = TenpayUtil.Sign(answer, trade[2]);
            }
            StringBuilder sb = new StringBuilder("<root>");
            foreach (string k in TenpayUtil.SortedKeys(answer))
            {
                sb.Append("<" + k + ">" + System.Security.SecurityElement.Escape((string)answer[k]) + "</" + k + ">");
            }
            resContent = sb.Append("</root>").ToString();
            return true;
        }
    }

    /// <summary>
    /// 财付通网关应答：解析 XML，核对签名
    /// </summary>
    public class ClientResponseHandler
    {
        private readonly Hashtable parameters = new Hashtable();
        private string key = "";

        /// <summary>
        /// 设置应答 XML（root 下的子节点为参数）
        /// </summary>
        public void setContent(string content)
        {
            parameters.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(content);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                parameters[node.Name] = node.InnerText;
            }
        }

        public void setKey(string key)
        {
            this.key = key ?? "";
        }

        public string getParameter(string parameter)
        {
            return (string)parameters[parameter] ?? "";
        }

        /// <summary>
        /// 签名是否相符
        /// </summary>
        public bool isTenpaySign()
        {
            return TenpayUtil.IsSigned(parameters, key);
        }
    }

    /// <summary>
    /// 财付通签名：去掉空值与 sign，按参数名排序拼成 k=v&amp;…&amp;key=密钥，取 MD5（大写）
    /// </summary>
    public static class TenpayUtil
    {
        public static List<string> SortedKeys(Hashtable parameters)
        {
            List<string> keys = new List<string>();
            foreach (object k in parameters.Keys)
            {
                keys.Add((string)k);
            }
            keys.Sort(StringComparer.Ordinal);
            return keys;
        }

        public static string Sign(Hashtable parameters, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string k in SortedKeys(parameters))
            {
                string v = (string)parameters[k];
                if (k != "sign" && !string.IsNullOrEmpty(v))
                {
                    sb.Append(k).Append('=').Append(v).Append('&');
                }
            }
            sb.Append("key=").Append(key);
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))).Replace("-", "").ToUpper();
            }
        }

        public static bool IsSigned(Hashtable parameters, string key)
        {
            string sign = (string)parameters["sign"];
            return !string.IsNullOrEmpty(sign) && key != "" && string.Equals(Sign(parameters, key), sign, StringComparison.OrdinalIgnoreCase);
        }
    }
}
