/*
 * Handles the browser return from Tenpay for an order. The page looks up the order by its
 * out_trade_no request value and checks that the order's payment type record is "Tenpay". It then
 * reads the partner id and key from that record's XML PayCode into a Config. A ResponseHandler
 * uses that key to verify the request signature. The page writes "success" only when the signature
 * checks out and trade_state is "0".
 */
using System;
using System.Text;
using System.Xml;
using Data;
using Entity;
using Common;

namespace Plugin.Orders.Tenpay
{
    /// <summary>
    /// 财付通支付返回页面
    /// </summary>
    public class Return_Url : System.Web.UI.Page
    {
        /// <summary>
        /// Event handler for page load.
        /// </summary>
        /// <param name="sender">event trigger.</param>
        /// <param name="e">A list of event parameters.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The order number comes from the incoming request. A missing order ends the response
            // with a message.
            OrderInfo OrderModel = Data.Order.Order_GetModel_No(CMSRequest.GetString("out_trade_no"));
            if (OrderModel == null)
            {
                Response.Write("无此订单信息!");
                Response.End();
                return;
            }
            Order_PayTypeInfo model = Data.Order_PayType.Order_PayType_GetModel(OrderModel.PayTypeID);
            if (model == null)
            {
                Response.Write("请选择付款方式!");
                Response.End();
                return;
            }
            // This is an exact, case-sensitive comparison. Any other payment type stops processing
            // here.
            if (model.PayType != "Tenpay")
            {
                Response.Write("您选择的其他付款方式!");
                Response.End();
                return;
            }
            Plugin.Orders.Tenpay.Config config = new Plugin.Orders.Tenpay.Config();
            try
            {
                //读取支付方式参数
                XmlDocumentExtender XmlDoc = new XmlDocumentExtender();
                // PayCode must be XML with an /xml root element whose children include partner and
                // partner_key.
                XmlDoc.LoadXml(model.PayCode);
                XmlNode xmlNode = XmlDoc.SelectSingleNode("/xml");
                config.Bargainor_id = XmlDoc.GetSingleNodeValue(xmlNode, "partner");
                config.Tenpay_key = XmlDoc.GetSingleNodeValue(xmlNode, "partner_key");
                // Left empty because only the key and merchant id are needed to verify the return.
                // The derived return and notify addresses are not used here.
                config.Web_url = "";
            }
            catch
            {
                Response.Write("参数初始化失败！");
                Response.End();
            }
            //创建ResponseHandler实例
            ResponseHandler resHandler = new ResponseHandler(System.Web.HttpContext.Current);
            // The key must be set before isTenpaySign is called, because the signature check uses
            // it.
            resHandler.setKey(config.Tenpay_key);
            //判断签名
            if (resHandler.isTenpaySign())
            {
                //通知id
                resHandler.getParameter("notify_id");
                //商户订单号
                resHandler.getParameter("out_trade_no");
                //财付通订单号
                resHandler.getParameter("transaction_id");
                //金额,以分为单位
                resHandler.getParameter("total_fee");
                //如果有使用折扣券，discount有值，total_fee+discount=原请求的total_fee
                string discount = resHandler.getParameter("discount");
                //支付结果
                string trade_state = resHandler.getParameter("trade_state");
                // Tenpay reports a successful payment as trade_state "0".
                if ("0".Equals(trade_state))
                {
                    Response.Write("success");
                }
                else
                {
                    // Any other state is HTML-encoded, so the value from the request is shown as
                    // text rather than as markup.
                    Response.Write("<br/>支付失败：" + Server.HtmlEncode(trade_state));
                }
            }
            else
            {
                Response.Write("认证签名失败");
            }
        }
    }
}
