using System;
using System.Collections.Generic;

using Entity;
using Common;

using System.Xml;

namespace Plugin.Orders.Tenpay
{
	[OrderOperate("财付通即时到帐", Version = "1.0", Author = "ExampleSoft", DllFileName = "PlugIn.dll", Marked = "tenpay_direct_pay")]
	public class Direct_pay : IOrderOperate
	{
		#region IOrderOperate 成员

		public string GetToPayHtml(Entity.OrderInfo model, Entity.VisitWebInfo vweb, Entity.Order_PayTypeInfo payttypemodel)
		{
			model.Productlist = Data.Order_Product.Order_Product_Search_IList(1000, 1000, 1, "Order_Id=" + model.ID.ToString(), "id", "Desc");

			// 生成请求对象
			RequestHandler reqHandler = new RequestHandler(System.Web.HttpContext.Current);
			reqHandler.init();

			string out_trade_no = "";

			//商户订单
			reqHandler.setParameter("out_trade_no", model.NO);
			// 金额,以分为单位
			reqHandler.setParameter("total_fee", ((int)Math.Round(model.TotalPrice * 100f)).ToString());

			if (model.Productlist.Count == 1)
			{
				reqHandler.setParameter("desc", Common.Utils.GetSubString(model.Productlist[0].ProductName, 32, ""));
				reqHandler.setParameter("addinfo", Common.Utils.GetSubString(model.Productlist[0].ProductName, 32, ""));
			}
			else if (model.Productlist.Count > 1)
			{
				out_trade_no = "";
				foreach (Order_ProductInfo tmp in model.Productlist)
				{
					out_trade_no = out_trade_no + tmp.ProductName + "_";
				}
				reqHandler.setParameter("desc", Common.Utils.GetSubString(out_trade_no, 32, ""));
				reqHandler.setParameter("addinfo", Common.Utils.GetSubString(vweb.WebName, 32, ""));
			}
			else if (model.BuyType == "wxpay")
			{
				reqHandler.setParameter("trade_mode", "2");
				reqHandler.setParameter("goodstype", "3");
			}
			else
			{
				reqHandler.setParameter("purchaser_id", "");
				reqHandler.setParameter("addinfo", Common.Utils.GetSubString(vweb.WebName, 32, ""));
			}

			// 商品费用
			reqHandler.setParameter("product_fee", ((int)Math.Round((model.ProductPrice + model.InsuredPrice + model.Payfees) * 100f)).ToString());
			// 物流费
			reqHandler.setParameter("transport_fee", (model.ExpressPrice * 100).ToString());
			reqHandler.setParameter("time_start", model.Addtime.ToString("yyyyMMddHHmmss"));

			if (!Utils.StrIsNullOrEmpty(model.Bank) && model.Bank != "0" && Utils.IsInt(model.Bank))
			{
				reqHandler.setParameter("bank_type", model.Bank);
			}

			XmlDocumentExtender docx = new XmlDocumentExtender();

			docx.LoadXml(payttypemodel.PayCode);
			XmlNode node = docx.SelectSingleNode("xml");

			Config config = new Config();

			config.Tenpay_key = docx.GetSingleNodeValue(node, "partner_key");
			config.Bargainor_id = docx.GetSingleNodeValue(node, "partner");
			config.Goodstype = docx.GetSingleNodeValue(node, "goodstype");
			//网站域名
			config.Web_url = vweb.WebUrl;

			Service service = new Service(config);
			string encodeUrl = service.Create_direct_pay_by_user(reqHandler);
			return encodeUrl;
		}

		public bool SendGoods(Entity.OrderInfo model, Entity.VisitWebInfo vweb, Entity.Order_SendInfoInfo sendmodel, Entity.Order_PayTypeInfo payttypemodel)
		{
			return true;
		}

		public IList<Entity.Module_FieldInfo> GetInputSetting()
		{
			IList<Entity.Module_FieldInfo> model = new List<Entity.Module_FieldInfo>();
			model.Add(Service.AddModuleField("商户号(partner)","partner","","",""));
			model.Add(Service.AddModuleField("商户密钥(partner_key)", "partner_key", "", "", ""));
            model.Add(Service.AddModuleField("服务器通知(notify_url)", "notify_url", "", "", "不填写则不采用服务器通知"));
			return model;
		}


		public Entity.OrderInfo PayReturn(Entity.VisitWebInfo vweb)
		{
			string sp_billno = Common.CMSRequest.GetString("out_trade_no");

			System.Xml.XmlNode node;
			Common.XmlDocumentExtender docx;

			Config config;
			ResponseHandler resHandler;
			string billno;
			RequestHandler queryReq;

			TenpayHttpClient httpClient;
			ClientResponseHandler subResHandler;

			Entity.OrderInfo model = null;
			Order_PayTypeInfo payttypemodel = null; 
			model = Data.Order.Order_GetModel_No(sp_billno);
			if (model == null)
			{
				return null;
			}

			if (model.WebGroup_Id != vweb.WebId)
			{
				return null;
			}

			payttypemodel = Data.Order_PayType.Order_PayType_GetModel(model.PayTypeID);
			if (payttypemodel == null)
			{
				return null;
			}

			config = new Config();

			try{
			docx = new XmlDocumentExtender();

			docx.LoadXml(payttypemodel.PayCode);
			node = docx.SelectSingleNode("xml");

			config.Tenpay_key = docx.GetSingleNodeValue(node, "partner_key");
			//商户号
			config.Bargainor_id = docx.GetSingleNodeValue(node, "partner");
			config.Web_url = "";
			}catch{
			return null;
			}

			//创建ResponseHandler实例
			 resHandler = new ResponseHandler(System.Web.HttpContext.Current);
			 resHandler.setKey(config.Tenpay_key);

			 //判断签名
			 if (!resHandler.isTenpaySign())
			 {
				 return null;
			 }

			//财付通交易单号
			billno = resHandler.getParameter("transaction_id");
			queryReq = new RequestHandler(System.Web.HttpContext.Current);
			
			//初始化请求
			queryReq.init();
			queryReq.setGateUrl("https://gw.tenpay.com/gateway/simpleverifynotifyid.xml");

			queryReq.setKey(config.Tenpay_key);

			queryReq.setParameter("bargainor_id", config.Bargainor_id);
			//通知id
			queryReq.setParameter("transaction_id", billno);

			httpClient = new TenpayHttpClient();
				
			//访问超时
			httpClient.setTimeOut(5);
			//设置请求内容
			httpClient.setReqContent(queryReq.getRequestURL());

			//后台调用
			if (httpClient.call())
			{
				
					//设置结果参数
					subResHandler = new ClientResponseHandler();
					subResHandler.setContent(httpClient.getResContent());
					subResHandler.setKey(config.Tenpay_key);

					//判断签名及结果
					if (subResHandler.isTenpaySign())
					{
						return model;
					}
					else
					{
						return null;
					}
			}

			return null;
		}
		#endregion
	}
}
