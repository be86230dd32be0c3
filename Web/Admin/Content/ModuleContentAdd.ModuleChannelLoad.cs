using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Common;
using WebSite;
using PageValidate=Common.PageValidate;
using System.Collections.Generic;
using Entity;
using Config;
using System.Text;


namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadModule();
                if(neededChanneArray.Length>0)
                    ddlChannelList.SelectedValue = neededChanneArray[0];
                LoadChannel();
                if (!(Request["id"] == null || Request["id"] == ""))
                {
                    int id = int.Parse(Request["id"]);
                    channelImgList.changeid(id);
                }
            }
        }

        /// <summary>
        /// 加载模型
        /// </summary>
        private void LoadModule()
        {
            string[] moduleArray = StrArray;
            ddlModule.Items.Clear();
            ddlModule.Items.Add(new ListItem("请选择模型", "0"));
            if (moduleArray.Length > 0)
            {
                foreach (string m in moduleArray)
                {
                    ModuleInfo module = WebSiteDictionary.GetModule(int.Parse(m));
                    ListItem li = new ListItem(module.Module_Name, module.ID.ToString());
                    ddlModule.Items.Add(li);
                }
            }
        }
        /// <summary>
        /// 加载栏目
        /// </summary>
        private void LoadChannel()
        {
            List<ChannelInfo> channelList = new List<ChannelInfo>();
            List<string> neededChannelList = new List<string>(neededChanneArray);
            int moduleId = ddlModule.SelectedValue == null ? 0 : int.Parse(ddlModule.SelectedValue);
            List<ChannelInfo> list = Web.Application.GetChannels();
            foreach (ChannelInfo c in list)
            {
                if (neededChannelList.Contains(c.ID.ToString()))
                {
                    channelList.Add(c);
                }
            }
            List<ChannelInfo> list2 = Web.Application.GetChannels();
            List<string> channelIdList2 = new List<string>();
            foreach (ChannelInfo c in list2)
            {
                int id = c.ParentId;
                while (id != 0)
                {
                    if (neededChannelList.Contains(id.ToString()))
                    {
                        channelList.Add(c);
                        break;
                    }
                    id = Web.Application.GetChannelById(id).ParentId;
                }
            }
            ddlChannelList.Items.Clear();
            ddlChannelList.Items.Add(new ListItem("请选择栏目", "-1"));
            foreach (ChannelInfo c in channelList)
            {
                if (c.Module_ID == moduleId)
                {
                    ListItem li = new ListItem("|—" + c.ChannelName, c.ID.ToString());
                    ddlChannelList.Items.Add(li);
                }
            }
            ddlChannelList.SelectedIndex = 0;
            getModuleFieldsList();
        }

        protected void ddlModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadChannel();
        }

        /// <summary>
        /// 加载字段
        /// </summary>
        private void getModuleFieldsList()
        {
            int moduleId = ddlModule.SelectedValue == null ? 0 : int.Parse(ddlModule.SelectedValue);
            ModuleInfo modInfo = Web.Application.GetModuleById(moduleId);
            string moduleType = modInfo == null ? "" : modInfo.ModuleType;
            lit_info.Text = Web.Application.GetModuleFieldHtmlInput(ddlChannelList.SelectedValue, moduleId);
            if (moduleType == "3" || moduleType == "4")
            {
                //商品模型、购物车
                Real.Visible = true;

                List<Module_PriceInfo> pirceList = ModulePriceManager.GetModulePriceListByModuleID(moduleId);
                List<UserTypeInfo> userTypeList = UserTypeManager.GetUserTypeInfoList(0);
                StringBuilder p = new StringBuilder();
                p.AppendLine("<table id=\"realprice\">");
                p.AppendLine("<tbody>");
                p.AppendLine("<tr>");
                p.AppendLine("<th align=\"left\">会员类型</th>");
                p.AppendLine("<th align=\"left\">价格</th>");
                p.AppendLine("</tr>");
                for (int i = 0; i <= userTypeList.Count - 1; i++)
                {

                    p.Append("<tr>");
                    p.Append("<td><input name=\"priceType\" type=\"hidden\" value=\"" + userTypeList[i].ID + "\" />" + userTypeList[i].TypeName + "</td>");
                    p.Append("<td>");
                    if (pirceList.Exists(item => item.UserType_ID == userTypeList[i].ID))
                    {
                        Module_PriceInfo priceInfo = pirceList.Find(item => item.UserType_ID == userTypeList[i].ID);
                        p.Append("<input name=\"price\" type=\"text\" value=\"" + priceInfo.Price + "\" />");
                    }
                    else
                    {
                        p.Append("<input name=\"price\" type=\"text\" />");
                    }
                    p.Append("</td>");
                    p.AppendLine("</tr>");
                }
                p.AppendLine("</tbody>");
                p.Append("</table>");
                lit_realprice.Text = p.ToString();
            }
        }

        /// <summary>
        /// 从开书限免返回设定的价格
        /// </summary>
        /// <param name="userTypeList"></param>
        /// <param name="pirceList"></param>
        /// <returns></returns>
        private string GetPrice(List<UserTypeInfo> userTypeList, List<Module_PriceInfo> pirceList)
        {
            if (userTypeList.Count == pirceList.Count)
            {
                return userTypeList[0].ID + "," + pirceList[0].Price;
            }
            return "";
        }

        public bool CheckHaveChannel()
        {
            return ManageBasePage.CheckCreatorPoweridBool(ddlChannelList.SelectedValue);
        }

        protected void ddlChannelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            getModuleFieldsList();
            channelImgList.IndexWithChanged();
        }
        protected void Page_PreRender(object sender, EventArgs e)
        {

        }

        private void Save_Npre()
        {
            int moduleId = int.Parse(ddlModule.SelectedValue);
            List<Module_FieldInfo> list = Web.Application.GetModuleFieldsList(moduleId, ddlChannelList.SelectedValue, true);
            string fileNameList = "";
            List<Module_ValueFieldNameInfo> valueFieldNameList = new List<Module_ValueFieldNameInfo>();
            foreach (Module_FieldInfo field in list)
            {
                //验证上传附件是否达到数额上限
                if (field.FileAgreeCount > 0)
                {
                    int fieldFileCount = valueFieldNameList.FindAll(item => item.FieldName == field.FieldName).Count;
                    if (fieldFileCount >= field.FileAgreeCount)
                    {
                        continue;
                    }
                }
                string fieldValue = CMSRequest.GetString("p" + field.FieldName);
                string regexHtml = field.RegexHtml;
                if (Utils.StrIsNullOrEmpty(regexHtml))
                {
                    regexHtml = @"(?i)<IMG[^>]+src=""(?<link_url>[^"">]+)""[^>]+>";
                }
                fieldValue = Utils.ReplaceString(fieldValue, regexHtml, "$link_url");
                //去除远程路径
                string serviceUrl = this.Request.Url.DnsSafeHost;
                fieldValue = Utils.ConvertToLocalPath(field.FieldName.ToLower() == "content", fieldValue, Page, "$url");
                if (!Utils.StrIsNullOrEmpty(field.ErrorTips) && Utils.isNull(fieldValue))
                {
                    TipsHelper.Instance.ShowFaild(ddlChannelList, "alert('" + field.ErrorTips + "');", ddlChannelList);
                    return;
                }
                if (!Utils.StrIsNullOrEmpty(field.Tips) && Utils.isNull(fieldValue))
                {
                    fieldValue = field.Tips;
                }
                if (Utils.StrIsNullOrEmpty(field.FieldType))
                {
                    continue;
                }
                if (field.FieldType == "单图片上传" || field.FieldType == "多图片上传")
                {
                    fileNameList = SplitString(fieldValue, field, ref fileNameList, serviceUrl, valueFieldNameList);
                }
                else
                {
                    string splitString = "";
                    if (list.Exists(item => item.FieldName.ToLower() == "content"))
                    {
                        splitString = @"<img exsrc=""" + this.ResolveUrl("~") + @"files/img/split.gif"" style=""page-break-before;auto;height:5px;width:100%;FILTER: progid:DXImageTransform.Microsoft.Dropshadow(OffX=5, OffY=5, Color='#dddddd', Positive='true')"">";
                    }
                    valueFieldNameList.Add(new Module_ValueFieldNameInfo { FieldName = field.FieldName, FieldValue = fieldValue + splitString });
                }
            }
            foreach (string str in fileNameList.Split(','))
            {
                Module_ValueFieldNameInfo info = new Module_ValueFieldNameInfo();
                info.FieldName = "Attachment";
                info.FieldValue = str;
                if (!Utils.isNull(str) && !valueFieldNameList.Exists(item => item.FieldValue == str))
                {
                    valueFieldNameList.Add(info);
                }
            }
            Module_ContentInfo model = new Module_ContentInfo();
            model.ClickCount = 100;
            model.ChannelId = int.Parse(ddlChannelList.SelectedValue == null ? "0" : ddlChannelList.SelectedValue);
            model.Module_ID = int.Parse(ddlModule.SelectedValue);
            foreach (Module_ValueFieldNameInfo item in valueFieldNameList)
            {
                switch (item.FieldName)
                {
                    case "IsPic":
                        model.IsPic = item.FieldValue == "1";
                        break;
                    case "Title":
                        model.Title = item.FieldValue;
                        break;
                    case "ThumbPic":
                        model.ThumbPic = item.FieldValue;
                        break;
                    case "ProductNo":
                        model.ProductNo = item.FieldValue;
                        break;
                    case "Price":
                        model.Price = CMSRequest.GetFormFloat("p" + item.FieldName, 0);
                        break;
                    case "Content":
                        model.Content = item.FieldValue;
                        break;
                    case "Summary":
                        model.Summary = item.FieldValue;
                        break;
                    case "Author":
                        model.Author = item.FieldValue;
                        break;
                    case "CopyFrom":
                        model.CopyFrom = item.FieldValue;
                        break;
                    case "IsRecommend":
                        model.IsRecommend = item.FieldValue == "1";
                        break;
                    case "IsHot":
                        model.IsHot = item.FieldValue == "1";
                        break;
                    case "IsColor":
                        model.IsColor = item.FieldValue;
                        break;
                    case "IsTop":
                        model.IsTop = item.FieldValue == "1";
                        break;
                    case "AboutList_ID":
                        model.AboutList_ID = item.FieldValue;
                        break;
                    case "EditTime":
                        break;
                    case "AboutChannel_ID":
                        model.AboutChannel_ID = item.FieldValue == null ? "0" : item.FieldValue;
                        break;
                    case "Attachment":
                        model.Attachment = item.FieldValue;
                        break;
                }
            }
            model.EditTime = Utils.StrToDateTime(CMSRequest.GetFormString("editTime"), DateTime.Now);
            model.PageTitle = TextBoxPageTitle.Text;
            model.Keywords = TextBoxKeywords.Text;
            model.Description = TextBoxDescription.Text;
            model.OutUrl = TextBoxOutUrl.Text;
            model.PageName = TextBoxPageName.Text;
            model.Template = DropDownListTemplate.SelectedValue;
            model.IsShow = CheckBoxIsShow.Checked;
            model.IsDone = false;
            model.IsRefuse = false;
            string rewrite = "";
            if (Request.Form["rewriteSwitch"] == null)
            {
                rewrite = TextBoxRewrite.Text.ToLower();
            }

            if (Web.Application.GetChannelById(model.ChannelId).IsSinglePage && ContentManager.GetContentList("ChannelId=" + model.ChannelId).Count != 0)
            {
                TipsHelper.Instance.ShowFaild(ddlChannelList, "alert('系统提示：当前栏目已说独立页面，请编辑内容');", ddlChannelList);
                return;
            }
            else
            {
                Module_ContentInfo cinfo = ContentManager.GetContentField(CMSRequest.GetInt("id", 0));
                //设定商品类型的价格
                if (moduleId == 3)
                {
                    ModulePriceManager.Delete("Module_ID=" + moduleId + " and Relation_ID=" + CMSRequest.GetQueryIntValue("id", 0));
                    //价格限免
                    List<Module_PriceInfo> priceList = new List<Module_PriceInfo>();
                    for (int i = 0; i < Request.Form["priceType"].Split(',').Length; i++)
                    {
                        Module_PriceInfo priceInfo = new Module_PriceInfo();
                        priceInfo.Module_ID = moduleId;
                        priceInfo.Relation_ID = CMSRequest.GetQueryIntValue("id", 0);
                        priceInfo.UserType_ID = int.Parse(Request.Form["priceType"].Split(',')[i]);
                        priceInfo.Price = SRuleFee.GetPrice(Request.Form["price"].Split(',')[i], float.Parse(Request.Form["price"].Split(',')[i]));//全场通用
                        priceList.Add(priceInfo);
                    }
                    ModulePriceManager.AddModulePrice(priceList);
                }
                //添加浏览记录
                ContentManager.InsertContentRecord(model);
            }
            if (model.ID == 0)
            {
                model.ID = CMSRequest.GetQueryIntValue("id", 0);
            }
            ContentManager.Update(model);
            this.channelImgList.UpdateContent(model.ID);
            if (!string.IsNullOrEmpty(CMSRequest.GetFormString("tbEquipment")))
            {
                Web.Application.UpdateContentEquipment(model.ID, CMSRequest.GetFormString("tbEquipment")); 
            }
        }

        private void Save_Pre()
        {
            int moduleId = int.Parse(ddlModule.SelectedValue);
            List<Module_FieldInfo> list = Web.Application.GetModuleFieldsList(moduleId);
            string fileNameList = "";
            List<Module_ValueFieldNameInfo> valueFieldNameList = new List<Module_ValueFieldNameInfo>();
            foreach (Module_FieldInfo field in list)
            {
                //验证上传附件是否达到数额上限
                if (field.FileAgreeCount > 0)
                {
                    int fieldFileCount = valueFieldNameList.FindAll(item => item.FieldName == field.FieldName).Count;
                    if (fieldFileCount >= field.FileAgreeCount)
                    {
                        continue;
                    }
                }
                string fieldValue = CMSRequest.GetString("p" + field.FieldName);
                string regexHtml = field.RegexHtml;
                if (Utils.StrIsNullOrEmpty(regexHtml))
                {
                    regexHtml = @"(?i)<IMG[^>]+src=""(?<link_url>[^"">]+)""[^>]+>";
                }
                fieldValue = Utils.ReplaceString(fieldValue, regexHtml, "$link_url");

                //去除远程路径
                string serviceUrl = this.Request.Url.DnsSafeHost;
                fieldValue = Utils.ConvertToLocalPath(field.FieldName.ToLower() == "content", fieldValue, Page, "$url");

                if (!Utils.StrIsNullOrEmpty(field.ErrorTips) && Utils.isNull(fieldValue))
                {
                    TipsHelper.Instance.ShowFaild(ddlChannelList, "alert('" + field.ErrorTips + "');", ddlChannelList);
                    return;
                }
                if (!Utils.StrIsNullOrEmpty(field.Tips) && Utils.isNull(fieldValue))
                {
                    fieldValue = field.Tips;
                }
                if (Utils.StrIsNullOrEmpty(field.FieldType))
                {
                    continue;
                }
                if (field.FieldType == "单图片上传" || field.FieldType == "多图片上传")
                {
                    fileNameList = SplitString(fieldValue, field, ref fileNameList, serviceUrl, valueFieldNameList);
                }
                else
                {
                    string splitString = "";
                    if (list.Exists(item => item.FieldName.ToLower() == "content"))
                    {
                        splitString = @"<img exsrc=""" + this.ResolveUrl("~") + @"files/img/split.gif"" style=""page-break-before;auto;height:5px;width:100%;FILTER: progid:DXImageTransform.Microsoft.Dropshadow(OffX=5, OffY=5, Color='#dddddd', Positive='true')"">";
                    }
                    valueFieldNameList.Add(new Module_ValueFieldNameInfo { FieldName = field.FieldName, FieldValue = fieldValue + splitString });
                }
            }
            foreach (string str in fileNameList.Split(','))
            {
                Module_ValueFieldNameInfo info = new Module_ValueFieldNameInfo();
                info.FieldName = "Attachment";
                info.FieldValue = str;
                if (!Utils.isNull(str) && !valueFieldNameList.Exists(item => item.FieldValue == str))
                {
                    valueFieldNameList.Add(info);
                }
            }
            Module_ContentInfo model = new Module_ContentInfo();
            model.ClickCount = 100;
            model.ChannelId = int.Parse(ddlChannelList.SelectedValue == null ? "0" : ddlChannelList.SelectedValue);
            model.Module_ID = int.Parse(ddlModule.SelectedValue);
            foreach (Module_ValueFieldNameInfo item in valueFieldNameList)
            {
                switch (item.FieldName)
                {
                    case "IsPic":
                        model.IsPic = item.FieldValue == "1";
                        break;
                    case "Title":
                        model.Title = item.FieldValue;
                        break;
                    case "ThumbPic":
                        model.ThumbPic = item.FieldValue;
                        break;
                    case "ProductNo":
                        model.ProductNo = item.FieldValue;
                        break;
                    case "Price":
                        model.Price = CMSRequest.GetFormFloat("p" + item.FieldName, 0);
                        break;
                    case "Content":
                        model.Content = item.FieldValue;
                        break;
                    case "Summary":
                        model.Summary = item.FieldValue;
                        break;
                    case "Author":
                        model.Author = item.FieldValue;
                        break;
                    case "CopyFrom":
                        model.CopyFrom = item.FieldValue;
                        break;
                    case "IsRecommend":
                        model.IsRecommend = item.FieldValue == "1";
                        break;
                    case "IsHot":
                        model.IsHot = item.FieldValue == "1";
                        break;
                    case "IsColor":
                        model.IsColor = item.FieldValue;
                        break;
                    case "IsTop":
                        model.IsTop = item.FieldValue == "1";
                        break;
                    case "AboutList_ID":
                        model.AboutList_ID = item.FieldValue;
                        break;
                    case "EditTime":
                        model.EditTime = Utils.StrToDateTime(item.FieldValue, DateTime.Now);
                        break;
                    case "AboutChannel_ID":
                        model.AboutChannel_ID = item.FieldValue;
                        break;
                    case "Attachment":
                        model.Attachment = item.FieldValue;
                        break;
                    case "DTdh":
                    case "QYdh":
                        model.Grade = decimal.Parse(item.FieldValue);
                        break;
                }
            }
            //如果是新闻中心的预发布
            if (moduleId == 1)
            {
                model.IsDone = true;
                model.IsRefuse = false;
            }
            else if (moduleId == 2)
            {
                model.IsDone = false;
                model.IsRefuse = false;
            }
            model.PageTitle = TextBoxPageTitle.Text;
            model.Keywords = TextBoxKeywords.Text;
            model.Description = TextBoxDescription.Text;
            model.OutUrl = TextBoxOutUrl.Text;
            model.PageName = TextBoxPageName.Text;
            model.Template = DropDownListTemplate.SelectedValue;
            model.IsShow = CheckBoxIsShow.Checked;
            string rewrite = "";
            if (Request.Form["rewriteSwitch"] == null)
            {
                rewrite = TextBoxRewrite.Text.ToLower();
            }
            if (Web.Application.GetChannelById(model.ChannelId).IsSinglePage && ContentManager.GetContentList("ChannelId=" + model.ChannelId).Count != 0)
            {
                TipsHelper.Instance.ShowFaild(ddlChannelList, "alert('系统提示：当前栏目已说独立页面，请编辑内容');", ddlChannelList);
                return;
            }
            else
            {
                Module_ContentInfo cinfo = ContentManager.GetContentField(CMSRequest.GetInt("id", 0));
                //设定商品类型的价格
                if (moduleId == 3)
                {
                    ModulePriceManager.Delete("Module_ID=" + moduleId + " and Relation_ID=" + CMSRequest.GetQueryIntValue("id", 0));
                    //价格限免
                    List<Module_PriceInfo> priceList = new List<Module_PriceInfo>();
                    for (int i = 0; i < Request.Form["priceType"].Split(',').Length; i++)
                    {
                        Module_PriceInfo priceInfo = new Module_PriceInfo();
                        priceInfo.Module_ID = moduleId;
                        priceInfo.Relation_ID = CMSRequest.GetQueryIntValue("id", 0);
                        priceInfo.UserType_ID = int.Parse(Request.Form["priceType"].Split(',')[i]);
                        priceInfo.Price = SRuleFee.GetPrice(Request.Form["price"].Split(',')[i], float.Parse(Request.Form["price"].Split(',')[i]));//全场通用
                        priceList.Add(priceInfo);
                    }
                    ModulePriceManager.AddModulePrice(priceList);
                }
                //添加浏览记录
                ContentManager.InsertContentRecord(model);
            }
            if (model.ID == 0)
            {
                model.ID = CMSRequest.GetQueryIntValue("id", 0);
            }
            ContentManager.Update(model);
            this.channelImgList.UpdateContent(model.ID);
            if (!string.IsNullOrEmpty(CMSRequest.GetFormString("tbEquipment")))
            {
                Web.Application.UpdateContentEquipment(model.ID, CMSRequest.GetFormString("tbEquipment"));
            }
            if (CMSRequest.GetFormString("actionType") == "1")//预发布
            {
                string scriptTxt = "alert('操作成功,当前内容已经预发布');<script type=\"text/javascript\">if(" + channelImgList.LoadPreImgJs(model.ID) + ")window.location.href = '" + this.CmsUrl + "Admin/Content/ModuleContentAdd.aspx" + "?id=" + model.ID + "';</script>";
                TipsHelper.Instance.ShowSet("操作成功，该内容已预发布", "如还希望发布到网站请在栏目管理中设置！", 0, Web.Application.GetChannelById(model.ChannelId).ChannelName, "ChannelList.aspx", scriptTxt, ddlChannelList);
            }
            else if (CMSRequest.GetFormString("actionType") == "2")//预览已发布
            {
                string scriptTxt = "alert('操作成功,已有发布版已经预发布');<script type=\"text/javascript\">if(" + channelImgList.LoadPreviewJs(model.ID) + ")window.location.href = '" + this.CmsUrl + "Admin/Content/ModuleContentAdd.aspx" + "?id=" + model.ID + "';</script>";
                TipsHelper.Instance.ShowSet("操作成功，已有发布版已经预发布", "请确认设置是否正确", 0, Web.Application.GetChannelById(model.ChannelId).ChannelName, "ChannelList.aspx", scriptTxt, ddlChannelList);
            }
            else
            {
                TipsHelper.Instance.ShowSet("操作成功，了解更多可访问", CMSStringUtility.GetContentAboutRelationUrl(model.ChannelId, model.ID, Web.Application.GetChannelById(model.ChannelId)), 1, Web.Application.GetChannelById(model.ChannelId).ChannelName, "ChannelList.aspx?id=" + model.ChannelId + "&reload=" + CMSRequest.GetFormString("reload"), "", ddlChannelList);
            }
        }
    }
}
