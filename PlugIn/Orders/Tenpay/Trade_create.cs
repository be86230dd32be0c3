namespace Plugin.Orders.Tenpay
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using Entity;
	using System.Web;
	using System.Xml;
	[OrderOperate("财付通双接口收款", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "tenpay_trade_create")]
	public class Trade_create : IOrderOperate
	{
		public string GetToPayHtml(OrderInfo model,VisitWebInfo vweb,Order_PayTypeInfo payttypemodel)
		{
			model.Productlist = Data.Order_Product.Order_Product_Search_IList(1000, 1000, 1, "Order_Id=" + model.ID , "ID", "asc");
			RequestHandler reqHandler = new RequestHandler(HttpContext.Current);
			reqHandler.init();
			string product_info = "";
			reqHandler.setParameter("out_trade_no",model.NO);
			reqHandler.setParameter("total_fee",((int)Math.Round(model.TotalPrice * 100)).ToString());
			//如果只有1种商品
			if(model.Productlist.Count == 1)
			{
				reqHandler.setParameter("desc",Common.Utils.GetSubString(model.Productlist[0].ProductName,32,""));
				reqHandler.setParameter("title",Common.Utils.GetSubString(model.Productlist[0].ProductName,32,""));
			}
			//如果有2种以上商品
			else if(model.Productlist.Count > 1)
			{
				foreach(Order_ProductInfo p in model.Productlist)
				{
					product_info += p.ProductName + ";";
				}
				reqHandler.setParameter("desc",Common.Utils.GetSubString(product_info,32,""));
				reqHandler.setParameter("title",Common.Utils.GetSubString(vweb.WebName,32,""));
			}
			else if(model.BuyType == "buytype")
			{
				reqHandler.setParameter("desc","desc_text");
				reqHandler.setParameter("title","title_text");
			}
			else
			{
				reqHandler.setParameter("desc","");
				reqHandler.setParameter("title",Common.Utils.GetSubString(vweb.WebName,32,""));
			}
			reqHandler.setParameter("cost_price",((int)Math.Round((model.ProductPrice + model.InsuredPrice + model.Payfees) * 100)).ToString());
			reqHandler.setParameter("transfee",(model.ExpressPrice * 100).ToString());
			reqHandler.setParameter("time_start",model.Addtime.ToString("yyyyMMddHHmmss"));
			if(!Common.Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "0" && Common.Utils.IsInt(model.Bank))
			{
				reqHandler.setParameter("bank_type",model.Bank);
			}
			Common.XmlDocumentExtender xml=new Common.XmlDocumentExtender();
			xml.LoadXml(payttypemodel.PayCode);
			XmlNode node=(XmlNode)xml.SelectSingleNode("/ExpressConfig");
			Config config = new Config();
			config.Tenpay_key = xml.GetSingleNodeValue(node,"Key");
			config.Bargainor_id = xml.GetSingleNodeValue(node,"BargainorID");
			config.Goodstype = xml.GetSingleNodeValue(node,"Goodstype");
			config.Web_url = vweb.WebUrl;
			Service timeService = new Service(config);
			string requrl = (string)timeService.Trade_create_by_buyer(reqHandler);
			return requrl;
		}
		/// <summary>
		/// 发货接口
		/// </summary>
		/// <param name="model">需要发送的订单</param>
		/// <param name="vweb">当前站点</param>
		/// <param name="sendmodel">发送方式</param>
		/// <param name="payttypemodel">支付接口</param>
		/// <returns></returns>
		public bool SendGoods(OrderInfo model, VisitWebInfo vweb,Order_SendInfoInfo sendmodel,Order_PayTypeInfo payttypemodel)
		{
			
			return true;
		}
		/// <summary>
		/// 前台提交数据输入参数,为null或者数量为0表示没有参数
		/// </summary>
		/// <returns></returns>
		public IList<Module_FieldInfo> GetInputSetting()
		{
			IList<Module_FieldInfo> ls = new List<Module_FieldInfo>();
			ls.Add(Service.AddModuleField("财付通账号", "BargainorID","", "", ""));
			ls.Add(Service.AddModuleField("密钥", "Key", "", "", ""));
			ls.Add(Service.AddModuleField("货物类型", "Goodstype", "1","","1：实物，2：虚拟类"));
			return ls;
		}
		/// <summary>
		/// 响应返回地址动作!如非必要请忽略此处代码!
		/// </summary>
		/// <param name="vweb"></param>
		/// <returns></returns>
		public OrderInfo PayReturn(VisitWebInfo vweb)
		{
			string orderNumber = "";
			OrderInfo orderModel = null;
			Config config = new Config();
			Order_PayTypeInfo Order_PayType_Model = null;
			orderNumber = (string)Common.CMSRequest.GetString("out_trade_no");
			orderModel = (OrderInfo)Data.Order.Order_GetModel_No(orderNumber);
			if(orderModel == null)
			{
				return null;
			}
			if(orderModel.WebGroup_Id != vweb.WebId)
			{
				return null;
			}
			Order_PayType_Model = Data.Order_PayType.Order_PayType_GetModel(orderModel.PayTypeID);
			if(Order_PayType_Model == null)
			{
				return null;
			}
			try
			{
				Common.XmlDocumentExtender xml=new Common.XmlDocumentExtender();
				xml.LoadXml(Order_PayType_Model.PayCode);
				XmlNode node=(XmlNode)xml.SelectSingleNode("/ExpressConfig");
				config.Tenpay_key = xml.GetSingleNodeValue(node,"Key");
				config.Bargainor_id = xml.GetSingleNodeValue(node, "BargainorID");
				config.Web_url = "";
			}
			catch
			{
				return null;
			}
			ResponseHandler resHandler = new ResponseHandler(HttpContext.Current);
			resHandler.setKey(config.Tenpay_key);
			if(resHandler.isTenpaySign())
			{
				if(resHandler.getParameter("out_trade_no") != orderModel.NO)
				{
					return null;
				}
				decimal paidFee;
				if(!decimal.TryParse(resHandler.getParameter("total_fee"), out paidFee) || paidFee != (int)Math.Round(orderModel.TotalPrice * 100))
				{
					return null;
				}
				string transactionId = resHandler.getParameter("transaction_id");
				RequestHandler reqHandler = new RequestHandler(HttpContext.Current);
				reqHandler.init();
				reqHandler.setKey(config.Tenpay_key);
				reqHandler.setGateUrl("https://gw.tenpay.com/gateway/simpleverifynotifyid.xml");
				reqHandler.setParameter("bargainor_id",config.Bargainor_id);
				reqHandler.setParameter("transaction_id",transactionId);
				TenpayHttpClient TenpayHttpClient = new TenpayHttpClient();
				TenpayHttpClient.setTimeOut(5);
				TenpayHttpClient.setReqContent(reqHandler.getRequestURL());
				if(TenpayHttpClient.call())
				{
					string resContent = TenpayHttpClient.getResContent();
					ClientResponseHandler ClientResponseHandler = new ClientResponseHandler();
					ClientResponseHandler.setContent(resContent);
					ClientResponseHandler.setKey(config.Tenpay_key);
					//判断签名及结果
					if(ClientResponseHandler.isTenpaySign())
					{
						return orderModel;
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
