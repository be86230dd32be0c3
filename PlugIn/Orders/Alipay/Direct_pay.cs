using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Common;
using Entity;
using Data;
using System.Collections.Specialized;
using System.Web;
namespace Plugin.Orders.Alipay
{
    [OrderOperate("支付宝即时到帐", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "alipay_direct_pay")]
    public class Direct_pay : IOrderOperate
    {
        #region 生成强制form表单
        public string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel)
        {
            model.Productlist = Data.Order_Product.Order_Product_Search_IList(1000, 1000, 1, "Order_Id=" + model.ID, "", "");
            string out_trade_no = model.NO;
            string subject = vweb.WebName;
            string body = "";
            float totalfee = model.TotalPrice;
            string total_fee = totalfee.ToString();
            string anti_phishing_key = "";
            string exter_invoke_ip = "";
            string show_url = vweb.WebUrl;
            if (model.Productlist.Count == 1)
            {
                subject = model.Productlist[0].ProductName;
                body = model.Productlist[0].ProductName;
            }
            else if (model.Productlist.Count > 1)
            {
                foreach (Order_ProductInfo item in model.Productlist)
                {
                    body = body + item.ProductName + ",";
                }
            }
            else if (model.BuyType == "A")
            {
                subject = "";
                body = "";
            }
            else
            {
                show_url = "";
            }

            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("out_trade_no", out_trade_no);
            sParaTemp.Add("subject", subject);
            sParaTemp.Add("total_fee", total_fee);
            sParaTemp.Add("body", body);
            sParaTemp.Add("show_url", show_url);
            sParaTemp.Add("anti_phishing_key", anti_phishing_key);
            sParaTemp.Add("exter_invoke_ip", exter_invoke_ip);

            if (!Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "" && Utils.IsInt(model.Bank))
            {
                sParaTemp.Add("defaultbank", model.Bank);
            }

            XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(payttypemodel.PayCode);
            System.Xml.XmlNode node = xmlDoc.SelectSingleNode("/config/params/item");
            Config projkey = new Config();
            projkey.Key = xmlDoc.GetSingleNodeValue(node, "config/key");
            projkey.Partner = xmlDoc.GetSingleNodeValue(node, "config/partner");
            projkey.Seller_email = xmlDoc.GetSingleNodeValue(node, "config/seller_email");
            projkey.Web_url = vweb.WebUrl;
            Service alipay = new Service(projkey);
            string sHtmlText = alipay.Create_direct_pay_by_user(sParaTemp);
            return sHtmlText;
        }
        #endregion

        #region 确认送货
        public bool SendGoods(OrderInfo model, VisitWebInfo vweb, Order_SendInfoInfo sendmodel, Order_PayTypeInfo payttypemodel)
        {
            return true;
        }
        #endregion

        #region 设置表单

        /// <summary>
        /// 生成表单所需的输入项
        /// </summary>
        public IList<Module_FieldInfo> GetInputSetting()
        {
            IList<Module_FieldInfo> list = new List<Module_FieldInfo>();
            list.Add(Service.AddModuleField("config/key", "安全检验码(key)", "", "", ""));
            list.Add(Service.AddModuleField("config/partner", "合作商(partner)", "", "", ""));
            list.Add(Service.AddModuleField("config/seller_email", "商家邮箱", "", "", ""));

            return list;
        }

        #endregion

        #region 返回时取值
        private SortedDictionary<string, string> GetUrlvalue()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll = HttpContext.Current.Request.QueryString;
            string[] requestItem = coll.AllKeys;
            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], HttpContext.Current.Request.QueryString[requestItem[i]]);
            }
            return sArray;
        }
        #endregion

        #region 返回处理
        public OrderInfo PayReturn(VisitWebInfo vweb)
        {
            SortedDictionary<string, string> sArray = GetUrlvalue();
            if (sArray.Count > 0)
            {
                string id = HttpContext.Current.Request.QueryString["out_trade_no"];
                OrderInfo model = Data.Order.Order_GetModel_No(id);
                if (model != null)
                {
                    if (model.WebGroup_Id == vweb.WebId)
                    {
                        Order_PayTypeInfo ordertypemodel = Data.Order_PayType.Order_PayType_GetModel(model.PayTypeID);

                        if (ordertypemodel != null)
                        {
                            Config keys = new Config();
                            XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
                            xmlDoc.XmlResolver = null;
                            try
                            {
                                xmlDoc.LoadXml(ordertypemodel.PayCode);
                                System.Xml.XmlNode node;
                                node = xmlDoc.SelectSingleNode("/config/params/item");
                                keys.Key = xmlDoc.GetSingleNodeValue(node, "config/key");
                                keys.Partner = xmlDoc.GetSingleNodeValue(node, "config/partner");
                                keys.Seller_email = xmlDoc.GetSingleNodeValue(node, "config/seller_email");
                                keys.Web_url = "";
                            }
                            catch
                            {
                                return null;
                            }
                            Notify aliNotify = new Notify(keys);

                            bool verifyResult = aliNotify.Verify(sArray, CMSRequest.GetString("notify_id"), CMSRequest.GetString("sign"));
                            if (verifyResult)
                            {
                                return model;
                            }

                        }
                        return null;

                    }
                }
            }
            return null;
        }
        #endregion
    }
}
