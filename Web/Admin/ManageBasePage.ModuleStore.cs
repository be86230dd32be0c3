/*
 * Reads one field definition of a module from that module's XML store file into a Module_FieldInfo
 * for the admin base page. The store path comes from GetModuleStoreName, the file is loaded again
 * on every call, and its field nodes are scanned in document order. The node whose name matches is
 * copied across value by value.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Xml;
using Common;
using Entity;
using WebSite;

namespace Web.Admin
{
    /// <summary>
    ///     后台管理基类
    /// </summary>
    public partial class ManageBasePage : RewritePage
    {
        protected Module_FieldInfo XmlModule_Field(ModuleInfo m_model, string fieldname)
        {
            // A module with no store name yields null, which callers can tell apart from an
            // unmatched field name.
            if (string.IsNullOrEmpty(GetModuleStoreName(m_model)))
            {
                return null;
            }
            // If no node matches, this blank instance is returned rather than null.
            Module_FieldInfo xmlM_fieldM = new Module_FieldInfo();
            XmlDocumentExtender doc = new XmlDocumentExtender();
            doc.Load(GetModuleStoreName(m_model));
            XmlNodeList nodes = doc.SelectNodes(Keys.XML_MODULE_FIELD_NODE);
            // Number comes from the node's position: the first node gets 1000001 and the third
            // gets 1000003.
            int curr = 1000001;
            foreach (XmlNode node in nodes)
            {
                // The match ignores case, and fieldname must not be null. The loop has no break,
                // so when several nodes match, the last one wins.
                if (doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_NAME).ToLower() == fieldname.ToLower())
                {
                    xmlM_fieldM.Number = curr;
                    xmlM_fieldM.LogName = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_LOGNAME);
                    xmlM_fieldM.Name = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_NAME);
                    xmlM_fieldM.Deftype = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_DEFTYPE);
                    xmlM_fieldM.Remark = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_REMARK);
                    xmlM_fieldM.Sename = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_SENAME);
                    xmlM_fieldM.Info = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_INFO);
                    // Each flag is true only when its text equals Keys.STATUS_NOTICE_ONE; any
                    // other text, including empty, gives false.
                    xmlM_fieldM.Isnew = (doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_ISNEW) == Keys.STATUS_NOTICE_ONE ? 1 : 0) != 0;
                    xmlM_fieldM.IsOpen = (doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_ISOPEN) == Keys.STATUS_NOTICE_ONE ? 1 : 0) != 0;
                    xmlM_fieldM.IsList = (doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_ISLIST) == Keys.STATUS_NOTICE_ONE ? 1 : 0) != 0;
                    xmlM_fieldM.IsRep = (doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_ISREP) == Keys.STATUS_NOTICE_ONE ? 1 : 0) != 0;
                    xmlM_fieldM.FeeType = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_FEETYPE);
                    xmlM_fieldM.Defvalue = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_DEFVALUE);
                    xmlM_fieldM.Fieldtype = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_FIELDTYPE);
                    // Convert.ToInt32 throws FormatException on non-numeric text, and that
                    // exception leaves this method.
                    xmlM_fieldM.Length = Convert.ToInt32(doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_LENGTH));
                    xmlM_fieldM.Orderid = Convert.ToInt32(doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_ORDERID));
                    xmlM_fieldM.Checktype = doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_CHECKTYPE);
                    xmlM_fieldM.Width = Convert.ToInt32(doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_WIDTH));
                    xmlM_fieldM.Height = Convert.ToInt32(doc.GetXmlNodeTextIndexOf(node, Keys.XML_MODULE_FIELD_HEIGHT));
                }
                // The counter advances for every node, matched or not, so it tracks position
                // rather than match count.
                curr++;
            }
            return xmlM_fieldM;
        }
    }
}
