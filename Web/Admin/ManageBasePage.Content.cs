using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Xml;
using Common;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// 后台基础页：内容管理（栏目、模型字段）用到的绑定与模型字段 XML 方法
    /// </summary>
    public partial class ManageBasePage
    {
        /// <summary>
        /// 当前语言编号
        /// </summary>
        protected int LanguageID
        {
            get { return Get_LanguageId(); }
        }

        /// <summary>
        /// 当前站点编号
        /// </summary>
        protected int GroupID
        {
            get { return Get_WebGroupId(); }
        }

        /// <summary>
        /// 绑定上级栏目下拉框：根栏目(0)加当前站点语言的栏目树，单页栏目带 issingle 属性
        /// </summary>
        protected void BindSelectChannel(DropDownList ddl)
        {
            ddl.Items.Add(new ListItem("根栏目", "0"));
            string where = " and [P_ID]>=0 and [WebGroup_Id]=" + GroupID + " and [Language_Id]=" + LanguageID;
            int count = Data.Channel.Channel_SearchCount(where);
            IList<ChannelInfo> all = count > 0 ? Data.Channel.Channel_Search_IList(count, count, 1, where, "Order_ID", "ASC") : new List<ChannelInfo>();
            AddChannelItems(ddl, all, 0, "");
        }

        /// <summary>
        /// 递归加入 p_id 的下级栏目
        /// </summary>
        private static void AddChannelItems(DropDownList ddl, IList<ChannelInfo> all, int p_id, string line)
        {
            foreach (ChannelInfo item in all)
            {
                if (item.P_ID != p_id)
                {
                    continue;
                }
                ListItem li = new ListItem(line + "├ " + item.ChannelName, item.ID.ToString());
                li.Attributes.Add("issingle", (item.IsSinglePage || item.IsSingleChannel).ToString().ToLower());
                ddl.Items.Add(li);
                AddChannelItems(ddl, all, item.ID, line + "\u00a0\u00a0");
            }
        }

        /// <summary>
        /// 列表框绑定当前站点语言的整个栏目树
        /// </summary>
        protected void BindListBoxChannel(ListBox lsb, bool islast, bool clear)
        {
            if (clear)
            {
                lsb.Items.Clear();
            }
            BindListBoxChannel(lsb, 0, islast, 1, "");
        }

        /// <summary>
        /// 列表框绑定一个栏目及其全部下级
        /// </summary>
        protected void BindListBoxChannel(ListBox lsb, int channelId)
        {
            ChannelInfo model = Data.Channel.Channel_GetModel(channelId);
            if (model == null)
            {
                return;
            }
            lsb.Items.Add(new ListItem(model.ChannelName, model.ID.ToString()));
            BindListBoxChannel(lsb, channelId, true, 1, "");
        }

        /// <summary>
        /// 新建模型的字段 XML：系统字段 内容（Content，内容表的列），以 root/field 子元素保存，见 ResetModule_ContentXml
        /// </summary>
        protected string ResetModule_ContentXml(ModuleInfo m_model)
        {
            return "<root><field><FieldName>Content</FieldName><DesTitle>内容</DesTitle><FieldType>Content</FieldType><IsShow>true</IsShow><IsNull>true</IsNull><Order_ID>1</Order_ID></field></root>";
        }

        /// <summary>
        /// 模型字段数
        /// </summary>
        protected int GetFieldCount(string where)
        {
            return Data.Module_Field.Module_Field_SearchCount(where);
        }

        /// <summary>
        /// 删除内容的扩展字段值
        /// </summary>
        protected int DeleteContentValue(int contentId)
        {
            return Data.Module_Value.Module_Value_Delete(contentId);
        }

        /// <summary>
        /// 删除内容的会员价格
        /// </summary>
        protected int DeleteContentPrice(int contentId)
        {
            return Data.Module_Price.Module_Price_Delete(contentId);
        }

        /// <summary>
        /// 内容中有图片
        /// </summary>
        protected bool HasImage(string html)
        {
            return !string.IsNullOrEmpty(html) && html.IndexOf("<img", StringComparison.OrdinalIgnoreCase) > -1;
        }

        /// <summary>
        /// 模型 ContentXml 中名为 fieldname 的字段，没有时返回 null
        /// </summary>
        protected Module_FieldInfo XmlModule_Field(ModuleInfo m_model, string fieldname)
        {
            foreach (Module_FieldInfo item in XmlModule_FieldList(m_model))
            {
                if (string.Equals(item.FieldName, fieldname, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }
    }
}

namespace Web.Admin.Content
{
    /// <summary>
    /// 模型是否开启（小写名称存入 ModuleInfo）
    /// </summary>
    public enum ModuleIsOpen { True, False }

    /// <summary>
    /// 模型类型（小写名称存入 ModuleInfo.ModuleType）
    /// </summary>
    public enum ModuleType { Content, Product, Photo, Download, Single }

    /// <summary>
    /// 模型字段编辑页的控件（页面文件 ModuleFieldAdd.aspx 中同名声明）
    /// </summary>
    public partial class ModuleFieldAdd
    {
        protected DropDownList ddlFieldType, ddlOpenRegex, ddlDateFormat, ddlTimeFormat, ddlDateTimeFormat, ddlFileAgreeCount;
        protected TextBox txbFieldName, txbValues, txbDesTitle, txbErrorTips, txbHeight, txbWidth, txbRegexHtml, txbTips, txbFileTypeOrther;
        protected CheckBox chbIsShow, chbCanSearch, chbUsedTag, chbIsNull;
        protected HiddenField hidFileType;
        protected System.Web.UI.WebControls.Literal litActionName, litModuleName, litRegArray, litReturn, litTopReturn;
        protected LinkButton lnbBtn;
    }

    /// <summary>
    /// 自定义标签编辑页的请求、站点与界面文字
    /// </summary>
    public partial class LabelDiyAdd
    {
        /// <summary>
        /// 查询串整数
        /// </summary>
        protected int RequestInt(string name)
        {
            return CMSRequest.GetQueryInt(name);
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        protected object GetRequest(string name)
        {
            return CMSRequest.GetString(name);
        }

        /// <summary>
        /// 界面文字（只有中文界面，原样返回）
        /// </summary>
        protected string GetLang(string text)
        {
            return text;
        }

        /// <summary>
        /// 当前站点编号
        /// </summary>
        protected int SiteId
        {
            get { return Get_WebGroupId(); }
        }

        /// <summary>
        /// 当前语言编号
        /// </summary>
        protected int LanguageId
        {
            get { return Get_LanguageId(); }
        }
    }

    /// <summary>
    /// 标签读写（转到 Data.Label）
    /// </summary>
    internal static class LabelData
    {
        public static LabelInfo GetLabel(int id) => Data.Label.Label_GetModel(id);
        public static int GetCount(string where) => Data.Label.Label_SearchCount(where);
        public static int Update(LabelInfo model) => Data.Label.Label_Update(model);
        public static int Add(LabelInfo model) => Data.Label.Label_Add(model);
    }

    /// <summary>
    /// 表单读取（同 CMSRequest）
    /// </summary>
    internal static class Help
    {
        public static int GetFormInt(string name, int def = 0) => CMSRequest.GetFormInt(name, def);
        public static object GetForm(string name) => CMSRequest.GetFormString(name);
    }
}
