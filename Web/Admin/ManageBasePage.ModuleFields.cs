/*
 * Keeps a module's field definitions, stored as field elements under root in its ContentXml, in
 * step with Module_FieldInfo objects. ResetModule_ContentXml writes one field's settings into each
 * field element whose FieldName matches, then saves the module through Data.Module.Module_Update.
 * XmlModule_FieldList reads every field element back into a new Module_FieldInfo. Both methods
 * share the element names and the lowercase "true"/"false" form of the flags, so a name or format
 * changed in one must be changed in the other.
 */
using Common;
using Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using WebSite;

namespace Web.Admin
{
    /// <summary>
    /// 管理页面
    /// </summary>
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 重新填充页面字段到内容
        /// </summary>
        protected void ResetModule_ContentXml(ModuleInfo m_model, Module_FieldInfo fieldmodel)
        {
            // A null module or null field leaves everything unchanged, and nothing is saved.
            if (m_model != null && fieldmodel != null)
            {
                //判断内容中是否为空
                if (string.IsNullOrEmpty(m_model.ContentXml))
                {
                    // An empty ContentXml has no field elements to update, so the method returns
                    // without saving.
                    return;
                }
                //初始化一个xml实例
                XmlDocumentExtender doc = new XmlDocumentExtender();
                //加载内容
                doc.LoadXml(m_model.ContentXml);
                // Only field children of the root element are considered; XML with any other
                // layout yields no matches.
                XmlNodeList arrList = doc.SelectNodes("root/field");
                //给xml赋值
                foreach (XmlNode node in arrList)
                {
                    // Names are compared case-insensitively, so "Title" matches "title". Every
                    // matching element is updated, not just the first one.
                    if (doc.GetSingleNodeValue(node, "FieldName").ToLower() != fieldmodel.FieldName.ToLower())
                    {
                        continue;
                    }
                    // Each setting follows the same pattern: reuse the child element if it exists,
                    // otherwise append an empty one, then overwrite its text. This way older XML
                    // that lacks a setting gains it.
                    XmlNode item = node.SelectSingleNode("DesTitle");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("DesTitle"));
                    }
                    item.InnerText = fieldmodel.DesTitle;

                    item = node.SelectSingleNode("FileType");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("FileType"));
                    }
                    item.InnerText = fieldmodel.FileType;

                    item = node.SelectSingleNode("Tips");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("Tips"));
                    }
                    item.InnerText = fieldmodel.Tips;

                    item = node.SelectSingleNode("Values");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("Values"));
                    }
                    item.InnerText = fieldmodel.Values;

                    item = node.SelectSingleNode("CanSearch");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("CanSearch"));
                    }
                    // Flags are written as lowercase "true" or "false" because XmlModule_FieldList
                    // treats only the exact text "true" as set. A value written as "True" would
                    // read back as false.
                    item.InnerText = fieldmodel.CanSearch.ToString().ToLower();

                    item = node.SelectSingleNode("IsShow");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("IsShow"));
                    }
                    item.InnerText = fieldmodel.IsShow.ToString().ToLower();

                    item = node.SelectSingleNode("UsedTag");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("UsedTag"));
                    }
                    item.InnerText = fieldmodel.UsedTag.ToString().ToLower();

                    item = node.SelectSingleNode("IsNull");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("IsNull"));
                    }
                    item.InnerText = fieldmodel.IsNull.ToString().ToLower();

                    item = node.SelectSingleNode("RegexHtml");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("RegexHtml"));
                    }
                    item.InnerText = fieldmodel.RegexHtml;

                    item = node.SelectSingleNode("ErrorTips");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("ErrorTips"));
                    }
                    item.InnerText = fieldmodel.ErrorTips;

                    // This element is named "height" in lowercase, which is the same name
                    // XmlModule_FieldList reads. Renaming it on one side only would lose the
                    // value.
                    item = node.SelectSingleNode("height");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("height"));
                    }
                    item.InnerText = fieldmodel.Height.ToString();

                    item = node.SelectSingleNode("Width");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("Width"));
                    }
                    item.InnerText = fieldmodel.Width.ToString();

                    item = node.SelectSingleNode("DateFormat");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("DateFormat"));
                    }
                    item.InnerText = fieldmodel.DateFormat;

                    item = node.SelectSingleNode("Order_ID");
                    if (item == null)
                    {
                        item = node.AppendChild(doc.CreateElement("Order_ID"));
                    }
                    item.InnerText = fieldmodel.Order_ID.ToString();
                }
                // The XML is re-serialized and the module saved even when no element matched.
                // FieldType and OpenRegex are not written above, so their existing values stay as
                // they were.
                m_model.ContentXml = doc.OuterXml;
                Data.Module.Module_Update(m_model);
            }
        }

        /// <summary>
        /// 获得xml数组
        /// </summary>
        /// <returns></returns>
        protected IList<Module_FieldInfo> XmlModule_FieldList(ModuleInfo m_model)
        {
            IList<Module_FieldInfo> arr = new List<Module_FieldInfo>();
            // A null module or an empty ContentXml yields an empty list, never null, so callers
            // can iterate the result directly.
            if (m_model == null)
            {
                return arr;
            }
            if (Utils.StrIsNullOrEmpty(m_model.ContentXml))
            {
               return arr;
            }
            XmlDocumentExtender doc = new XmlDocumentExtender();
            doc.LoadXml(m_model.ContentXml);
            XmlNodeList node_arr = doc.SelectNodes("root/field");
            // IDs come from this counter in document order, so the first field gets 1000001, the
            // second 1000002, and so on. They reflect position in the XML, not anything stored in
            // it.
            int t = 1000001;
            Module_FieldInfo fieldmodel;
            foreach (XmlNode node in node_arr)
            {
                fieldmodel = new Module_FieldInfo();
                fieldmodel.ID = t;
                // Every returned field is tied to the module it was read from.
                fieldmodel.Module_ID = m_model.ID;
                fieldmodel.FieldName = doc.GetSingleNodeValue(node, "FieldName");
                fieldmodel.DesTitle = doc.GetSingleNodeValue(node, "DesTitle");
                fieldmodel.FieldType = doc.GetSingleNodeValue(node, "FieldType");
                fieldmodel.FileType = doc.GetSingleNodeValue(node, "FileType");
                fieldmodel.Tips = doc.GetSingleNodeValue(node, "Tips");
                fieldmodel.Values = doc.GetSingleNodeValue(node, "Values");
                // Only the exact text "true" sets a flag; a missing element or any other text
                // gives false.
                fieldmodel.CanSearch = doc.GetSingleNodeValue(node, "CanSearch") == "true";
                fieldmodel.IsShow = doc.GetSingleNodeValue(node, "IsShow") == "true";
                fieldmodel.UsedTag = doc.GetSingleNodeValue(node, "UsedTag") == "true";
                fieldmodel.IsNull = doc.GetSingleNodeValue(node, "IsNull") == "true";
                fieldmodel.OpenRegex = doc.GetSingleNodeValue(node, "OpenRegex");
                fieldmodel.RegexHtml = doc.GetSingleNodeValue(node, "RegexHtml");
                fieldmodel.ErrorTips = doc.GetSingleNodeValue(node, "ErrorTips");
                // Height is read from the lowercase "height" element that ResetModule_ContentXml
                // writes.
                fieldmodel.Height = Utils.StrToInt(doc.GetSingleNodeValue(node, "height"));
                fieldmodel.Width = Utils.StrToInt(doc.GetSingleNodeValue(node, "Width"));
                fieldmodel.DateFormat = doc.GetSingleNodeValue(node, "DateFormat");
                fieldmodel.Order_ID = Utils.StrToInt(doc.GetSingleNodeValue(node, "Order_ID"));
                // The list keeps the order of the field elements in ContentXml, not the order
                // given by Order_ID.
                arr.Add(fieldmodel);
                t++;
            }
            return arr;
        }
    }
}
