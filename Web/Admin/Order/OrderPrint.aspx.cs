/*
 * Renders one order, picked by the id request value, as printable HTML in the contain control of
 * an admin page guarded by the order_print permission. Page_Load loads the order into the model
 * field and dispatches on the op value to one of three builders: Express lays text areas from a
 * stored express template over its background picture, Send builds a shipping list and Product a
 * bordered goods list. Express also fills parammodel from site configuration, and ReplaceText
 * reads both model and parammodel, so it only works after both are set. Each builder overwrites
 * contain.InnerHtml, so one view appears per request.
 */
namespace Web.Admin.Order {
    using System;
    using System.Web;
    using System.Xml;
    using System.Text;
    using System.Data;
    using Common;

    using System.Collections;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using Data;
    using Entity;

    public class OrderPrint : ManageBasePage {
        protected int id;
        /// <summary>
        /// Order loaded in Page_Load; ReplaceText and all three builders read it.
        /// </summary>
        protected OrderInfo model;
        /// <summary>
        /// Sender and receiver settings deserialized by Express; it stays null for the other views,
        /// so ReplaceText is only called from Express.
        /// </summary>
        protected Order_ParamInfo parammodel;

        /// <summary>
        /// Output element; each builder replaces its InnerHtml as a whole.
        /// </summary>
        protected HtmlGenericControl contain;

        protected void Page_Init(object sender, EventArgs e) {
            // Page_Init runs before Page_Load, so the permission check comes before any order
            // lookup.
            CheckPower("order_print");
        }

        protected void Page_Load(object sender, EventArgs e) {
            id = CMSRequest.GetInt("id");
            // A missing or non-positive id leaves contain untouched and loads nothing.
            if (id < 1) return;

            model = Order.Order_GetModel(id);
            // The builders below dereference model, so they rely on PrintErrorGoBack keeping the
            // page from going on with a null order.
            if (model == null) {
                PrintErrorGoBack("订单不存在!", false);
            }

            // op selects one view; any other value, or none, loads the order but writes nothing to
            // contain.
            string op = CMSRequest.GetString("op");
            if (op == "express") {
                Express();
            } else if (op == "send") {
                Send();
            } else if (op == "product") {
                Product();
            }
        }

        /// <summary>
        /// Builds a waybill overlay: the template picture as background with absolutely placed text
        /// areas whose placeholder texts are swapped for order, configuration or request values.
        /// </summary>
        protected void Express() {
            // These locals shadow the fields: id is the template id from tid and model is the
            // template, while ReplaceText still reads the field model, which is the order.
            int id = CMSRequest.GetInt("tid");
            ExpressTemplateInfo model = ExpressTemplate.ExpressTemplate_GetModel(id);
            if (model == null) {
                PrintError("模板不存在!", false);
            }
            // Site settings under the ExpressTemplate key for the current web group and language.
            WebConfigInfo config = WebConfig.WebConfig_GetModel("ExpressTemplate", ManageBasePage.Get_WebGroupId(), ManageBasePage.Get_LanguageId());

            // Any failure here, including config being null, falls back to an empty
            // Order_ParamInfo, so receiver placeholders resolve to its default values instead of
            // throwing.
            try {
                parammodel = (Order_ParamInfo)SerializationHelper.DeSerialize(typeof(Order_ParamInfo), config.Xml);
            } catch {
                parammodel = new Order_ParamInfo();
            }

            StringBuilder sb = new StringBuilder();
            // The outer div is the positioned ancestor, so each area's left and top are offsets
            // from its top-left corner; the inner div carries the template picture.
            sb.Append("<div style=\"position:relative;\">");
            sb.Append("<div style=\"background-image:url(" + HttpUtility.HtmlAttributeEncode(model.PicUrl) + ");\">");
            int i;
            try {
                // The template's Config is XML holding the list of print areas in drawing order.
                ExpressPrintAreaListInfo m = (ExpressPrintAreaListInfo)SerializationHelper.DeSerialize(typeof(ExpressPrintAreaListInfo), model.Config);
                for (i = 0; i < m.List.Count; i++) {
                    ExpressPrintAreaInfo item = m.List[i];
                    // Areas are separated by newlines so each one sits on its own line of the
                    // generated markup.
                    if (i > 0) {
                        sb.Append("\n");
                    }
                    // Style values are appended verbatim, so stored values need their own CSS
                    // units; for example left 120px and top 40px place the area 120 pixels right
                    // of and 40 pixels below the corner.
                    sb.Append("<div style=\"position:absolute;");
                    sb.Append("font-family:" + item.Fontfamily + ";");
                    sb.Append("font-size:" + item.Fontsize + ";");
                    sb.Append("letter-spacing:" + item.Letterspacing + ";");
                    sb.Append("font-weight:" + item.Fontweight + ";");
                    sb.Append("text-decoration:" + item.Textdecoration + ";");
                    sb.Append("left:" + item.Left + ";");
                    sb.Append("top:" + item.Top + ";");
                    sb.Append("height:" + item.Height + ";");
                    sb.Append("width:" + item.Width + ";");
                    // A null area text becomes empty before ReplaceText, a null field value from
                    // ReplaceText is turned into empty by the second ??, and carriage returns
                    // become line breaks only after encoding, so the br tags stay markup; for
                    // example "A\r\nB" renders as "A<br>" followed by a newline and "B".
                    sb.Append("\">" + (HttpUtility.HtmlEncode(ReplaceText(item.Text ?? "")) ?? "").Replace("\r", "<br>") + "</div>");
                    sb.Append("\n");
                }
            }
            catch {
            }
            sb.Append("</div></div>");
            contain.InnerHtml = sb.ToString();
        }

        /// <summary>
        /// Swaps a text for a value only when the whole trimmed text equals one token; text
        /// containing a token among other words, or an unknown token, is returned unchanged and
        /// untrimmed. Booker tokens read the order, receiver and seller tokens read parammodel.
        /// </summary>
        protected string ReplaceText(string text) {
            string res = text;
            switch (text.Trim()) {
                case "{#bookername#}":
                    res = model.TrueName;
                    break;
                case "{#bookerprovince#}":
                    res = model.Province;
                    break;
                case "{#bookercity#}":
                    res = model.City;
                    break;
                case "{#bookerarea#}":
                    res = model.Area;
                    break;
                case "{#bookeraddress#}":
                    res = model.Address;
                    break;
                case "{#bookerzip#}":
                    res = model.Zip;
                    break;
                case "{#bookertelephone#}":
                    res = model.Tel;
                    break;
                case "{#bookermobile#}":
                    res = model.Phone;
                    break;
                case "{#receivername#}":
                    res = parammodel.ContactName;
                    break;
                case "{#receiverprovince#}":
                    res = parammodel.Province;
                    break;
                case "{#receivercity#}":
                    res = parammodel.City;
                    break;
                case "{#receiveraddress#}":
                    res = parammodel.Address;
                    break;
                case "{#receiverzip#}":
                    res = parammodel.Zip;
                    break;
                case "{#receiverphone#}":
                    res = parammodel.Tel;
                    break;
                case "{#sellerzip#}":
                    res = parammodel.Zip;
                    break;
                // total and freight come from request parameters of those names, not from the
                // order.
                case "{#total#}":
                    res = CMSRequest.GetString("total");
                    break;
                case "{#receivercompany#}":
                    res = parammodel.CompanyName;
                    break;
                case "{#freight#}":
                    res = CMSRequest.GetString("freight");
                    break;
                // Date tokens use the server's local clock: four-digit year, two-digit year, and
                // two-digit month, so March gives "03".
                case "{#year#}":
                    DateTime t = DateTime.Now;
                    res = t.ToString("yyyy");
                    break;
                case "{#2y#}":
                    DateTime x = DateTime.Now;
                    res = x.ToString("yy");
                    break;
                case "{#month#}":
                    DateTime y = DateTime.Now;
                    res = y.ToString("MM");
                    break;
                // Prints a check mark, for ticking boxes on the printed form.
                case "{#tick#}":
                    res = "√";
                    break;
            }
            return res;
        }

        /// <summary>
        /// Builds a borderless shipping list: header with order number and time, one row per
        /// ordered product, then remarks, stored amounts and delivery details.
        /// </summary>
        protected void Send() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td colspan=\"5\">订单编号：" + HttpUtility.HtmlEncode(model.NO) + "&nbsp;&nbsp;&nbsp;&nbsp;订单下单时间：" + model.Addtime.ToString("yyyy-MM-dd HH:mm") + "</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td colspan=\"5\">订单物品清单</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td width=\"10%\" align=\"center\">商品编号</td>");
            sb.Append("<td width=\"40%\" align=\"center\">商品名称</td>");
            sb.Append("<td width=\"12.5%\" align=\"center\">商品数量</td>");
            sb.Append("<td width=\"12.5%\" align=\"center\">成交价</td>");
            sb.Append("<td width=\"25%\" align=\"center\">价格小计</td>");
            sb.Append("</tr>");

            // The filter string is built from the integer order ID, and rows are sorted by ID
            // ascending.
            IList<Order_ProductInfo> list = Order_Product.Order_Product_Search_IList(100, 100, 1, "Order_Id=" + model.ID, "ID", "ASC");
            foreach (Order_ProductInfo item in list) {
                sb.Append("<tr align=\"center\">");
                sb.Append("<td height=\"20\">" + item.ProductId + "</td>");
                sb.Append("<td align=\"left\">" + HttpUtility.HtmlEncode(item.ProductName) + "</td>");
                sb.Append("<td>" + item.ProductNum + "</td>");
                sb.Append("<td>" + item.UnitPrice + "</td>");
                // The line subtotal is computed here as unit price times quantity; the amounts
                // further down come from the order's stored fields and are not summed from these
                // rows.
                sb.Append("<td>" + (item.UnitPrice * item.ProductNum) + "</td>");
                sb.Append("</tr>");
            }

            sb.Append("<tr>");
            sb.Append("<td colspan=\"5\">备注：" + HttpUtility.HtmlEncode(model.Message) + "</td>");
            sb.Append("</tr><tr><td colspan=\"5\">");
            sb.Append("订单总金额：" + model.ProductPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("快递费：" + model.ExpressPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("服务费：" + model.Payfees + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("保价：" + model.InsuredPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("应收款：" + model.TotalPrice);
            sb.Append("</td></tr><tr><td colspan=\"5\">");
            sb.Append("快递方式：" + HttpUtility.HtmlEncode(model.SendTypeName) + "<br />");
            sb.Append("收件人：" + HttpUtility.HtmlEncode(model.TrueName) + "<br />");
            // Province, city, area and address are joined with no separator and encoded as one
            // string.
            sb.Append("收货地址：" + HttpUtility.HtmlEncode(model.Province + model.City + model.Area + model.Address) + "&nbsp;&nbsp;&nbsp;&nbsp;邮政编码：" + HttpUtility.HtmlEncode(model.Zip) + "<br />");
            sb.Append("电话/手机：" + HttpUtility.HtmlEncode(model.Tel) + "/" + HttpUtility.HtmlEncode(model.Phone));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            contain.InnerHtml = sb.ToString();
        }

        /// <summary>
        /// Same data as Send, laid out as a bordered table with five equal columns and fixed row
        /// heights.
        /// </summary>
        protected void Product() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width=\"100%\" border=\"1\" cellspacing=\"0\" cellpadding=\"0\">");
            sb.Append("<tbody>");
            sb.Append("<tr>");
            sb.Append("<td height=\"20\" colspan=\"5\" align=\"left\">订单编号：" + HttpUtility.HtmlEncode(model.NO) + "&nbsp;&nbsp;&nbsp;&nbsp;订单下单时间：" + model.Addtime.ToString("yyyy-MM-dd HH:mm") + "</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td width=\"20%\" align=\"center\">序号</td>");
            sb.Append("<td width=\"20%\" align=\"center\">商品名称</td>");
            sb.Append("<td width=\"20%\" align=\"center\">商品数量</td>");
            sb.Append("<td width=\"20%\" align=\"center\">单价</td>");
            sb.Append("<td width=\"20%\" align=\"center\">小计</td>");
            sb.Append("</tr>");

            IList<Order_ProductInfo> list = Order_Product.Order_Product_Search_IList(100, 100, 1, "Order_Id=" + model.ID, "ID", "ASC");
            foreach (Order_ProductInfo item in list) {
                sb.Append("<tr>");
                // The first column shows ProductId.
                sb.Append("<td align=\"center\">" + item.ProductId + "</td>");
                sb.Append("<td align=\"center\">" + HttpUtility.HtmlEncode(item.ProductName) + "</td>");
                sb.Append("<td align=\"center\">" + item.ProductNum + "</td>");
                sb.Append("<td align=\"center\">" + item.UnitPrice + "</td>");
                // As in Send, the subtotal is unit price times quantity; for example 3 items at
                // 12.50 show 37.50.
                sb.Append("<td align=\"center\">" + (item.UnitPrice * item.ProductNum) + "</td>");
                sb.Append("</tr>");
            }

            sb.Append("<tr>");
            sb.Append("<td height=\"20\" colspan=\"5\" align=\"left\">备注：" + HttpUtility.HtmlEncode(model.Message) + "</td>");
            sb.Append("</tr><tr><td height=\"20\" colspan=\"5\" align=\"left\">");
            // These totals come from the order record, not from the rows above.
            sb.Append("物品总金额：" + model.ProductPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("快递费：" + model.ExpressPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("服务费：" + model.Payfees + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("保价：" + model.InsuredPrice + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("应收款：" + model.TotalPrice);
            sb.Append("</td></tr><tr><td height=\"20\" colspan=\"5\" align=\"left\">");
            sb.Append("收货人：" + HttpUtility.HtmlEncode(model.TrueName) + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("送货地址：" + HttpUtility.HtmlEncode(model.Province + model.City + model.Area + model.Address) + "&nbsp;&nbsp;&nbsp;&nbsp;邮编：" + HttpUtility.HtmlEncode(model.Zip) + "&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("联系方式：" + HttpUtility.HtmlEncode(model.Tel) + "/" + HttpUtility.HtmlEncode(model.Phone));
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</tbody>");
            sb.Append("</table>");
            contain.InnerHtml = sb.ToString();
        }
    }
}
