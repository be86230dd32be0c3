using System.Xml;

namespace Common
{
    /// <summary>
    /// XmlDocument 扩展基类：按 XPath 取值、建节点（方法形式的 OuterXml）
    /// </summary>
    public class XmlDocumentExtenderBase : XmlDocument
    {
        /// <summary>
        /// 取 node 下 xpath 所指节点的文本，不存在为 null
        /// </summary>
        public string GetSingleNodeValue(XmlNode node, string xpath)
        {
            XmlNode target = node == null ? null : node.SelectSingleNode(xpath);
            return target == null ? null : target.InnerText;
        }

        /// <summary>
        /// 取节点的属性值，没有该属性时取同名子元素的文本（标签设置按子元素保存），都不存在为 null
        /// </summary>
        public object GetAttrValue(XmlNode node, string attrName)
        {
            XmlAttribute attr = node == null || node.Attributes == null ? null : node.Attributes[attrName];
            return attr == null ? GetSingleNodeValue(node, attrName) : attr.Value;
        }

        /// <summary>
        /// 取 node 下 xpath 所指节点的文本，不存在为 null（同 GetSingleNodeValue）
        /// </summary>
        public object GetText(XmlNode node, string xpath)
        {
            return GetSingleNodeValue(node, xpath);
        }

        /// <summary>
        /// 建立根元素（已有根元素时替换）
        /// </summary>
        public XmlNode AppendRootElement(string name)
        {
            if (DocumentElement != null)
            {
                RemoveChild(DocumentElement);
            }
            return AppendChild(CreateElement(name));
        }

        /// <summary>
        /// 建立根元素（同 AppendRootElement）
        /// </summary>
        public XmlNode InsertRootNode(string name)
        {
            return AppendRootElement(name);
        }

        /// <summary>
        /// 在根元素下加一个子元素，没有根元素时作为根元素
        /// </summary>
        public XmlNode InsertNode(string name)
        {
            XmlElement element = CreateElement(name);
            return DocumentElement == null ? AppendChild(element) : DocumentElement.AppendChild(element);
        }

        /// <summary>
        /// 在 node 下加一个子元素，值为文本或 CDATA
        /// </summary>
        public void AppendChildElementByNameValue(ref XmlNode node, string name, string value, bool useCData)
        {
            XmlElement element = CreateElement(name);
            element.AppendChild(useCData ? (XmlNode)CreateCDataSection(value ?? "") : CreateTextNode(value ?? ""));
            node.AppendChild(element);
        }

        /// <summary>
        /// 整个文档的 XML 字符串
        /// </summary>
        public string OuterXml()
        {
            return ((XmlDocument)this).OuterXml;
        }
    }

    /// <summary>
    /// XmlDocument 扩展
    /// </summary>
    public class XmlDocumentExtender : XmlDocumentExtenderBase
    {
        /// <summary>
        /// 整个文档的 XML 字符串（属性形式）
        /// </summary>
        public new string OuterXml
        {
            get { return ((XmlDocument)this).OuterXml; }
        }
    }
}
