using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Common;
using Entity;
using Plugin.Orders;

namespace Web.Admin.Order
{
    /// <summary>
    /// 添加/修改支付方式（id）：名称、说明、手续费、货到付款、启用；支付插件从 PlugIn.dll 的 [OrderOperate] 类中选择，
    /// 类名存 PayVersion，插件 GetInputSetting() 列出的设置项按该插件读取 PayCode 的 XPath 存 PayCode（PayCodePaths）
    /// </summary>
    public class OrderPayTypeAdd : ManageBasePage
    {
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbPayName;
        protected DropDownList ddlPlugin;
        protected Literal litSetting;
        protected TextBox txbContent;
        protected TextBox txbPayfees;
        protected CheckBox chbIsGetPay;
        protected CheckBox chbIsUsed;
        protected LinkButton lnbBtn;

        /// <summary>
        /// 支付插件所在程序集
        /// </summary>
        private const string DllFileName = "PlugIn.dll";

        /// <summary>
        /// 各支付插件读取 PayCode 设置项的 XPath（{0} 为 GetInputSetting 的字段名），未列出的插件读 /xml/字段名
        /// </summary>
        private static readonly Dictionary<string, string> PayCodePaths = new Dictionary<string, string>
        {
            { "Plugin.Orders.Alipay.Direct_pay", "/config/params/item/{0}" },
            { "Plugin.Orders.Alipay.Partner_trade", "/SerializableDictionary/string[@name='Uploadfilenames']/SerializableDictionary/string[@name='{0}']" },
            { "Plugin.Orders.Tenpay.Partner_trade", "/root/{0}" },
            { "Plugin.Orders.Tenpay.Trade_create", "/ExpressConfig/{0}" },
        };

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("order_paytype");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int id = CMSRequest.GetQueryInt("id");
            if (IsPostBack)
            {
                litSetting.Text = SettingHtml(ddlPlugin.SelectedValue, null);
                return;
            }
            foreach (Type t in PluginTypes())
            {
                ddlPlugin.Items.Add(new ListItem(((OrderOperateAttribute)t.GetCustomAttributes(typeof(OrderOperateAttribute), false)[0]).Name, t.FullName));
            }
            BtnName = "添加";
            string paycode = null;
            chbIsUsed.Checked = true;
            if (id > 0)
            {
                Order_PayTypeInfo model = Data.Order_PayType.Order_PayType_GetModel(id);
                if (model == null || model.WebGroup_Id != Get_WebGroupId())
                {
                    PrintErrorGoBack("支付方式不存在或者已被删除！", true);
                }
                txbPayName.Text = model.PayName;
                txbContent.Text = model.Content;
                txbPayfees.Text = model.Payfees.ToString();
                chbIsGetPay.Checked = model.IsGetPay;
                chbIsUsed.Checked = model.IsUsed;
                if (ddlPlugin.Items.FindByValue(model.PayVersion ?? "") != null)
                {
                    ddlPlugin.SelectedValue = model.PayVersion;
                }
                paycode = model.PayCode;
                BtnName = "修改";
            }
            litSetting.Text = SettingHtml(ddlPlugin.SelectedValue, paycode);
            litActionName.Text = BtnName + "支付方式";
            lnbBtn.Text = "保存" + BtnName + "支付方式";
        }

        /// <summary>
        /// PlugIn.dll 中标有 [OrderOperate] 且实现 IOrderOperate 的类
        /// </summary>
        public static List<Type> PluginTypes()
        {
            List<Type> list = new List<Type>();
            foreach (Type t in Assembly.LoadFrom(HttpRuntime.BinDirectory + DllFileName).GetTypes())
            {
                if (typeof(IOrderOperate).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttributes(typeof(OrderOperateAttribute), false).Length > 0)
                {
                    list.Add(t);
                }
            }
            return list;
        }

        /// <summary>
        /// 按类名（PayVersion）从 PlugIn.dll 创建支付插件，没有时返回 null
        /// </summary>
        public static IOrderOperate LoadPlugin(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            Type t = Assembly.LoadFrom(HttpRuntime.BinDirectory + DllFileName).GetType(typeName, false, true);
            return t == null ? null : Activator.CreateInstance(t) as IOrderOperate;
        }

        /// <summary>
        /// 插件设置项的输入框 pay_字段名；值取 paycode（&lt;xml&gt;…&lt;/xml&gt;），paycode 为 null 时取表单
        /// </summary>
        private string SettingHtml(string typeName, string paycode)
        {
            IOrderOperate plugin = LoadPlugin(typeName);
            if (plugin == null)
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(paycode))
            {
                try { doc.LoadXml(paycode); } catch (XmlException) { }
            }
            StringBuilder sb = new StringBuilder();
            foreach (Module_FieldInfo f in plugin.GetInputSetting())
            {
                XmlNode node = doc.SelectSingleNode(PayCodePath(typeName, f.FieldName));
                string value = paycode == null ? CMSRequest.GetFormString("pay_" + f.FieldName) : node != null ? node.InnerText : (f.Values ?? "").Contains("|") ? "" : f.Values;
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(f.DesTitle) + "</td><td>");
                if ((f.Values ?? "").Contains("|"))
                {
                    sb.Append("<select name=\"pay_" + f.FieldName + "\">");
                    foreach (string item in f.Values.Split(','))
                    {
                        string[] kv = item.Split('|');
                        sb.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(kv[0]) + "\"" + (kv[0] == value ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(kv[kv.Length - 1]) + "</option>");
                    }
                    sb.Append("</select>");
                }
                else
                {
                    sb.Append("<input type=\"text\" name=\"pay_" + f.FieldName + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\" />");
                }
                sb.Append(" " + HttpUtility.HtmlEncode(f.Tips) + "</td></tr>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 插件 typeName 读取设置项 fieldName 的 XPath
        /// </summary>
        private static string PayCodePath(string typeName, string fieldName)
        {
            string path;
            return string.Format(PayCodePaths.TryGetValue(typeName ?? "", out path) ? path : "/xml/{0}", fieldName);
        }

        /// <summary>
        /// 按 XPath（逐级为 名称 或 名称[@属性='值']）找到节点，没有的逐级建立
        /// </summary>
        private static XmlNode MakeNode(XmlDocument doc, string xpath)
        {
            XmlNode node = doc;
            foreach (string step in xpath.Trim('/').Split('/'))
            {
                XmlNode child = node.SelectSingleNode(step);
                if (child == null)
                {
                    Match m = Regex.Match(step, @"^([^\[]+)(\[@(\w+)='([^']*)'\])?$");
                    XmlElement element = doc.CreateElement(m.Groups[1].Value);
                    if (m.Groups[2].Success)
                    {
                        element.SetAttribute(m.Groups[3].Value, m.Groups[4].Value);
                    }
                    child = node.AppendChild(element);
                }
                node = child;
            }
            return node;
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = CMSRequest.GetQueryInt("id");
            if (txbPayName.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写“支付方式名称”。", false);
            }
            IOrderOperate plugin = LoadPlugin(ddlPlugin.SelectedValue);
            if (plugin == null)
            {
                PrintErrorGoBack("请选择支付接口。", false);
            }
            Order_PayTypeInfo model = new Order_PayTypeInfo();
            if (id > 0)
            {
                model = Data.Order_PayType.Order_PayType_GetModel(id);
                if (model == null || model.WebGroup_Id != Get_WebGroupId())
                {
                    PrintErrorGoBack("支付方式不存在或者已被删除。", false);
                }
            }
            XmlDocument doc = new XmlDocument();
            foreach (Module_FieldInfo f in plugin.GetInputSetting())
            {
                MakeNode(doc, PayCodePath(plugin.GetType().FullName, f.FieldName)).InnerText = CMSRequest.GetFormString("pay_" + f.FieldName).Trim();
            }
            model.PayName = txbPayName.Text.Trim();
            model.PayVersion = ddlPlugin.SelectedValue;
            //返回页按 PayType 认接口（Alipay、Tenpay）：取插件命名空间的末段
            model.PayType = plugin.GetType().Namespace.Substring(plugin.GetType().Namespace.LastIndexOf('.') + 1);
            model.PayCode = doc.OuterXml;
            model.Content = txbContent.Text;
            model.Payfees = Utils.StrToFloat(txbPayfees.Text);
            model.IsGetPay = chbIsGetPay.Checked;
            model.IsUsed = chbIsUsed.Checked;
            model.Addtime = DateTime.Now;
            if (id > 0)
            {
                Data.Order_PayType.Order_PayType_Update(model);
                PrintOk("修改支付方式成功", "OrderPayTypeList.aspx", false);
            }
            model.WebGroup_Id = Get_WebGroupId();
            model.Language_Id = Get_LanguageId();
            IList<Order_PayTypeInfo> all = Data.Order_PayType.Order_PayType_Search_IList(1, 1, 1, "WebGroup_Id=" + Get_WebGroupId(), "Order_ID", "desc");
            model.Order_ID = all.Count > 0 ? all[0].Order_ID + 1 : 1;
            if (Data.Order_PayType.Order_PayType_Add(model) <= 0)
            {
                PrintErrorGoBack("数据库操作失败。", false);
            }
            PrintOk("添加支付方式成功", "OrderPayTypeList.aspx", false);
        }
    }
}
