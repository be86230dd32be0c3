using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using System.Collections.Generic;
using System.Xml;

namespace Web.Admin
{
    /// <summary>
    /// 后台管理页面基类
    /// </summary>
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 设置频道归属模型
        /// </summary>
        public void BindChannel(DropDownList cboChannelID, string webid, string mms_type)
        {
            int searchCount = Data.Channel.Channel_SearchCount(" Parent_ID is not null");

            cboChannelID.Items.Clear();
            cboChannelID.Items.Add(new ListItem("---请选择---", ""));
            List<ChannelInfo> list = Web.DCache.Cache.GetChannelListDataCache(null, true, webid,mms_type);
            foreach (ChannelInfo model in list)
            {
                for (int j = 0; j < cboChannelID.Items.Count; j++)
                {
                    if (cboChannelID.Items[j].Value == model.NodePath.Trim().Substring(0, model.NodePath.LastIndexOf(",")))
                    {
                        cboChannelID.Items.Insert(j + 1, new ListItem(Utils.CutString(model.NodePath.Trim(), 0, model.NodePath.LastIndexOf(",")).Replace(",", "＞") + "＞ ■" + model.ChannelName, model.NodePath.Trim() + "," + model.IsSingleChannel));
                        break;
                    }
                }
            }

            for (int i = 0; i < cboChannelID.Items.Count; i++)
            {
                cboChannelID.Items[i].Attributes.Add("style", "background-color:" + (cboChannelID.Items[i].Value != "" && cboChannelID.Items[i].Value.Split(',')[1] != "False" ? "#FFFF00" : "#FFFFFF") + "");
            }

        }

        /// <summary>
        /// 设置菜单栏模型
        /// </summary>
        public void BindMenuChannel(DropDownList cboChannelID, string webid, string mms_type)
        {
            int searchCount = Data.Channel.Channel_SearchCount(" Parent_ID is not null");

            cboChannelID.Items.Clear();
            cboChannelID.Items.Add(new ListItem("---请选择---", ""));
            List<ChannelInfo> list = Web.DCache.Cache.GetChannelListDataCache(null, true, webid,mms_type);
            foreach (ChannelInfo model in list)
            {
                for (int j = 0; j < cboChannelID.Items.Count; j++)
                {
                    if (cboChannelID.Items[j].Value == model.NodePath.Trim().Substring(0, model.NodePath.LastIndexOf(",")))
                    {
                        String attribute1 = Utils.CutString(model.NodePath.Trim(), 0, model.NodePath.LastIndexOf(",")).Replace(",", "＞") + "＞ ■" + model.ChannelName;
                        String attribute2 = model.NodePath.Trim() + "," + model.IsSingleChannel + "," + model.Module_ID + "," + (model.IsSingleChannel ? model.ChildCount.ToString() : Data.Channel.Channel_GetModel(model.Parent_ID).ChildCount.ToString());
                        cboChannelID.Items.Insert(j + 1, new ListItem(attribute1, attribute2));
                        break;
                    }
                }
            }

            for (int i = 0; i < cboChannelID.Items.Count; i++)
            {
                cboChannelID.Items[i].Attributes.Add("style", "background-color:" + (cboChannelID.Items[i].Value != "" && cboChannelID.Items[i].Value.Split(',')[1] != "False" ? "#FFFF00" : "#FFFFFF") + "");
            }

        }


        /// <summary>
        /// 绑定网站所有模型
        /// </summary>
        public void BindWebGroup(ListControl cboL, string webid, string mms_type)
        {
            int searchCount = Data.WebGroup.WebGroup_SearchCount(" ");

            cboL.Items.Clear();
            cboL.Items.Add(new ListItem("---请选择---", ""));
            List<WebGroupInfo> list = Web.DCache.Cache.GetWebGroupListDataCache(null, mms_type);
            foreach (WebGroupInfo model in list)
            {
                cboL.Items.Add(new ListItem(model.WebName, model.ID + ""));
            }
        }

        /// <summary>
        /// 绑定网站所有语言
        /// </summary>
        public void BindLanguage(ListControl cboL)
        {
            int searchCount = Data.Language.Language_SearchCount(" 1=1");

            cboL.Items.Clear();
            cboL.Items.Add(new ListItem("---请选择---", ""));
            List<LanguageInfo> list = Web.DCache.Cache.GetLanguageListDataCache(null);
            foreach (LanguageInfo model in list)
            {
                cboL.Items.Add(new ListItem(model.LanguageName, model.ID + ""));
            }
        }
        /// <summary>
        /// 绑定网站对应模板文件夹
        /// </summary>
        public void BindFolder(ListControl cboL, string mms_type)
        {
            int searchCount = Data.Folder.Folder_SearchCount(" 1=1");

            cboL.Items.Clear();
            cboL.Items.Add(new ListItem("---请选择---", ""));
            List<FolderInfo> list = Web.DCache.Cache.GetFolderListDataCache(null, mms_type);
            foreach (FolderInfo model in list)
            {
                cboL.Items.Add(new ListItem(model.FolderName, model.ID + ""));
            }
        }

        /// <summary>
        /// 更新模型内容
        /// </summary>
        public bool SetModuleContent(int moduleID, string fieldName, string content)
        {
            ModuleInfo model = Data.Module.Module_GetModel(moduleID);
            XmlDocumentExtender doc = new XmlDocumentExtender();
            doc.LoadXml(model.ContentXml);
            foreach (XmlNode node in doc.SelectNodes("//Module_Field"))//获取字段列表
            {
                if (doc.GetSingleNodeValue(node, "FieldName") == fieldName)
                {
                    node.InnerText = content;
                    model.ContentXml = doc.OuterXml;
                    return Data.Module.Module_Update(model) > 0;
                }
            }
            return false;
        }

        /// <summary>
        /// 设置模块内容
        /// </summary>
        public bool SetModuleContent(int moduleID, string fieldName, string content, int height, int width)
        {

            ModuleInfo model = Data.Module.Module_GetModel(moduleID);
            if (model == null) { return false; }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(model.ContentXml);
            XmlNode xmlfield = doc.SelectSingleNode("//Module_Field[./FieldName='" + fieldName + "']");//获取字段列表
            if (xmlfield == null)//如果该字段不存在
            {
                XmlNode root = doc.SelectSingleNode("Module/Module_Fields");
                xmlfield = doc.CreateElement("Module_Field");
                if (root != null)
                    root = root.AppendChild(xmlfield);
            }
            if (xmlfield != null)
            {
                Module_FieldInfo fieldInfo = new Module_FieldInfo();
                fieldInfo.Module_ID = moduleID;
                fieldInfo.FieldName = fieldName; fieldInfo.DesTitle = fieldName;
                fieldInfo.FieldType = "Input";
                fieldInfo.FileType = "String";
                fieldInfo.Tips = "";
                fieldInfo.Values = "";
                fieldInfo.CanSearch = true;
                fieldInfo.IsShow = true;
                fieldInfo.UsedTag = true;
                fieldInfo.IsNull = true;
                fieldInfo.OpenRegex = "";
                fieldInfo.RegexHtml = "";
                fieldInfo.ErrorTips = "数据不正确！";
                fieldInfo.Height = height;
                fieldInfo.Width = width;
                fieldInfo.DateFormat = "";
                fieldInfo.Order_ID = 0;
                fieldInfo.FileAgreeCount = 0;
                xmlfield.InnerXml = Utils.Conv_ModuleFieldInfo2FieldXmlNode(fieldInfo).OuterXml;
                model.ContentXml = doc.OuterXml;
                return Data.Module.Module_Update(model) > 0;
            }
            return false;
        }

        /// <summary>
        /// 表单模板中获取字段列表
        /// </summary>
        public List<Form_FieldInfo> GetFormFieldListByConfigXml(int configID)
        {
            WebConfigInfo model = Data.WebConfig.WebConfig_GetModel(configID);
            if (model.Xml != null)
            {
                XmlDocumentExtender doc = new XmlDocumentExtender();
                doc.LoadXml(model.Xml);

                List<Form_FieldInfo> fList = new List<Form_FieldInfo>();
                XmlNodeList nodes = doc.SelectNodes("//Forms_Field");
                foreach (XmlNode node in nodes)//获取字段列表
                {
                    Form_FieldInfo fieldInfo = new Form_FieldInfo();
                    fieldInfo.ID = int.Parse(doc.GetSingleNodeValue(node, "ID"));
                    fieldInfo.FieldName = doc.GetSingleNodeValue(node, "FieldName");
                    fieldInfo.DesTitle = doc.GetSingleNodeValue(node, "DesTitle");
                    fieldInfo.FieldType = doc.GetSingleNodeValue(node, "FieldType");
                    fieldInfo.Tips = doc.GetSingleNodeValue(node, "Tips");
                    fieldInfo.Values = doc.GetSingleNodeValue(node, "Values");
                    fieldInfo.IsShow = doc.GetSingleNodeValue(node, "IsShow").ToLower() == "true";
                    fieldInfo.IsNull = doc.GetSingleNodeValue(node, "IsNull").ToLower() == "true";
                    fieldInfo.Height = int.Parse(string.IsNullOrEmpty(doc.GetSingleNodeValue(node, "Height")) ? "0" : doc.GetSingleNodeValue(node, "Height"));
                    fieldInfo.Width = int.Parse(string.IsNullOrEmpty(doc.GetSingleNodeValue(node, "Width")) ? "0" : doc.GetSingleNodeValue(node, "Width"));
                    fieldInfo.ErrorTips = doc.GetSingleNodeValue(node, "ErrorTips");
                    fieldInfo.Order_ID = int.Parse(doc.GetSingleNodeValue(node, "Order_ID"));
                    fList.Add(fieldInfo);
                }
                return fList;
            }
            else
            {
                return null;
            }
        }
    }
}
