/*
 * The partial class reads and writes member registration form field definitions, which are kept as
 * XML in WebConfigInfo.Xml, with one /DocumentElement/field element per field holding child
 * elements such as FieldName, DesTitle and Width. GetUserFieldList turns every field element into
 * a Form_FieldInfo. GetUserField picks one field by case-insensitive name. ResetUserFieldXml
 * writes a Form_FieldInfo's values back into the matching element, stores the reserialized XML on
 * the config and hands it to AddDefaultConfig. IDs are not stored in the XML; both readers derive
 * them from element position, so they agree only while the element order stays the same.
 */
using Entity;
using System;
using System.Collections.Generic;
using Common;
using System.Xml;
namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 读取会员注册表单字段
        /// </summary>
        protected IList<Form_FieldInfo> GetUserFieldList(WebConfigInfo configmodel)
        {
            IList<Form_FieldInfo> fielditems = new List<Form_FieldInfo>();
            // An empty or missing Xml yields an empty list rather than null, so callers can
            // iterate without a check.
            if (Utils.StrIsNullOrEmpty(configmodel.Xml))
            {
                return fielditems;
            }
            Common.XmlDocumentExtender doc = new Common.XmlDocumentExtender();
            // With no resolver, external references such as DTDs or entities are not fetched while
            // the string is loaded.
            doc.XmlResolver = null;
            // Malformed XML makes LoadXml throw an XmlException, and nothing here catches it.
            doc.LoadXml(configmodel.Xml);
            XmlNodeList cmfields = doc.SelectNodes("/DocumentElement/field");
            // IDs are synthetic and follow document order, one per field element: the first field
            // gets 1000001 and the third gets 1000003.
            int i = 1000001;
            foreach (XmlNode node in cmfields)
            {
                Form_FieldInfo fieldmodel = new Form_FieldInfo();
                fieldmodel.ID = i;
                // Every field built here gets Form_ID -1.
                fieldmodel.Form_ID = -1;
                fieldmodel.FieldName = doc.GetSingleNodeValue(node, "FieldName");
                fieldmodel.DesTitle = doc.GetSingleNodeValue(node, "DesTitle");
                fieldmodel.FieldType = doc.GetSingleNodeValue(node, "FieldType");
                fieldmodel.Tips = doc.GetSingleNodeValue(node, "Tips");
                fieldmodel.Values = doc.GetSingleNodeValue(node, "Values");
                // IsShow is true only when the stored text matches "true" or "是". Any other text,
                // or a missing element, gives false. ResetUserFieldXml writes lowercase
                // "true"/"false", so a saved value reads back the same way.
                fieldmodel.IsShow = Utils.InArray(doc.GetSingleNodeValue(node, "IsShow"), new string[] { "true", "是" });
                fieldmodel.IsNull = Utils.InArray(doc.GetSingleNodeValue(node, "IsNull"), new string[] { "true", "是" });//必填
                fieldmodel.Height = Utils.StrToInt(doc.GetSingleNodeValue(node, "Height"));//输入框的高度
                fieldmodel.Width = Utils.StrToInt(doc.GetSingleNodeValue(node, "Width"));//输入框的宽度
                // ErrorTips is not read from the XML here; it is always set to the empty string.
                fieldmodel.ErrorTips = "";
                fieldmodel.Order_ID = Utils.StrToInt(doc.GetSingleNodeValue(node, "Order_ID"));
                fielditems.Add(fieldmodel);
                // The counter advances once per element, so the IDs stay contiguous.
                i++;
            }
            return fielditems;
        }

        /// <summary>
        /// Returns null only when xmlstr is empty. Otherwise it always returns an object, and if no
        /// name matches, that object keeps its default values and has no FieldName.
        /// </summary>
        protected Form_FieldInfo GetUserField(string xmlstr, string fieldname)
        {
            if (Utils.StrIsNullOrEmpty(xmlstr))
            {
                return null;
            }
            Form_FieldInfo fieldmodel = new Form_FieldInfo();
            Common.XmlDocumentExtender doc = new Common.XmlDocumentExtender();
            doc.XmlResolver = null;
            doc.LoadXml(xmlstr);
            XmlNodeList cmfields = doc.SelectNodes("/DocumentElement/field");
            // This counter runs over the same node order as GetUserFieldList and advances for
            // every node, matched or not, so a field gets the same ID from both methods.
            int i = 1000001;
            foreach (XmlNode node in cmfields)
            {
                // The comparison lowercases both sides, so "Email" matches "email". The loop does
                // not stop at a match, so if names repeat, the last matching element wins. A null
                // fieldname throws as soon as there is any field element.
                if (doc.GetSingleNodeValue(node, "FieldName").ToLower() == fieldname.ToLower())
                {
                    fieldmodel.ID = i;
                    fieldmodel.FieldName = doc.GetSingleNodeValue(node, "FieldName");
                    fieldmodel.DesTitle = doc.GetSingleNodeValue(node, "DesTitle");
                    fieldmodel.FieldType = doc.GetSingleNodeValue(node, "FieldType");
                    fieldmodel.Tips = doc.GetSingleNodeValue(node, "Tips");
                    fieldmodel.Values = doc.GetSingleNodeValue(node, "Values");
                    fieldmodel.IsShow = Utils.InArray(doc.GetSingleNodeValue(node, "IsShow"), new string[] { "true", "是" });
                    fieldmodel.IsNull = Utils.InArray(doc.GetSingleNodeValue(node, "IsNull"), new string[] { "true", "是" });//必填
                    fieldmodel.Height = Utils.StrToInt(doc.GetSingleNodeValue(node, "Height"));//输入框的高度
                    fieldmodel.Width = Utils.StrToInt(doc.GetSingleNodeValue(node, "Width"));//输入框的宽度
                    fieldmodel.ErrorTips = "";
                    fieldmodel.Order_ID = Utils.StrToInt(doc.GetSingleNodeValue(node, "Order_ID"));
                }
                i++;
            }
            return fieldmodel;
        }
        /// <summary>
        /// 保存会员注册表单字段设置
        /// </summary>
        protected void ResetUserFieldXml(WebConfigInfo configmodel, Form_FieldInfo fieldmodel)
        {
            // A null config or empty Xml leaves everything unchanged, and AddDefaultConfig is not
            // called.
            if (configmodel == null)
            {
                return;
            }
            if (Utils.StrIsNullOrEmpty(configmodel.Xml))
            {
                return;
            }
            Common.XmlDocumentExtender doc = new Common.XmlDocumentExtender();
            doc.XmlResolver = null;
            doc.LoadXml(configmodel.Xml);
            XmlNodeList cmfields = doc.SelectNodes("/DocumentElement/field");
            // Every element whose FieldName matches, ignoring case, is updated. FieldName itself
            // is never rewritten, so its stored casing stays as it was.
            foreach (XmlNode node in cmfields)
            {
                XmlElement ele;
                XmlNode tmpNode;
                if (doc.GetSingleNodeValue(node, "FieldName").ToLower() == fieldmodel.FieldName.ToLower())
                {
                    // The same pattern repeats for each property: an existing child has its text
                    // replaced, and a missing child is created and appended at the end of the
                    // field element, so older XML gains the elements on first save.
                    tmpNode = node.SelectSingleNode("DesTitle");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("DesTitle");
                        ele.InnerText = fieldmodel.DesTitle;
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.DesTitle;

                    tmpNode = node.SelectSingleNode("FieldType");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("FieldType");
                        ele.InnerText = fieldmodel.FieldType;
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.FieldType;

                    tmpNode = node.SelectSingleNode("Tips");

                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("Tips");
                        ele.InnerText = fieldmodel.Tips;
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.Tips;

                    tmpNode = node.SelectSingleNode("Values");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("Values");
                        ele.InnerText = fieldmodel.Values;
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.Values;

                    tmpNode = node.SelectSingleNode("IsShow");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("IsShow");
                        // Booleans are saved in lowercase, for example False becomes "false",
                        // which matches the "true" test the readers apply.
                        ele.InnerText = fieldmodel.IsShow.ToString().ToLower();
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.IsShow.ToString().ToLower();

                    tmpNode = node.SelectSingleNode("IsNull");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("IsNull");
                        ele.InnerText = fieldmodel.IsNull.ToString().ToLower();
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.IsNull.ToString().ToLower();
                    //提示
                    tmpNode = node.SelectSingleNode("ErrorTips");
                    if (tmpNode == null)
                    {
                        // An ErrorTips element is written here even though the readers leave
                        // ErrorTips empty instead of loading it.
                        ele = doc.CreateElement("ErrorTips");
                        ele.InnerText = fieldmodel.ErrorTips;
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.ErrorTips;
                    //高度
                    tmpNode = node.SelectSingleNode("Height");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("Height");
                        // Integers are written as plain decimal text, for example a Height of 0
                        // becomes "0", which StrToInt parses back on the next read.
                        ele.InnerText = fieldmodel.Height.ToString();
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.Height.ToString();
                    //宽度
                    tmpNode = node.SelectSingleNode("Width");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("Width");
                        ele.InnerText = fieldmodel.Width.ToString();
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.Width.ToString();
                    //排序
                    tmpNode = node.SelectSingleNode("Order_ID");
                    if (tmpNode == null)
                    {
                        ele = doc.CreateElement("Order_ID");
                        ele.InnerText = fieldmodel.Order_ID.ToString();
                        node.AppendChild(ele);
                    }
                    else
                        tmpNode.InnerText = fieldmodel.Order_ID.ToString();
                }
            }
            // The document is reserialized and stored even if no field matched, so the Xml may
            // change in formatting only.
            configmodel.Xml = doc.InnerXml;
            // This runs after Xml has been replaced, so AddDefaultConfig receives the config that
            // carries the edited field definitions.
            AddDefaultConfig(configmodel);
        }
    }
}
