/*
 * These admin handlers list the current admin's express templates as XML and act on orders: they
 * add a remark, and they delete, restore, cancel or complete one order or a list of orders. Each
 * handler first calls CheckPower with its own permission key. It then works with AdminID and
 * ShopID and answers through ResponseXml, with "1" on success. OrderRemarkAdd loads the order and
 * checks that it belongs to the caller. AppendRemark then rewrites the order's Remark XML, and
 * OrderRemarkAdd saves the order.
 */
using System;
using System.Text;
using System.Web;
using System.Xml;
using System.Collections.Generic;

using Common;
using Common.Database;
using Data;
using Entity;
using Plugin.Extend.Members;
using Plugin.Membership.Collect;
using Plugin.Membership.Release;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Writes a single result element with one self-closing epitem per template in the caller's
        /// admin and shop, ordered by Sort ascending.
        /// </summary>
        void ExpressTemplateXml(HttpContext e)
        {
            CheckPower("express_template_list");
            string where = "[AdminID]=" + AdminID + " AND [ShopID]=" + ShopID;
            int count = ExpressTemplate.ExpressTemplate_Count(where);
            // The count from the same where clause is passed in twice, with page 1.
            IList<ExpressTemplateInfo> list = ExpressTemplate.ExpressTemplate_Search_IList(count, count, 1, where, "[Sort]", "ASC");
            StringBuilder strXml = new StringBuilder();
            strXml.Append("<result>");
            for (int i = 0; i < list.Count; i++)
            {
                strXml.Append("<epitem ");
                strXml.Append("ExpressID=\"" + list[i].ExpressID + "\" ");
                // Double quotes are removed before SecurityElement.Escape escapes the rest, so
                // Fast "A" & Co becomes Fast A &amp; Co inside the attribute.
                strXml.Append("ExpressName=\"" + System.Security.SecurityElement.Escape(list[i].ExpressName.Replace("\"", "")) + "\" ");

                strXml.Append("/>");
                // A space goes between items but not after the last, so two templates give <epitem
                // .../> <epitem .../>.
                if (i < list.Count - 1)
                {
                    strXml.Append(" ");
                }
            }
            strXml.Append("</result>");
            ResponseXml(strXml.ToString());
        }

        /// <summary>
        /// 添加订单备注
        /// </summary>
        /// <param name="e"></param>
        void OrderRemarkAdd(HttpContext e)
        {
            CheckPower("order_remark");
            int orderId = XRequest.GetFormInt("orderId");
            string content = XRequest.GetFormString("content");
            // The checks run in order (id, then content, then ownership), and each failure replies
            // with a message instead of "1" and returns before anything is saved.
            if (orderId < 1)
            {
                ResponseXml("参数错误");
                return;
            }
            if (string.IsNullOrEmpty(content))
            {
                ResponseXml("备注内容不能为空");
                return;
            }
            OrderInfo orderInfo = OrderInfo.Instance.OrderInfoSingle(orderId);
            // A missing order and an order from another admin or shop get the same reply.
            if (orderInfo == null || orderInfo.AdminID != AdminID || orderInfo.ShopID != ShopID)
            {
                ResponseXml("无权操作该订单");
                return;
            }
            AppendRemark(ref orderInfo, content);
            OrderInfo.Instance.OrderUpdate(orderInfo);
            ResponseXml("1");
        }

        /// <summary>
        /// Remark holds a root element whose item children each carry content, time and admin. The
        /// new item goes before the first existing one, so the newest remark comes first.
        /// </summary>
        void AppendRemark(ref OrderInfo info, string content)
        {
            XmlDocumentExtender doc = new XmlDocumentExtender();
            // With no resolver, external resources are not fetched while the stored Remark is
            // parsed.
            doc.XmlResolver = null;
            if (string.IsNullOrEmpty(info.Remark))
            {
                doc.LoadXml("<root></root>");
            }
            else
            {
                // If the stored Remark is not well-formed XML, it is replaced by an empty root, so
                // the old text is lost and only the new item remains.
                try
                {
                    doc.LoadXml(info.Remark);
                }
                catch
                {
                    doc.LoadXml("<root></root>");
                }
            }
            XmlNode root = doc.SelectSingleNode("root");
            XmlElement item = doc.CreateElement("item");
            XmlNodeList items = doc.SelectNodes("root/item");
            if (items.Count > 0)
            {
                root.InsertBefore(item, items[0]);
            }
            else
            {
                root.AppendChild(item);
            }
            XmlElement node = doc.CreateElement("content");
            node.InnerText = content;
            item.AppendChild(node);
            node = doc.CreateElement("time");
            // This uses server local time in the current culture's format.
            node.InnerText = DateTime.Now.ToString();
            item.AppendChild(node);
            node = doc.CreateElement("admin");
            node.InnerText = AdminName;
            item.AppendChild(node);
            // Only the in-memory Remark changes here, so the caller must still call OrderUpdate.
            info.Remark = doc.OuterXml;
        }

        void OrderDelete(HttpContext e)
        {
            CheckPower("order_delete");
            // A positive id takes precedence. ids is used only when id is not positive and ids
            // passes Utils.IsNumberList. If neither applies, nothing is done but the reply is
            // still "1".
            int id = XRequest.GetInt("id");
            string ids = XRequest.GetQueryString("ids");
            if (id > 0)
            {
                OrderInfo.Instance.OrderDelete(id, AdminID, ShopID);
            }
            else if (Utils.IsNumberList(ids))
            {
                OrderInfo.Instance.OrderDeleteList(ids, AdminID, ShopID);
            }
            ResponseXml("1");
        }

        /// <summary>
        /// Follows the same id-or-ids rule as OrderDelete, with its own permission key.
        /// </summary>
        void OrderRestore(HttpContext e)
        {
            CheckPower("order_restore");
            int id = XRequest.GetInt("id");
            string ids = XRequest.GetQueryString("ids");
            if (id > 0)
            {
                OrderInfo.Instance.OrderRestore(id, AdminID, ShopID);
            }
            else if (Utils.IsNumberList(ids))
            {
                OrderInfo.Instance.OrderRestoreList(ids, AdminID, ShopID);
            }
            ResponseXml("1");
        }

        /// <summary>
        /// Follows the same id-or-ids rule as OrderDelete, with its own permission key.
        /// </summary>
        void OrderCancel(HttpContext e)
        {
            CheckPower("order_cancel");
            int id = XRequest.GetInt("id");
            string ids = XRequest.GetQueryString("ids");
            if (id > 0)
            {
                OrderInfo.Instance.OrderCancel(id, AdminID, ShopID);
            }
            else if (Utils.IsNumberList(ids))
            {
                OrderInfo.Instance.OrderCancelList(ids, AdminID, ShopID);
            }
            ResponseXml("1");
        }

        /// <summary>
        /// Follows the same id-or-ids rule as OrderDelete, with its own permission key.
        /// </summary>
        void OrderComplete(HttpContext e)
        {
            CheckPower("order_complete");
            int id = XRequest.GetInt("id");
            string ids = XRequest.GetQueryString("ids");
            if (id > 0)
            {
                OrderInfo.Instance.OrderComplete(id, AdminID, ShopID);
            }
            else if (Utils.IsNumberList(ids))
            {
                OrderInfo.Instance.OrderCompleteList(ids, AdminID, ShopID);
            }
            ResponseXml("1");
        }
    }
}
