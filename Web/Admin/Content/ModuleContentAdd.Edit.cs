using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Common;
using Entity;

namespace Web.Admin.Content
{
    /// <summary>
    /// 模型内容的添加与编辑：栏目（channelid）下按模型字段录入，id 为编辑的内容
    /// </summary>
    public partial class ModuleContentAdd
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("module_content");
        }

        /// <summary>
        /// 页面加载：栏目、模型字段输入框、编辑时的原值
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadChannel();
            if (IsPostBack)
            {
                return;
            }
            Module_ContentInfo content = null;
            if (contentid > 0)
            {
                content = Data.Module_Content.Module_Content_GetModel(contentid);
                if (content == null || content.Language_Id != Get_LanguageId())
                {
                    PrintErrorGoBack("内容不存在", false);
                }
            }
            litHead.Text = content == null ? "添加内容" : "修改内容";
            BindSelectChannel(ddlChannel_id);
            ddlChannel_id.SelectedValue = channelid.ToString();
            rdbPageType.Items.Add(new ListItem("动态页面", "aspx"));
            rdbPageType.Items.Add(new ListItem("静态页面", "html"));
            rdbPageType.SelectedValue = channelmodel.PageType == "html" ? "html" : "aspx";
            litAspxPageType.Text = aspxpagetype;
            litFolderTips.Text = foldertips;
            panTips.Visible = false;
            chbIsShow.Checked = true;
            Dictionary<int, string> values = new Dictionary<int, string>();
            if (content != null)
            {
                txbChannel_Name.Text = content.Title;
                txbPageTitle.Text = content.PageTitle;
                txbKeywords.Text = content.Keywords;
                txbDescription.Text = content.Description;
                txbPageName.Text = content.PageName;
                txbTemplate.Text = content.Template;
                chbIsShow.Checked = content.IsShow;
                chbIsOutUrl.Checked = !Utils.StrIsNullOrEmpty(content.OutUrl);
                txbOutUrl.Text = content.OutUrl;
                foreach (Module_ValueInfo value in Data.Module_Value.Module_Value_Search_IList(1000, 1000, 1, "Content_ID=" + contentid, "ID", "ASC"))
                {
                    values[value.Field_ID] = value.Field_Value;
                }
            }
            foreach (Module_FieldInfo field in WebSite.WebSiteDictionary.GetModuleFieldsList(moduleid))
            {
                string value;
                if (field.ID > 1000000)
                {
                    PropertyInfo p = ContentProperty(field.FieldName);
                    value = content == null || p == null ? field.Values : Convert.ToString(p.GetValue(content, null));
                }
                else if (!values.TryGetValue(field.ID, out value))
                {
                    value = content == null ? "" : null;
                }
                inputbuilder.Append(FieldInput(field, value ?? ""));
            }
            if (moduleid > 0 && Data.Module.Module_GetModel(moduleid).ModuleType == "product")
            {
                Dictionary<int, float> prices = new Dictionary<int, float>();
                foreach (Module_PriceInfo price in Data.ContentNeeds.Module_Price_Search_IList(1000, 1000, 1, "Content_ID=" + contentid, "ID", "ASC"))
                {
                    prices[price.UserType_ID] = price.Price;
                }
                List<UserTypeInfo> types = new List<UserTypeInfo>(Data.UserType.UserType_Search_IList(100, 100, 1, "WebGroup_Id=" + Get_WebGroupId(), "ID", "DESC"));
                types.Add(new UserTypeInfo { ID = 0, TypeName = "全部会员" });
                foreach (UserTypeInfo type in types)
                {
                    inputbuilder.Append("<p>" + HttpUtility.HtmlEncode(type.TypeName) + "价格 <input type=\"text\" name=\"Module_Price_" + type.ID + "\" value=\"" + (prices.ContainsKey(type.ID) ? prices[type.ID].ToString() : "") + "\" /></p>");
                }
            }
            litInputHtml.Text = inputbuilder.ToString();
            litReturn.Text = "<a href=\"ModuleContentList.aspx?channelid=" + channelid + "\">返回列表</a>";
            lnbBtn.Text = "保存";
        }

        /// <summary>
        /// 查询串的栏目与内容，栏目须是当前语言的列表栏目
        /// </summary>
        private void LoadChannel()
        {
            contentid = CMSRequest.GetQueryInt("id");
            channelid = CMSRequest.GetQueryInt("channelid");
            if (channelid == 0 && contentid > 0)
            {
                Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(contentid);
                channelid = content == null ? 0 : content.Channel_ID;
            }
            channelmodel = Data.Channel.Channel_GetModel(channelid);
            if (channelmodel == null || channelmodel.Language_Id != Get_LanguageId() || channelmodel.IsSinglePage)
            {
                PrintErrorGoBack("请选择内容所在的栏目", false);
            }
            CheckPowerChannel(channelid.ToString());
            moduleid = channelmodel.Module_ID;
            p_id = channelmodel.P_ID;
            aspxpagetype = "." + (channelmodel.PageType == "html" ? "html" : "aspx");
            foldertips = Get_WebGroup_Model.WebUrl + "/" + channelmodel.DirName + "/";
        }

        /// <summary>
        /// 与字段同名的内容表属性（XML 字段保存在内容表中）
        /// </summary>
        private static PropertyInfo ContentProperty(string name)
        {
            return typeof(Module_ContentInfo).GetProperty(name ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        /// <summary>
        /// 字段的输入框，名为 Module_Field_字段名
        /// </summary>
        private static string FieldInput(Module_FieldInfo field, string value)
        {
            string name = "Module_Field_" + field.FieldName;
            string v = HttpUtility.HtmlAttributeEncode(value);
            StringBuilder sb = new StringBuilder();
            if (field.FieldType == "Hidden")
            {
                return "<input type=\"hidden\" name=\"" + name + "\" value=\"" + v + "\" />";
            }
            sb.Append("<p>" + HttpUtility.HtmlEncode(field.DesTitle) + " ");
            string[] options = (field.Values ?? "").Split(new string[] { "\r\n", "\n", "," }, StringSplitOptions.RemoveEmptyEntries);
            switch (field.FieldType)
            {
                case "MultipleString":
                case "Content":
                case "Html":
                    sb.Append("<textarea name=\"" + name + "\">" + HttpUtility.HtmlEncode(value) + "</textarea>");
                    if (field.FieldType != "MultipleString")
                    {
                        sb.Append("<label><input type=\"checkbox\" name=\"" + name + "_RemotImg\" value=\"1\" />下载远程图片</label>");
                    }
                    break;
                case "Select":
                    sb.Append("<select name=\"" + name + "\">");
                    foreach (string o in options)
                    {
                        sb.Append("<option" + (o == value ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(o) + "</option>");
                    }
                    sb.Append("</select>");
                    break;
                case "Check":
                case "Radio":
                    string[] chosen = value.Split(',');
                    foreach (string o in options)
                    {
                        sb.Append("<label><input type=\"" + (field.FieldType == "Check" ? "checkbox" : "radio") + "\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(o) + "\""
                            + (Array.IndexOf(chosen, o) > -1 ? " checked=\"checked\"" : "") + " />" + HttpUtility.HtmlEncode(o) + "</label>");
                    }
                    break;
                default:
                    sb.Append("<input type=\"text\" name=\"" + name + "\" value=\"" + v + "\" />");
                    break;
            }
            return sb.Append(" " + HttpUtility.HtmlEncode(field.Tips) + "</p>").ToString();
        }

        /// <summary>
        /// 保存：内容表、扩展字段值、会员价格、附件记录、静态页
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbChannel_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("标题不能为空", false);
            }
            ChannelInfo target = Data.Channel.Channel_GetModel(Utils.StrToInt(ddlChannel_id.SelectedValue, 0));
            if (target == null || target.Module_ID != moduleid || target.IsSinglePage)
            {
                PrintErrorGoBack("请选择同一模型的列表栏目", false);
            }
            CheckPowerChannel(target.ID.ToString());
            if (!Utils.StrIsNullOrEmpty(txbPageName.Text.Trim()) && !Utils.IsNormalChar(txbPageName.Text.Trim()))
            {
                PrintErrorGoBack("生成文件名不合法", false);
            }
            bool isedit = contentid > 0;
            Module_ContentInfo content = isedit ? Data.Module_Content.Module_Content_GetModel(contentid) : new Module_ContentInfo();
            if (content == null)
            {
                PrintErrorGoBack("内容不存在", false);
            }
            if (!isedit)
            {
                foreach (PropertyInfo p in typeof(Module_ContentInfo).GetProperties())
                {
                    if (p.PropertyType == typeof(string) && p.CanWrite)
                    {
                        p.SetValue(content, "", null);
                    }
                }
                content.AddTime = DateTime.Now;
                content.Order_ID = Data.Module_Content.Module_Content_GetMaxOrderID("Channel_ID=" + target.ID) + 1;
                content.WebGroup_Id = Get_WebGroupId();
                content.Language_Id = Get_LanguageId();
                content.Module_ID = moduleid;
            }
            int oldChannelId = content.Channel_ID;
            foreach (Module_FieldInfo field in WebSite.WebSiteDictionary.GetModuleFieldsList(moduleid))
            {
                PropertyInfo p = field.ID > 1000000 ? ContentProperty(field.FieldName) : null;
                if (p != null && p.CanWrite && Request.Form["Module_Field_" + field.FieldName] != null)
                {
                    string text = CMSRequest.GetString("Module_Field_" + field.FieldName);
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(content, t == typeof(bool) ? (object)(text == "1" || text.ToLower() == "true" || text.ToLower() == "on") : Convert.ChangeType(text == "" && t != typeof(string) ? "0" : text, t), null);
                }
            }
            content.Title = txbChannel_Name.Text.Trim();
            content.Channel_ID = target.ID;
            content.PageTitle = txbPageTitle.Text;
            content.Keywords = txbKeywords.Text;
            content.Description = txbDescription.Text;
            content.PageName = txbPageName.Text.Trim();
            content.Template = txbTemplate.Text.Trim();
            content.IsShow = chbIsShow.Checked;
            content.OutUrl = chbIsOutUrl.Checked ? txbOutUrl.Text.Trim() : "";
            content.EditTime = DateTime.Now;
            content.IsSinglePage = false;
            if (isedit)
            {
                Data.Module_Content.Module_Content_Update(content);
            }
            else
            {
                content.ID = Data.Module_Content.Module_Content_Add(content);
                Data.Channel.Channel_AddItemCount(target.ID);
            }
            ArrayList addFiles = new ArrayList();
            ArrayList delFiles = new ArrayList();
            bool ispic = false;
            SaveValue(content.ID, target, ref addFiles, ref delFiles, ref ispic, ref content);
            SavePrice(content, moduleid, isedit);
            content.IsPic = ispic || !Utils.StrIsNullOrEmpty(content.ThumbPic);
            Data.Module_Content.Module_Content_Update(content);
            if (isedit && oldChannelId != target.ID)
            {
                Data.Channel.Channel_DelItemCount(oldChannelId);
                Data.Channel.Channel_AddItemCount(target.ID);
            }
            Files_Add(addFiles, "add", "content[" + content.ID + "]");
            Files_Add(delFiles, "del", "content[" + content.ID + "]");
            if (target.PageType == "html")
            {
                CreatDetailHtml(content.ID, content);
            }
            PrintOk("内容(ID:" + content.ID + ")" + (isedit ? "修改" : "添加") + "成功", "ModuleContentList.aspx?channelid=" + target.ID, false);
        }
    }
}
