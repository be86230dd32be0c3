/*
 * Builds Alipay gateway requests from a caller-supplied sorted parameter dictionary. The
 * constructor copies trimmed partner, seller account, charset, return URL and notify URL values
 * out of a Config. Each request method writes its fixed keys into the caller's dictionary and
 * passes it, with the same Config, to a new Submit. The three trade methods return whatever string
 * the three-argument Submit.BuildRequest produces for method "get". The delivery confirmation
 * instead calls the one-argument BuildRequest, parses the reply as XML and reports whether
 * /alipay/is_success is "T". A static helper fills a Module_FieldInfo describing one configuration
 * field.
 */
namespace Plugin.Orders.Alipay
{
    using System;
    using System.Collections.Generic;
    //接口类相关类

    /// <summary>
    /// 类名：Service
    /// 功能：支付宝各接口构造类
    /// 详细：构造支付宝各接口请求参数
    /// </summary>
    public class Service
    {
        /// <summary>
        /// The constructor replaces this initial instance, so the field holds the caller's Config,
        /// which every method hands to each new Submit.
        /// </summary>
        private Config config = new Config();
        /// <summary>
        /// These cached values are set once in the constructor and never reassigned afterwards, so
        /// changes to the Config object later are not seen by the request methods.
        /// </summary>
        private string _partner = "";
        private string _seller_email = "";
        private string _input_charset = "";
        private string _notify_url = "";
        private string _return_url = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Service(Config config)
        {
            // A null config throws NullReferenceException on the next line. So does a null
            // Partner, Seller_email, Input_charset, Return_url or Notify_url, because Trim is
            // called on each.
            this.config = config;
            //初始化基础配置信息
            this._partner = config.Partner.Trim();
            this._seller_email = config.Seller_email.Trim();
            // The charset is lowercased as well as trimmed, so " UTF-8 " is sent as "utf-8" in the
            // _input_charset parameter.
            this._input_charset = config.Input_charset.Trim().ToLower();
            this._return_url = config.Return_url.Trim();
            this._notify_url = config.Notify_url.Trim();
        }

        #region 担保交易

        /// <summary>
        /// 建立担保交易请求
        /// </summary>
        /// <param name="sParaTemp">请求参数数组</param>
        /// <returns>请求结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Create_partner_trade_by_buyer(SortedDictionary<string, string> sParaTemp)
        {
            //增加基本配置

            //接口名称
            if (sParaTemp.ContainsKey("service"))
            {
                // Checking ContainsKey before Add matters because SortedDictionary.Add throws
                // ArgumentException on a duplicate key. The net effect is an overwrite, so a
                // caller-provided "service" value is always replaced with this method's service
                // name.
                sParaTemp["service"] = "create_partner_trade_by_buyer";
            }
            else
            {
                sParaTemp.Add("service", "create_partner_trade_by_buyer");
            }
            //支付类型
            if (sParaTemp.ContainsKey("payment_type"))
            {
                // payment_type is forced to "1" whatever the caller passed.
                sParaTemp["payment_type"] = "1";
            }
            else
            {
                sParaTemp.Add("payment_type", "1");
            }
            //服务器异步通知页面路径
            if (sParaTemp.ContainsKey("notify_url"))
            {
                // The configured notify URL overwrites any notify_url the caller put in the
                // dictionary; the same holds for return_url, seller_email, partner and
                // _input_charset below.
                sParaTemp["notify_url"] = _notify_url;
            }
            else
            {
                sParaTemp.Add("notify_url", _notify_url);
            }
            //页面跳转同步通知页面路径
            if (sParaTemp.ContainsKey("return_url"))
            {
                sParaTemp["return_url"] = _return_url;
            }
            else
            {
                sParaTemp.Add("return_url", _return_url);
            }
            //卖家支付宝帐户
            if (sParaTemp.ContainsKey("seller_email"))
            {
                sParaTemp["seller_email"] = _seller_email;
            }
            else
            {
                sParaTemp.Add("seller_email", _seller_email);
            }
            //合作者身份ID
            if (sParaTemp.ContainsKey("partner"))
            {
                sParaTemp["partner"] = _partner;
            }
            else
            {
                sParaTemp.Add("partner", _partner);
            }
            //参数编码字符集
            if (sParaTemp.ContainsKey("_input_charset"))
            {
                sParaTemp["_input_charset"] = _input_charset;
            }
            else
            {
                sParaTemp.Add("_input_charset", _input_charset);
            }

            //建立请求
            string sbHtml = "";
            // The request is always built for method "get", with the literal "确认" as the third
            // argument.
            string strMethod = "get";
            Submit submit = new Submit(this.config);
            // The caller's dictionary is mutated in place, so after this returns it still holds
            // the seven keys added above, alongside its own entries.
            sbHtml = submit.BuildRequest(sParaTemp, strMethod, "确认");

            return sbHtml;
        }

        #endregion  //担保交易

        /// <summary>
        /// 建立即时到账交易请求
        /// </summary>
        /// <param name="sParaTemp">请求参数数组</param>
        /// <returns>请求结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Create_direct_pay_by_user(SortedDictionary<string, string> sParaTemp)
        {
            //增加基本配置

            //接口名称
            if (sParaTemp.ContainsKey("service"))
            {
                // Apart from the service name, this method fills the same seven keys with the same
                // values as Create_partner_trade_by_buyer.
                sParaTemp["service"] = "create_direct_pay_by_user";
            }
            else
            {
                sParaTemp.Add("service", "create_direct_pay_by_user");
            }
            //支付类型
            if (sParaTemp.ContainsKey("payment_type"))
            {
                sParaTemp["payment_type"] = "1";
            }
            else
            {
                sParaTemp.Add("payment_type", "1");
            }
            //服务器异步通知页面路径
            if (sParaTemp.ContainsKey("notify_url"))
            {
                sParaTemp["notify_url"] = _notify_url;
            }
            else
            {
                sParaTemp.Add("notify_url", _notify_url);
            }
            //页面跳转同步通知页面路径
            if (sParaTemp.ContainsKey("return_url"))
            {
                sParaTemp["return_url"] = _return_url;
            }
            else
            {
                sParaTemp.Add("return_url", _return_url);
            }
            //卖家支付宝帐户
            if (sParaTemp.ContainsKey("seller_email"))
            {
                sParaTemp["seller_email"] = _seller_email;
            }
            else
            {
                sParaTemp.Add("seller_email", _seller_email);
            }
            //合作者身份ID
            if (sParaTemp.ContainsKey("partner"))
            {
                sParaTemp["partner"] = _partner;
            }
            else
            {
                sParaTemp.Add("partner", _partner);
            }
            //参数编码字符集
            if (sParaTemp.ContainsKey("_input_charset"))
            {
                sParaTemp["_input_charset"] = _input_charset;
            }
            else
            {
                sParaTemp.Add("_input_charset", _input_charset);
            }

            //建立请求
            string sbHtml = "";
            string strMethod = "get";
            Submit submit = new Submit(this.config);
            // The built string is returned unchanged; no reply from Alipay is read here.
            sbHtml = submit.BuildRequest(sParaTemp, strMethod, "确认");

            return sbHtml;
        }

        /// <summary>
        /// 建立双接口交易请求
        /// </summary>
        /// <param name="sParaTemp">请求参数数组</param>
        /// <returns>请求结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Trade_create_by_buyer(SortedDictionary<string, string> sParaTemp)
        {
            //增加基本配置

            //接口名称
            if (sParaTemp.ContainsKey("service"))
            {
                // This is the third trade variant; only the service name differs from the two
                // methods above.
                sParaTemp["service"] = "trade_create_by_buyer";
            }
            else
            {
                sParaTemp.Add("service", "trade_create_by_buyer");
            }
            //支付类型
            if (sParaTemp.ContainsKey("payment_type"))
            {
                sParaTemp["payment_type"] = "1";
            }
            else
            {
                sParaTemp.Add("payment_type", "1");
            }
            //服务器异步通知页面路径
            if (sParaTemp.ContainsKey("notify_url"))
            {
                sParaTemp["notify_url"] = _notify_url;
            }
            else
            {
                sParaTemp.Add("notify_url", _notify_url);
            }
            //页面跳转同步通知页面路径
            if (sParaTemp.ContainsKey("return_url"))
            {
                sParaTemp["return_url"] = _return_url;
            }
            else
            {
                sParaTemp.Add("return_url", _return_url);
            }
            //卖家支付宝帐户
            if (sParaTemp.ContainsKey("seller_email"))
            {
                sParaTemp["seller_email"] = _seller_email;
            }
            else
            {
                sParaTemp.Add("seller_email", _seller_email);
            }
            //合作者身份ID
            if (sParaTemp.ContainsKey("partner"))
            {
                sParaTemp["partner"] = _partner;
            }
            else
            {
                sParaTemp.Add("partner", _partner);
            }
            //参数编码字符集
            if (sParaTemp.ContainsKey("_input_charset"))
            {
                sParaTemp["_input_charset"] = _input_charset;
            }
            else
            {
                sParaTemp.Add("_input_charset", _input_charset);
            }

            //建立请求
            string sbHtml = "";
            string strMethod = "get";
            Submit submit = new Submit(this.config);
            // As with the other trade methods, the sorted dictionary is passed as-is, so keys
            // reach Submit in ordinal key order.
            sbHtml = submit.BuildRequest(sParaTemp, strMethod, "确认");

            return sbHtml;

        }

        #region 发货接口
        /// <summary>
        /// 发货确认接口（双接口）
        /// </summary>
        /// <param name="sParaTemp">请求参数数组</param>
        /// <returns>是否成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Send_goods_confirm_by_platform(SortedDictionary<string, string> sParaTemp)
        {
            //增加基本配置

            //基本参数
            if (sParaTemp.ContainsKey("service"))
            {
                // Unlike the trade methods, this one adds only service, partner and
                // _input_charset. payment_type, notify_url, return_url and seller_email are
                // neither added nor overwritten.
                sParaTemp["service"] = "send_goods_confirm_by_platform";
            }
            else
            {
                sParaTemp.Add("service", "send_goods_confirm_by_platform");
            }
            //合作者身份ID
            if (sParaTemp.ContainsKey("partner"))
            {
                sParaTemp["partner"] = _partner;
            }
            else
            {
                sParaTemp.Add("partner", _partner);
            }
            //参数编码字符集
            if (sParaTemp.ContainsKey("_input_charset"))
            {
                sParaTemp["_input_charset"] = _input_charset;
            }
            else
            {
                sParaTemp.Add("_input_charset", _input_charset);
            }

            // The try covers both the request and the parsing. Any exception, such as a failed
            // call, malformed XML or a missing is_success node, ends in false.
            try
            {
                //解析XML
                Submit submit = new Submit(this.config);
                // This one-argument overload returns a response body that is parsed as XML, unlike
                // the three-argument form used by the trade methods.
                string sxmlHtml = submit.BuildRequest(sParaTemp);
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // A null XmlResolver stops LoadXml from fetching external DTDs or entities
                // referenced by the response.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(sxmlHtml);
                // If the path is absent, SelectSingleNode returns null and reading InnerText
                // throws, which the catch turns into false. For example, a reply of
                // <alipay><is_success>T</is_success></alipay> yields "T".
                string isSuccess = xmlDoc.SelectSingleNode("/alipay/is_success").InnerText;

                // The comparison is exact and case-sensitive, so "F", "t" or " T" all lead to
                // false.
                if (isSuccess == "T")
                {
                    //返回成功处理逻辑
                    return true;
                }
                else
                {
                    //返回失败的处理逻辑
                    return false;
                }
            }
            catch
            {
                // Failures are swallowed without logging, so callers cannot tell a rejected
                // confirmation from a transport or parse error.
                return false;
            }
        }

        /// <summary>
        /// 添加模块自定义配置字段
        /// </summary>
        /// <param name="destitle">字段描述</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="fieldtype">字段类型（singleline、multiline、number）</param>
        /// <param name="tips">提示</param>
        /// <param name="value">字段值或默认值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Entity.Module_FieldInfo AddModuleField(string fieldname, string destitle, string fieldtype, string tips, string value)
        {
            // The method is static and does not touch instance state. Arguments are copied as
            // given, with no check that fieldtype is one of the listed kinds and no handling of
            // null values.
            Entity.Module_FieldInfo fieldinfo = new Entity.Module_FieldInfo();
            fieldinfo.DesTitle = destitle;
            fieldinfo.FieldName = fieldname;
            fieldinfo.FieldType = fieldtype;
            fieldinfo.Tips = tips;
            fieldinfo.Values = value;
            return fieldinfo;
        }
        #endregion
       
    }
}
