/*
 * Turns the XML text stored on a module into a list of field records, one per Table element in
 * document order. Each record gets a generated ID, the module's ID, text copied from named child
 * elements, flags parsed from "1", and integers converted by Utils.StrToInt.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Common;
using Entity;
using WebSite;
using System.Collections;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        protected IList<Module_FieldInfo> XmlModule_FieldList(ModuleInfo m_model)
        {
            IList<Module_FieldInfo> list = new List<Module_FieldInfo>();
            // A null module or empty XML yields an empty list rather than null, so callers can
            // iterate the result directly.
            if (m_model == null)
            {
                return list;
            }
            if (Utils.StrIsNullOrEmpty(m_model.ContentXml))
            {
                return list;
            }
            XmlDocumentExtender document = new XmlDocumentExtender();
            document.LoadXml(m_model.ContentXml);
            // The "//Table" path matches Table elements at any depth, so nested ones are included
            // too.
            System.Xml.XmlNodeList nodes = document.SelectNodes("//Table");
            // Generated IDs start here and rise by one per element, so the third Table gets
            // 1000003.
            int id = 1000001;
            foreach (System.Xml.XmlNode node in nodes)
            {
                Module_FieldInfo item = new Module_FieldInfo();
                item.ID = id;
                item.Module_ID = m_model.ID;
                item.FieldName = document.GetSingleNodeValue(node, "FieldName");
                item.DesTitle = document.GetSingleNodeValue(node, "DesTitle");
                item.FieldType = document.GetSingleNodeValue(node, "FieldType");
                item.FileType = document.GetSingleNodeValue(node, "FileType");
                item.Tips = document.GetSingleNodeValue(node, "Tips");
                item.Values = document.GetSingleNodeValue(node, "Values");
                // Only the exact text "1" sets a flag; "true", " 1" or a missing element all give
                // false.
                item.CanSearch = document.GetSingleNodeValue(node, "CanSearch") == "1" ? true : false;
                item.IsShow = document.GetSingleNodeValue(node, "IsShow") == "1" ? true : false;
                item.UsedTag = document.GetSingleNodeValue(node, "UsedTag") == "1" ? true : false;
                item.IsNull = document.GetSingleNodeValue(node, "IsNull") == "1" ? true : false;
                item.OpenRegex = document.GetSingleNodeValue(node, "OpenRegex");
                item.RegexHtml = document.GetSingleNodeValue(node, "RegexHtml");
                item.ErrorTips = document.GetSingleNodeValue(node, "ErrorTips");
                item.Height = Utils.StrToInt(document.GetSingleNodeValue(node, "Height"));
                item.Width = Utils.StrToInt(document.GetSingleNodeValue(node, "Width"));
                item.DateFormat = document.GetSingleNodeValue(node, "DateFormat");
                item.Order_ID = Utils.StrToInt(document.GetSingleNodeValue(node, "Order_ID"));
                list.Add(item);
                id++;
            }
            return list;
        }
    }
}
