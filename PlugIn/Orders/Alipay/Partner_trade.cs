using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Entity;
using Common;
using Plugin;

namespace Plugin.Orders.Alipay
{
    /// <summary>
    /// 支付宝担保交易文件
    /// </summary>
    [OrderOperate("支付宝担保交易", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "alipay_partner_trade")]
    public class Partner_trade : IOrderOperate
    {
        public string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel)
        {
            string show_url, price, pay_body, pay_subject, receive_zip, receive_address, receive_phone, receive_mobile, receive_name;
            model.Productlist = Data.Order_Product.Order_Product_Search_IList(1000, 1000, 1, "Order_Id=" + model.ID, "ID", "ASC");
            pay_subject = vweb.WebName;
            pay_body = "";
            price = (model.ProductPrice + model.InsuredPrice + model.Payfees).ToString();
            receive_name = model.TrueName;
            receive_address = model.Address;
            receive_zip = model.Zip;
            receive_phone = model.Tel;
            receive_mobile = model.Phone;
            show_url = vweb.WebUrl;
            if (model.Productlist.Count == 1)
            {
                pay_subject = model.Productlist[0].ProductName;
                pay_body = model.Productlist[0].ProductName;
            }
            else if (model.Productlist.Count > 1)
            {
                foreach (Entity.Order_ProductInfo m in model.Productlist)
                {
                    pay_body += m.ProductName + ",";
                }
            }
            if (model.Productlist.Count > 0)
            {
                if (model.BuyType == "充值")
                {
                    pay_subject = "在线充值";
                    pay_body = "在线充值";
                }
            }

            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            sArray.Add("out_trade_no", model.NO);
            sArray.Add("subject", pay_subject);
            sArray.Add("price", price);
            sArray.Add("quantity", "1");
            sArray.Add("logistics_fee", model.ExpressPrice.ToString());
            sArray.Add("logistics_type", "EXPRESS");
            sArray.Add("logistics_payment", "BUYER_PAY");
            sArray.Add("body", pay_body);
            sArray.Add("show_url", show_url);//网站商品的展示地址
            sArray.Add("receive_name", receive_name);//收货人姓名 
            sArray.Add("receive_address", receive_address);
            sArray.Add("receive_zip", receive_zip);//邮政编码 
            sArray.Add("receive_phone", receive_phone);
            sArray.Add("receive_mobile", receive_mobile);//收货人手机号码
            if (!Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "0" && Utils.IsInt(model.Bank))
            {
                sArray.Add("defaultbank", model.Bank);
            }

            XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
            xmlDoc.LoadXml(payttypemodel.PayCode);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("/SerializableDictionary/string[@name='Uploadfilenames']");
            Config alipay_config = new Config();
            alipay_config.Key = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Key']");
            alipay_config.Partner = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Partner']");
            alipay_config.Seller_email = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Seller_email']");
            alipay_config.Web_url = vweb.WebUrl;
            Service alipayService = new Service(alipay_config);
            string result = alipayService.Create_partner_trade_by_buyer(sArray);
            return result;
        }
        /// <summary>
        /// 发货
        /// </summary>
        public bool SendGoods(Entity.OrderInfo model, Entity.VisitWebInfo vweb, Entity.Order_SendInfoInfo sendmodel, Entity.Order_PayTypeInfo payttypemodel) {
            IList<Entity.Order_PayInfoInfo> paymodel = Data.Order_PayInfo.Order_PayInfo_Search_IList(1, 1, 1, "Order_Id=" + model.ID, "PayTime", "desc");
            if (paymodel.Count <= 0)
            {
                return true;
            }
            SortedDictionary<string, string> sPara = new SortedDictionary<string, string>();
            sPara.Add("trade_no", paymodel[0].PaySn);
            sPara.Add("logistics_name", sendmodel.ExpressCompany);
            sPara.Add("invoice_no", sendmodel.SendNo);
            sPara.Add("transport_type", "EXPRESS");

            XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
            xmlDoc.LoadXml(payttypemodel.PayCode);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("/SerializableDictionary/string[@name='Uploadfilenames']");
            Config alipay_config = new Config();
            alipay_config.Key = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Key']");
            alipay_config.Partner = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Partner']");
            alipay_config.Seller_email = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Seller_email']");
            alipay_config.Web_url = vweb.WebUrl;
            Service alipayService = new Service(alipay_config);
            return alipayService.Send_goods_confirm_by_platform(sPara);
        }
        /// <summary>
        /// 参数设置
        /// </summary>
        /// <returns></returns>
        public IList<Module_FieldInfo> GetInputSetting()
        {
            IList<Module_FieldInfo> list = new List<Module_FieldInfo>();
            list.Add(Service.AddModuleField("Partner", "合作身份者ID", "以2088开头纯16位数字", "", ""));
            list.Add(Service.AddModuleField("Key", "安全检验码", "以数字和字母组成的字符", "", ""));
            list.Add(Service.AddModuleField("Seller_email", "支付帐号", ",支付宝账号", "", ""));
            return list;
        }
        /// <summary>
        /// 获取全部url参数
        /// </summary>
        private SortedDictionary<string, string> GetUrlForParam()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll = HttpContext.Current.Request.QueryString;
            String[] requestItem = coll.AllKeys;
            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], HttpContext.Current.Request.QueryString[requestItem[i]]);
            }
            return sArray;
        }
        /// <summary>
        /// 页面跳转同步通知
        /// </summary>
        public OrderInfo PayReturn(VisitWebInfo vweb)
        {
            SortedDictionary<string, string> sArray = this.GetUrlForParam();
            OrderInfo model;
            if (sArray.Count > 0)
            {
                string no = HttpContext.Current.Request.QueryString["out_trade_no"];
                model = Data.Order.Order_GetModel_No(no);
                if (model == null)
                {
                    return null;
                }
                if (model.WebGroup_Id != vweb.WebId)
                {
                    return null;
                }
                Order_PayTypeInfo paymodel = Data.Order_PayType.Order_PayType_GetModel(model.PayTypeID);
                if (paymodel != null)
                {
                    Config alipay_config = new Config();
                    try
                    {
                        XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
                        xmlDoc.LoadXml(paymodel.PayCode);
                        System.Xml.XmlNode node = xmlDoc.SelectSingleNode("/SerializableDictionary/string[@name='Uploadfilenames']");
                        alipay_config.Key = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Key']");
                        alipay_config.Partner = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Partner']");
                        alipay_config.Seller_email = xmlDoc.GetSingleNodeValue(node, "SerializableDictionary/string[@name='Seller_email']");
                        alipay_config.Web_url="";
                    }
                    catch
                    {
                        return null;
                    }
                    Notify aliapynotify = new Notify(alipay_config);
                    bool verifyResult;
                    verifyResult = aliapynotify.Verify(sArray, CMSRequest.GetString("notify_id"), CMSRequest.GetString("sign"));
                    if (verifyResult)
                    {
                        return model;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
