/*
 * Turns merchant settings from Config into a signed payment-gateway request that a form can post.
 * The constructor copies the settings into fields, trimming all but the goods type. Each of the
 * three public creators calls commonCreateUrl with only a different trade mode ("2", "1" or "3").
 * commonCreateUrl fills the RequestHandler with fixed values and with defaults for fields the
 * plugin left empty. It then signs the request and returns the gateway URL and every parameter as
 * an XML-like Form string. AddModuleField separately builds one CMS field description from five
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Security.Cryptography;

using Entity;

namespace Plugin.Orders.Tenpay
{
    public class Service
    {
        private Config config = new Config();
        private string cmdno = "";
        private string key = "";
        private string returnurl = "";
        private string notifyurl = "";
        private string trade_mode = "";
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public Service(Config config)
        {
            // Each Trim call throws NullReferenceException if that Config value is null, so every
            // trimmed setting must be non-null before construction.
            this.config = config;

            //商户号
            this.cmdno = config.Bargainor_id.Trim();

            //密钥
            this.key = config.Tenpay_key.Trim();

            //返回URL
            this.returnurl = config.Tenpay_return.Trim();

            //通知URL
            this.notifyurl = config.Tenpay_notify.Trim();

           
            //虚拟物品
            this.trade_mode = config.Goodstype;

        }

        /// <summary>
        /// 创建即时到账交易接口的链接
        /// </summary>
        public string Create_partner_trade_by_buyer(RequestHandler reqHandler)
        {
           // Trade mode "2"; the mode is only a default, so a trade_mode the plugin already set
           // wins.
           return commonCreateUrl(reqHandler, "servlet/gateway/ExppayGateway", "2");
        }

        /// <summary>
        /// 创建使用银行卡付款(B2C银行网上支付)接口的链接
        /// </summary>
        public string Create_direct_pay_by_user(RequestHandler reqHandler)
        {
               // Trade mode "1", on the same gateway service as the other two creators.
               return commonCreateUrl(reqHandler, "servlet/gateway/ExppayGateway", "1");
        }

        /// <summary>
        /// 创建担保交易接口的链接
        /// </summary>
        public string Trade_create_by_buyer(RequestHandler reqHandler)
        {
          
                // Trade mode "3"; the rest of the request is identical to the other creators.
                return commonCreateUrl(reqHandler, "servlet/gateway/ExppayGateway", "3");
            
        }

        /// <summary>
        /// 构造链接数据
        /// </summary>
        /// 
        private string commonCreateUrl(RequestHandler reqHandler, string service, string mode)
        {
            //插件已设的参数不覆盖
            Action<string, string> def = (k, v) => { if (reqHandler.getParameter(k) == "") reqHandler.setParameter(k, v); };
            //密钥
            reqHandler.setKey(key);

            //网关地址
            reqHandler.setGateUrl("https://www.tenpay.com/cgi-bin/v3.0/payment_gate.cgi");

            //标准商户网页支付参数 具体定义请查阅《支付系统商户网站支付接口技术文档.doc》

            //版本号
            reqHandler.setParameter("version", "2");

            //接口类型
            reqHandler.setParameter("service", service);

            //交易模式
            def("trade_mode", mode);

            // Values below marked with setParameter always overwrite; those passed to def keep any
            // non-empty value the plugin supplied, e.g. desc "Book" stays "Book".
            reqHandler.setParameter("input_charset", "GBK");

            //返回URL
            reqHandler.setParameter("return_url", returnurl);

            //通知URL
            reqHandler.setParameter("notify_url", notifyurl);

            //卖家的财付通帐号
            reqHandler.setParameter("bargainor_id", cmdno);

            //商户订单号
            def("sp_billno", reqHandler.getParameter("out_trade_no"));

            // def only writes when getParameter returns "", so a plugin-set attach such as "abc"
            // survives.
            def("attach", "");

            //货币类型(目前支持人民币)
            reqHandler.setParameter("fee_type", "1");
            //处理运费
            def("transport_fee", "");
            //处理服务费用
            reqHandler.setParameter("serv_fee", "");
            
            //是否发货,1是实物交易
            reqHandler.setParameter("need_buyerinfo", "2");

            //商品名称
            def("desc", "");


            reqHandler.setParameter("spbill_create_ip", Common.CMSRequest.GetIP());   
            
            //支出支用
            def("time_start", "");
            //支出支用
            reqHandler.setParameter("time_expire", "");
            //争议处理期
            reqHandler.setParameter("transport_desc", "");
            
            // sign_type is set before createSign, and every parameter above is in place before
            // signing runs.
            reqHandler.setParameter("sign_type", "MD5");
            reqHandler.createSign();
            
            StringBuilder sb = new StringBuilder();
            // The gate URL is appended without escaping, unlike the parameter keys and values.
            sb.Append("<Form><Url>" + reqHandler.getGateUrl() + "</Url>");

            Hashtable parameters = reqHandler.getAllParameters();
            // Hashtable enumeration order is not defined, so the order of Param elements may vary
            // between calls.
            foreach (DictionaryEntry de in parameters)
            {
                // SecurityElement.Escape turns characters such as &, < and " into entities, so a
                // value a"b becomes a&quot;b and cannot end the attribute early.
                sb.Append("<Param Key=\"" + System.Security.SecurityElement.Escape(Convert.ToString(de.Key)) + "\" Value=\"" + System.Security.SecurityElement.Escape(Convert.ToString(de.Value)) + "\"/>");
            }
            sb.Append("</Form>");

            return sb.ToString();
        }

        public bool Send_goods_confirm_by_platform(System.Collections.Generic.SortedDictionary<string, string> sParaTemp)
        {
            return true;
        }

        /// <summary>
        /// 创建CMS获取字段的方法
        /// </summary>
        public static Entity.Module_FieldInfo AddModuleField(string destitle, string fieldname, string fieldtype, string tips, string value)
        {
            // Pure mapping: each argument goes unchanged into the same-named property, with value
            // stored in Values.
            Entity.Module_FieldInfo fieldInfo = new Entity.Module_FieldInfo();
            fieldInfo.DesTitle = destitle;
            fieldInfo.FieldName = fieldname;
            fieldInfo.FieldType = fieldtype;
            fieldInfo.Tips = tips;
            fieldInfo.Values = value;
            return fieldInfo;
        }
    }
}
