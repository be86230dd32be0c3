using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.Text;
using Entity;
using Data;
using Common;

namespace Plugin.Orders.Tenpay
{
    /// <summary>
    /// 财付通-担保交易
    /// </summary>
    [OrderOperate("财付通担保交易", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "tenpay_partner_trade")]
    public class Partner_trade : IOrderOperate
    {
        #region IOrderOperate 成员

        public string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel)
        {
            model.Productlist = Order_Product.Order_Product_Search_IList(1000, 1000, 1,
                "Order_Id=" + model.ID, "*", "");

            RequestHandler reqHandler = new RequestHandler(HttpContext.Current);

            reqHandler.init();

            reqHandler.setParameter("out_trade_no", model.NO);
            reqHandler.setParameter("total_fee", ((int)Math.Round(model.TotalPrice * 100)).ToString());

            if (model.Productlist.Count > 1)
            {
                string productnames = "";
                foreach (Order_ProductInfo product in model.Productlist)
                {
                    productnames = productnames + product.ProductName + ",";
                }
                reqHandler.setParameter("desc", Utils.GetSubString(productnames, 32, ""));
                reqHandler.setParameter("attach", Utils.GetSubString(vweb.WebName, 32, ""));
            }
            else if (model.Productlist.Count == 1)
            {
                reqHandler.setParameter("desc", Utils.GetSubString(model.Productlist[0].ProductName, 32, ""));
                reqHandler.setParameter("attach", Utils.GetSubString(model.Productlist[0].ProductName, 32, ""));
            }
            else
            {
                if (model.BuyType == "xianlist")
                {
                    reqHandler.setParameter("fee_type", "1");
                    reqHandler.setParameter("trade_mode", "1");
                }
                else
                {
                    reqHandler.setParameter("desc", "");
                    reqHandler.setParameter("attach", Utils.GetSubString(vweb.WebName, 32, ""));
                }
            }
            reqHandler.setParameter("product_fee", ((int)Math.Round((model.ProductPrice + model.InsuredPrice + model.Payfees) * 100)).ToString());
            reqHandler.setParameter("transport_fee", (model.ExpressPrice * 100).ToString());
            reqHandler.setParameter("time_stamp", model.Addtime.ToString("yyyyMMddHHmmss"));
            if (!Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "0" && Utils.IsInt(model.Bank))
            {
                reqHandler.setParameter("bank_type", model.Bank);
            }

            XmlDocumentExtender xml_ext = new XmlDocumentExtender();
            xml_ext.LoadXml(payttypemodel.PayCode);
            XmlNode node = xml_ext.SelectSingleNode("root");

            Config confg = new Config();

            confg.Bargainor_id = xml_ext.GetSingleNodeValue(node,"Bargainor_id");
            confg.Tenpay_key = xml_ext.GetSingleNodeValue(node,"Tenpay_key");
            confg.Goodstype = xml_ext.GetSingleNodeValue(node,"Goodstype");

            confg.Web_url = vweb.WebUrl;

            Service apiService = new Service(confg);
            string url = apiService.Create_partner_trade_by_buyer(reqHandler);

            return url;
        }
        #region 支付方式配置项
        /// <summary>
        /// 支付方式配置项
        /// </summary>
        public IList<Module_FieldInfo> GetInputSetting()
        {
            IList<Module_FieldInfo> infolist = new List<Module_FieldInfo>();
            infolist.Add(Service.AddModuleField("财付通商户号", "Bargainor_id", "", "", ""));
            infolist.Add(Service.AddModuleField("财付通密钥", "Tenpay_key", "", "", ""));
            infolist.Add(Service.AddModuleField("商品类型", "Goodstype", "", "", "0|虚拟类商品,1|实物类商品"));
            return infolist;
        }
        #endregion

        #region 发货
        public bool SendGoods(OrderInfo model, VisitWebInfo vweb, Order_SendInfoInfo sendmodel, Order_PayTypeInfo payttypemodel)
        {
            return true;
        }
        #endregion



        #region 支付接口返回
        /// <summary>
        /// 财付通支付返回，验证签名后向财付通查询订单
        /// </summary>
        public OrderInfo PayReturn(VisitWebInfo vweb)
        {
            OrderInfo model = null;

            //商户订单号
            string ordernoStr = CMSRequest.GetString("out_trade_no");
            model = Data.Order.Order_GetModel_No(ordernoStr);

            if (model != null)
            {
                if (model.WebGroup_Id == vweb.WebId)
                {
                    Order_PayTypeInfo payttypemodel = Data.Order_PayType.Order_PayType_GetModel(model.PayTypeID);
                    if (payttypemodel == null)
                    {
                        return null;
                    }

                    Config confg = new Config();
                    try
                    {
                        Common.XmlDocumentExtender xml_ext = new Common.XmlDocumentExtender();
                        xml_ext.LoadXml(payttypemodel.PayCode);
                        XmlNode node = xml_ext.SelectSingleNode("root");

                        confg.Tenpay_key = xml_ext.GetSingleNodeValue(node, "Tenpay_key");
                        confg.Bargainor_id = xml_ext.GetSingleNodeValue(node, "Bargainor_id");
                        confg.Web_url = "";
                    }
                    catch { return null; }

                    ResponseHandler resHandler = new ResponseHandler(HttpContext.Current);//重要，商家网站用来接收财付通支付服务器返回的数据处理类。
                    resHandler.setKey(confg.Tenpay_key);

                    if (!resHandler.isTenpaySign())
                    {
                        return null;
                    }

                    string orderno = resHandler.getParameter("sp_billno");

                    RequestHandler reqHandler = new RequestHandler(HttpContext.Current);
                    reqHandler.init();

                    reqHandler.setKey(confg.Tenpay_key);

                    reqHandler.setGateUrl("https://gw.tenpay.com/gateway/normalorderquery.xml");

                    reqHandler.setParameter("mch_id", confg.Bargainor_id);
                    reqHandler.setParameter("sp_billno", orderno);

                    TenpayHttpClient httpClient = new TenpayHttpClient();
                    httpClient.setTimeOut(5);

                    httpClient.setReqContent(reqHandler.getRequestURL());

                    if (httpClient.call())
                    {
                        ClientResponseHandler resHandler1 = new ClientResponseHandler();
                        resHandler1.setContent(httpClient.getResContent());
                        resHandler1.setKey(confg.Tenpay_key);

                        if (!resHandler1.isTenpaySign())
                        {
                            return null;
                        }
                        else
                        {
                            return model;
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
            else
            {
                return null;
            }
        }
        #endregion
        #endregion
    }
}
