/*
 * Admin page that creates or edits a courier waybill print template: a name, a background picture
 * URL and a list of positioned text areas. Page_Init picks the permission to check from the "id"
 * query value. On first load, Page_Load fills the form and writes the area layout into the page as
 * a JavaScript array. On submit, lnbBtn_Click reads the layout back from a hidden field as
 * CSS-like text, serializes it into the template's Config and then updates or inserts the record.
 */
using Common;
using Entity;
using System;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;


namespace Web.Admin.Content
{
    //快递单模板添加与修改页面
    public class ExpressTemplateAdd : ManageBasePage
    {
        /// <summary>
        /// Heading text, set to the action word followed by the template noun.
        /// </summary>
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbTemplateName;
        protected TextBox txbPicUrl;
        /// <summary>
        /// Carries the client-built layout string back on postback, parsed in lnbBtn_Click.
        /// </summary>
        protected HiddenField hidConfig;
        protected LinkButton lnbBtn;
        /// <summary>
        /// Receives the script block that declares the area array for the client.
        /// </summary>
        protected Literal litAreaJson;

        /// <summary>
        /// Ids above zero need the modify permission and all other ids need the create permission,
        /// checked before Page_Load runs.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if ((CMSRequest.GetQueryInt("id") > 0)) CheckPower("modifyexpresstplt");
            else CheckPower("createexpresstplt");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Each area is an inner array of ten {"name": value} objects in a fixed order:
                // font family, font size, letter spacing, font weight, text decoration, left, top,
                // height, width, text.
                string strAreaJson = "";
                int id = CMSRequest.GetQueryInt("id");

                // A new template starts with a single default area that uses the same ten-slot
                // order.
                if (id == 0)
                {
                    //默认值
                    strAreaJson = "[[{\"name\":\"宋体\"},{\"name\":\"14pt\"},{\"name\":\"\"},{\"name\":\"\"},{\"name\":\"\"},{\"name\":\"0mm\"},{\"name\":\"0mm\"},{\"name\":\"220mm\"},{\"name\":\"140mm\"},{\"name\":\"杨XX\"}]]";
                }
                else
                {
                    ExpressTemplateInfo model = Data.ExpressTemplate.ExpressTemplate_GetModel(id);
                    if (model == null)
                    {
                        // The referrer is passed as the page to return to after the error is
                        // shown.
                        PrintError("PARAM_ERROR", Request.UrlReferrer.ToString(), true);
                    }
                    txbTemplateName.Text = model.TemplateName;
                    txbPicUrl.Text = model.PicUrl;

                    StringBuilder ExpressPrintAreaJson = new StringBuilder();
                    ExpressPrintAreaJson.Append("[");
                    try
                    {
                        ExpressPrintAreaListInfo model1 = SerializationHelper.DeSerialize(typeof(ExpressPrintAreaListInfo), model.Config) as ExpressPrintAreaListInfo;
                        int i = 0;
                        foreach (ExpressPrintAreaInfo item in model1.List)
                        {
                            // A comma is written before every area except the first, so three
                            // areas produce "[[...],[...],[...]]".
                            if (i > 0) ExpressPrintAreaJson.Append(",");
                            ExpressPrintAreaJson.Append("[");
                            // JavaScriptStringEncode escapes quotes and backslashes so a stored
                            // value cannot end the JSON string early.
                            ExpressPrintAreaJson.Append(String.Format("{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Fontfamily)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Fontsize)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Letterspacing)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Fontweight)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Textdecoration)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Left)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Top)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Height)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Width)));
                            ExpressPrintAreaJson.Append(String.Format(",{{\"name\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(item.Text)));
                            ExpressPrintAreaJson.Append("]");
                            i++;
                        }
                    }
                    catch
                    {
                    }
                    ExpressPrintAreaJson.Append("]");
                    strAreaJson = ExpressPrintAreaJson.ToString();
                    // BtnName is only changed on the edit path; new templates keep the value it
                    // already holds.
                    BtnName = "修改";
                }

                //绑定对应布局信息
                litActionName.Text = BtnName + "快递单模板";
                lnbBtn.Text = "<span>" + BtnName + "</span>";
                // The array is assigned to a global named JSON.
                litAreaJson.Text = "<script type=\"text/javascript\">var JSON = " + strAreaJson + "</script>";
            }
        }

        /// <summary>
        /// The empty-name and empty-picture checks run before any data is loaded.
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (this.txbTemplateName.Text.Trim() == "")
            {
                PrintErrorGoBack("单名称不能为空！", false);
            }
            if (this.txbPicUrl.Text.Trim() == "")
            {
                PrintErrorGoBack("模板图片地址不能为空！", false);
            }
            // A zero id inserts a new record; any other id loads the existing one so that fields
            // this form does not edit keep their stored values.
            int id = CMSRequest.GetQueryInt("id");
            ExpressTemplateInfo model = new ExpressTemplateInfo();
            if (id != 0)
            {
                model = Data.ExpressTemplate.ExpressTemplate_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("配置信息为空！", false);
                }
            }
            // Every saved template is marked as in use.
            model.IsUsed = true;//暂时用户模板设为默认与不设默认之分
            model.TemplateName = txbTemplateName.Text;
            model.PicUrl = txbPicUrl.Text;
            model.Config = hidConfig.Value;//留下对应默认值
            model.Addtime = System.DateTime.Now;

            ExpressPrintAreaListInfo ExpressPrintArealist = new ExpressPrintAreaListInfo();
            List<ExpressPrintAreaInfo> items = new List<ExpressPrintAreaInfo>();
            // Expected shape: areas separated by ",", attributes by ";", key and value by ":". For
            // example "left:0mm;top:5mm,text:abc" yields two areas, the first with Left and Top
            // set and the second with Text set.
            string[] Cfg = Utils.SplitString(hidConfig.Value, ",");//对应送表单样式
            ExpressPrintAreaInfo item;
            foreach (string cfg in Cfg)
            {
                string[] attrs = Utils.SplitString(cfg, ";");
                item = new ExpressPrintAreaInfo();
                foreach (string attr in attrs)
                {
                    string[] val = Utils.SplitString(attr, ":");
                    // Pieces without a ":" separator have no value and are skipped.
                    if (val.Length < 2) continue;

                    // Keys are lowercased, so "Font-Size" matches. Unknown keys fall through the
                    // switch and are ignored.
                    string typeStr = val[0].ToLower();
                    switch (typeStr)
                    {
                        case "font-family":
                            item.Fontfamily = val[1];
                            break;
                        case "font-size":
                            item.Fontsize = val[1];
                            break;
                        case "letter-spacing":
                            item.Letterspacing = val[1];
                            break;
                        case "font-weight":
                            item.Fontweight = val[1];
                            break;
                        case "text-decoration":
                            item.Textdecoration = val[1];
                            break;
                        case "left":
                            item.Left = val[1];
                            break;
                        case "top":
                            item.Top = val[1];
                            break;
                        case "height":
                            item.Height = val[1];
                            break;
                        case "width":
                            item.Width = val[1];
                            break;
                        case "text":
                            item.Text = val[1];
                            break;
                    }
                }
                // An area is added even if none of its keys matched, in which case all of its
                // properties keep their defaults.
                items.Add(item);
            }

            ExpressPrintArealist.List = items;

            // The serialized list replaces the raw hidden-field text assigned above, so the stored
            // Config is always the serialized form.
            model.Config = SerializationHelper.Serialize(ExpressPrintArealist);//序列化输入的单体布局

            if (id != 0)
            {
                // A positive return from the update is treated as success, after which the page
                // goes to the template list.
                if (Data.ExpressTemplate.ExpressTemplate_Update(model) > 0)
                {
                    PrintOk("恭喜您，提交成功！", "ExpressTemplateList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("请求失败，请与服务提供商联系。", false);
                }
            }
            else
            {
                // The site group and language are set only on insert, so edits keep the values
                // stored with the record.
                model.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                model.Language_Id = ManageBasePage.Get_LanguageId();
                // The returned value becomes the new ID; a value of zero or below is reported as a
                // failure.
                model.ID = Data.ExpressTemplate.ExpressTemplate_Add(model);
                if (model.ID > 0)
                {
                    PrintOk("恭喜您，提交成功！", "ExpressTemplateList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("请求失败，请与服务提供商联系。", false);
                }
            }
        }

    }
}
