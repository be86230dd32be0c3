using System;
using System.Collections.Generic;
using Common;
using Entity;

namespace Plugin.Orders.Alipay
{
    [OrderOperate("支付宝双功能收款", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "alipay_trade_create")]
    public class Trade_create : IOrderOperate
    {
        /// <summary>
        /// 获取支付链接
        /// </summary>
        /// <returns></returns>
        public string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel)
        {
            model.Productlist = Data.Order_Product.Order_Product_Search_IList(1000, 1000, 1, "Order_Id=" + model.ID, "", "");

            string showUrl = vweb.WebUrl;


            string OrderNo = model.NO;
            string OrderName = vweb.WebName;//产品名称在下面判断
            string OrderBody = "";
            string totalPrice = (model.ProductPrice + model.InsuredPrice + model.Payfees).ToString();
            string transPortFee = model.ExpressPrice.ToString();//运费
            string Quantity = "";//数量
            string PayMethod = "";
            string notifyUrl = "";

            if (model.Productlist.Count > 1)
            {
                foreach (Order_ProductInfo product in model.Productlist)
                    OrderBody = OrderBody + product.ProductName + "";
            }
            else if (model.Productlist.Count == 1)
            {
                OrderName = model.Productlist[0].ProductName;
                OrderBody = model.Productlist[0].ProductName;
            }
            else if (model.BuyType == "")
            {
                OrderName = "用户未购买产品";
                OrderBody = "用户未购买产品";
            }
            else
            {
                showUrl = "";
            }

            Config _config = new Config();
            XmlDocumentExtender config = new XmlDocumentExtender();
            config.LoadXml(payttypemodel.PayCode);
            _config.Key = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "key");
            _config.Partner = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "partner");
            _config.Seller_email = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "account");
            _config.Web_url = vweb.WebUrl;

            //建立请求
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();

            sParaTemp.Add("payment_type", PayMethod);
            sParaTemp.Add("out_trade_no", OrderNo);
            sParaTemp.Add("subject", OrderName);
            sParaTemp.Add("total_fee", totalPrice);
            sParaTemp.Add("transport_fee", transPortFee);
            sParaTemp.Add("quantity", Quantity);

            sParaTemp.Add("notify_url", notifyUrl);
            sParaTemp.Add("body", OrderBody);
            sParaTemp.Add("show_url", showUrl);

            sParaTemp.Add("trueName", model.TrueName);
            sParaTemp.Add("address", model.Address);
            sParaTemp.Add("zip", model.Zip);
            sParaTemp.Add("tel", model.Tel);
            sParaTemp.Add("phone", model.Phone);
            if (!Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "" && Utils.IsInt(model.Bank))
            {
                sParaTemp.Add("buyType", model.Bank);
            }

            Service aliService = new Service(_config);
            return aliService.Trade_create_by_buyer(sParaTemp);
        }

        /// <summary>
        /// 确认发货
        /// </summary>
        /// <param name="vweb"></param>
        /// <returns></returns>
        public bool SendGoods(OrderInfo model, VisitWebInfo vweb, Order_SendInfoInfo sendmodel, Order_PayTypeInfo payttypemodel)
        {
            if (model.Status != 2)
                return true;

            Config _config = new Config();
            XmlDocumentExtender config = new XmlDocumentExtender();
            config.LoadXml(payttypemodel.PayCode);
            _config.Key = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "key");
            _config.Partner = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "partner");
            _config.Seller_email = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "account");
            _config.Web_url = vweb.WebUrl;
            Service _service = new Service(_config);

            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("out_order_no", model.NO);
            sParaTemp.Add("logistics_name", sendmodel.ExpressCompany);
            sParaTemp.Add("invoice_no", sendmodel.SendNo);
            sParaTemp.Add("express_company", sendmodel.ExpressCompany);

            return _service.Send_goods_confirm_by_platform(sParaTemp);
        }

        /// <summary>
        /// 配置数据表单
        /// </summary>
        /// <returns></returns>
        public IList<Module_FieldInfo> GetInputSetting()
        {
            IList<Module_FieldInfo> fieldlist = new List<Module_FieldInfo>();
            fieldlist.Add(Service.AddModuleField("account", "支付宝账户", "支付宝账户", "", ""));
            fieldlist.Add(Service.AddModuleField("partner", "商户ID", "商户ID", "", ""));
            fieldlist.Add(Service.AddModuleField("key", "KEY", "KEY", "", ""));

            return fieldlist;
        }

        /// <summary>
        /// 获取GET请求的参数
        /// </summary>
        /// <returns></returns>
        SortedDictionary<string, string> GetQueryString()
        {
            SortedDictionary<string, string> getdic = new SortedDictionary<string, string>();
            System.Collections.Specialized.NameValueCollection nvGET = System.Web.HttpContext.Current.Request.QueryString;
            foreach (string key in nvGET.AllKeys)
                getdic.Add(key, System.Web.HttpContext.Current.Request.QueryString[key]);
            return getdic;
        }

        /// <summary>
        /// 回调操作
        /// </summary>
        /// <returns></returns>
        public OrderInfo PayReturn(VisitWebInfo vweb)
        {
            SortedDictionary<string, string> getdic = GetQueryString();
            string tradeNo = "";
            OrderInfo model = null;
            if (getdic.Count > 0)
            {
                tradeNo = System.Web.HttpContext.Current.Request.QueryString["out_trade_no"];
                //数据库中读取订单接口
                model = Data.Order.Order_GetModel_No(tradeNo);
                if (model == null || model.WebGroup_Id != vweb.WebId)
                {
                    return null;
                }

                Order_PayTypeInfo payttypemodel = Data.Order_PayType.Order_PayType_GetModel(model.PayTypeID);
                if (payttypemodel == null)
                {
                    return null;
                }

                Config _config = new Config();
                try
                {
                    Common.XmlDocumentExtender config = new Common.XmlDocumentExtender();
                    config.LoadXml(payttypemodel.PayCode);

                    _config.Key = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "key");
                    _config.Partner = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "partner");
                    _config.Seller_email = config.GetSingleNodeValue(config.SelectSingleNode("/xml"), "account");
                    _config.Web_url = "";
                }
                catch
                {
                    return null;
                }
                Notify aliNotify = new Notify(_config);

                bool verifyResult = aliNotify.Verify(getdic, Common.CMSRequest.GetString("notify_id"), Common.CMSRequest.GetString("sign"));
                if(!verifyResult)
                {
                    return null;
                }

                return model;
            }
            else
            {
                return null;
            }
        }
    }
}
