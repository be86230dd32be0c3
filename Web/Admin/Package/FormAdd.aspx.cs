/*
 * Handles the admin page for creating or editing a custom form, choosing between the two by the
 * "id" query value. Page_Init picks the required permission, and Page_Load fills the option lists
 * on the first request. On that request it also either copies a stored FormInfo into the controls
 * or presets defaults, and emits a script that shows or hides the email and template rows. On
 * postback, lnbBtn_Click reads the controls back into a FormInfo and adds it or updates it. After
 * an add, it grants every admin group of the current language the edit and recycle powers for the
 * new form ID.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Common;
using Data;
using Entity;
using Config;
using Plugin;

namespace Web.Admin.Package
{
    public partial class FormAdd : ManageBasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // An id of 1 or more means an existing form is being edited, so the edit power is
            // checked instead of the add power.
            if (CMSRequest.GetQueryInt("id") >= 1)
            {
                CheckPower("form_update:编辑表单");
            }
            else
            {
                CheckPower("form_add:添加表单");
            }
        }

        //页面加载时
        protected void Page_Load(object sender, EventArgs e)
        {
            // The same id is read again in lnbBtn_Click, because the postback goes to the same URL
            // with the same query string.
            int InfoID = CMSRequest.GetQueryInt("id");
            if (!Page.IsPostBack)
            {
                rdbIsOpen.Items.Add(new ListItem("开启使用", "true"));
                rdbIsOpen.Items.Add(new ListItem("关闭使用", "false"));
                rdbNeedAudit.Items.Add(new ListItem("不需要", "false"));
                rdbNeedAudit.Items.Add(new ListItem("需要", "true"));
                rdbNeedReply.Items.Add(new ListItem("不需要", "false"));
                rdbNeedReply.Items.Add(new ListItem("需要", "true"));
                rdbNeedCode.Items.Add(new ListItem("不需要", "false"));
                rdbNeedCode.Items.Add(new ListItem("需要", "true"));
                // bool.ToString gives "True" or "False", so it is lower-cased to match the
                // "true"/"false" values used by every other list.
                rdbNoLogin.Items.Add(new ListItem("会员功能",true.ToString().ToLower()));//val是否需要登录
                rdbNoLogin.Items.Add(new ListItem("任何人", false.ToString().ToLower()));
                rdbRefreshPage.Items.Add(new ListItem("提示页面", "false"));
                rdbRefreshPage.Items.Add(new ListItem("刷新页面", "true"));
                rdbTemplateSysType.Items.Add(new ListItem("系统模板", "true"));
                rdbTemplateSysType.Items.Add(new ListItem("自定义模板", "false"));
                rdbSendEmail.Items.Add(new ListItem("不发送邮件", "false"));
                rdbSendEmail.Items.Add(new ListItem("发送邮件", "true"));
                rdbEmailSysBody.Items.Add(new ListItem("系统正文", "true"));
                rdbEmailSysBody.Items.Add(new ListItem("自定义正文", "false"));
                ddlEmailType.Items.Add(new ListItem("指定邮箱内容", "0"));
                ddlEmailType.Items.Add(new ListItem("读取选择内容", "1"));
                ddlEmailType.Items.Add(new ListItem("读取字段内容", "2"));

                // Only modules of the current site group and language are offered, and at most
                // 1000 of them.
                ddlAssociateModule_ID.DataSource = Data.Module.Module_Search_IList(1000, 1000, 1, "where WebGroup_Id=" + Get_WebGroupId() + " and  Language_Id=" + Get_LanguageId() , "", "");
                ddlAssociateModule_ID.DataTextField = "Module_Name";
                ddlAssociateModule_ID.DataValueField = "ID";
                ddlAssociateModule_ID.DataBind();
                // The "no binding" item with an empty value is inserted after DataBind, so binding
                // does not replace it, and it sits at index 0.
                ddlAssociateModule_ID.Items.Insert(0,new ListItem("不需要绑定",""));
                ddlEmailID.DataSource = Email.Email_Search_IList(100, 100, 1, "where WebGroup_Id=" + Get_WebGroupId(), "", "");
                ddlEmailID.DataTextField = "Emailname";
                ddlEmailID.DataValueField = "ID";
                ddlEmailID.DataBind();
                // This permission check and the record load only happen on the first request, so
                // lnbBtn_Click repeats the check itself.
                if (InfoID != 0)
                {
                    CheckPowerForm(InfoID.ToString());
                    FormInfo model = Data.FormDiy.Form_GetModel(InfoID);
                    if (model == null)
                    {
                        PrintError("表单不存在！", Request.UrlReferrer.ToString(), true);
                        return;
                    }
                    // The email-field list is bound only when editing, since its entries are the
                    // fields of this form, keyed by Form_ID.
                    ddlEmailField.DataSource = Data.Form_Field.Form_Field_Search(1000, 1000, 1, "where Form_ID=" + InfoID, "", "");
                    ddlEmailField.DataTextField = "DesTitle";
                    ddlEmailField.DataValueField = "ID";
                    ddlEmailField.DataBind();

                    txbForm_Name.Text = model.Form_name;
                    // The value is lower-cased because selection only succeeds when the string
                    // equals an item value exactly; "True" would match no item.
                    rdbIsOpen.SelectedValue = model.IsOpen.ToString().ToLower();
                    rdbNeedAudit.SelectedValue = model.NeedAudit.ToString().ToLower();
                    rdbNeedReply.SelectedValue = model.NeedReply.ToString().ToLower();
                    txbSuccessInfo.Text = model.SuccessInfo;
                    txbErrorInfo.Text = model.ErrorInfo;
                    rdbNoLogin.SelectedValue = model.NoLogin ? "true" : "false";
                    rdbRefreshPage.SelectedValue = model.RefreshPage.ToString().ToLower(); 
                    rdbTemplateSysType.SelectedValue = model.TemplateSysType ? "true" : "false";
                    txbTemplateHtml.Text = model.TemplateHtml;
                    txbTemplateCss.Text = model.TemplateCss;
                    txbTemplateJs.Text = model.TemplateJs;
                    rdbSendEmail.SelectedValue = model.SendEmail ? "true" : "false";
                    ddlEmailType.SelectedValue = model.EmailType.ToString();
                    txbEmailAddress.Text = model.EmailAddress;
                    // EmailField stores a field ID as a string, which matches the DataValueField
                    // "ID" of the bound field list.
                    ddlEmailField.SelectedValue = model.EmailField;
                    txbEmailTitle.Text = model.EmailTitle;
                    rdbEmailSysBody.SelectedValue = model.EmailSysBody ? "true" : "false";
                    txbEmailBody.Text = model.EmailBody;
                    ddlEmailID.SelectedValue = model.EmailID.ToString();
                    // An AssociateModule_ID of 0 or less selects the empty "no binding" item. For
                    // example, 0 becomes "", while 7 becomes "7".
                    ddlAssociateModule_ID.SelectedValue = model.AssociateModule_ID > 0 ? model.AssociateModule_ID.ToString() : "";
                    txbAddIntegral.Text = model.AddIntegral.ToString();
                    rdbNeedCode.SelectedValue = model.NeedCode.ToString().ToLower();
                    // BtnName feeds the page heading and button text below; the add branch leaves
                    // it as it stands.
                    BtnName = "修改";

                    // When the form already has fields, only the email-field row is shown.
                    // Otherwise, change handlers are attached that toggle the email, email-body
                    // and template rows from the selected values.
                    if (Data.Form_Field.Form_Field_SearchCount("where Form_ID=" + InfoID) >= 1)
                    {
                        litJs.Text = "<script type=\"text/javascript\">$(function () {$('#tdEmailField').show();});</script>";
                    }
                    else
                    {
                        litJs.Text = litJs.Text + "<script type=\"text/javascript\">$(function () {$('select').change(function () {var selectID = $(this).attr('id');if (selectID == 'rdbSendEmail') {if ($(this).val() == 'true') {$('#tdEmail').show();} else {$('#tdEmail').hide();}return;}if (selectID == 'ddlEmailType'){if ($(this).val() == '0') {$('#tdEmailValue').show();$('#tdEmailField').hide();} else {$('#tdEmailValue').hide();$('#tdEmailField').show();}return;}if (selectID == 'rdbEmailSysBody') {if ($(this).val() == 'true') {$('#tdEmailSysBody').show();} else {$('#tdEmailSysBody').hide();}return;}if (selectID == 'rdbTemplateSysType') {if ($(this).val() == 'true') {$('#tdTemplateHtml').show();$('#tdTemplateJs').hide();$('#tdTemplateCss').hide();} else {$('#tdTemplateHtml').hide();$('#tdTemplateJs').show();$('#tdTemplateCss').show();}return;}});});</script>";
                    }
                }
                else
                {
                    // These are the defaults for a new form: open, no audit, reply or code needed,
                    // anyone may submit, refresh page, system template, send email with system
                    // body.
                    rdbIsOpen.SelectedValue = "true";
                    rdbNeedAudit.SelectedValue = "false";
                    rdbNeedReply.SelectedValue = "false";
                    rdbNoLogin.SelectedValue = "false";
                    rdbRefreshPage.SelectedValue = "true";
                    rdbNeedCode.SelectedValue = "false";
                    rdbTemplateSysType.SelectedValue = "true";
                    rdbSendEmail.SelectedValue = "true";
                    rdbEmailSysBody.SelectedValue = "true";
                    txbSuccessInfo.Text = "提交成功！";
                    txbErrorInfo.Text = "提交失败！";
                    // For a new form, the email block tdEmail is hidden on load, even though
                    // rdbSendEmail is preset to "true".
                    litJs.Text = "<script type=\"text/javascript\">$(function () {$('#tdEmail').hide();});</script>";
                }

                litActionName.Text = BtnName + "表单";
                lnbBtn.Text = "<span>" + BtnName + "</span>";
            }
        }

        //保存
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            //验证不能只输入空格
            if (txbForm_Name.Text.Trim() == "")
            {
                // The trimmed value only decides whether the name is blank; the untrimmed text is
                // what gets saved.
                PrintErrorGoBack("请输入表单名称！", false);
                return;
            }
            int InfoID = CMSRequest.GetQueryInt("id");

            if (InfoID == 0)
            {
                //实体赋值
                FormInfo model = new FormInfo();
                model.Form_name = txbForm_Name.Text;
                model.IsOpen = rdbIsOpen.SelectedValue == "true" ? true : false;
                model.Addtime = DateTime.Now;
                model.NeedAudit = rdbNeedAudit.SelectedValue == "true" ? true : false;
                model.NeedReply = rdbNeedReply.SelectedValue == "true" ? true : false;
                model.SuccessInfo = txbSuccessInfo.Text;
                model.ErrorInfo = txbErrorInfo.Text;
                model.NoLogin = rdbNoLogin.SelectedValue == "true" ? true : false;
                model.RefreshPage = rdbRefreshPage.SelectedValue == "true" ? true : false;
                model.AssociateModule_ID = Utils.StrToInt(ddlAssociateModule_ID.SelectedValue);
                model.AddIntegral = Utils.StrToInt(txbAddIntegral.Text);
                model.NeedCode = rdbNeedCode.SelectedValue == "true" ? true : false;
                model.TemplateSysType = rdbTemplateSysType.SelectedValue == "true" ? true : false;
                model.TemplateHtml = txbTemplateHtml.Text;
                model.TemplateCss = txbTemplateCss.Text;
                model.TemplateJs = txbTemplateJs.Text;
                model.SendEmail = rdbSendEmail.SelectedValue == "true" ? true : false;
                model.EmailType = Utils.StrToInt(ddlEmailType.SelectedValue);
                model.EmailAddress = txbEmailAddress.Text;
                model.EmailField = ddlEmailField.SelectedValue;
                model.EmailTitle = txbEmailTitle.Text;
                model.EmailSysBody = rdbEmailSysBody.SelectedValue == "true" ? true : false;
                model.EmailBody = txbEmailBody.Text;
                model.EmailID = Utils.StrToInt(ddlEmailID.SelectedValue);
                model.WebGroup_Id = Get_WebGroupId();//分站ID
                model.Language_Id = Get_LanguageId();

                
                // Form_Add's return value is stored as the new ID and tested in one step; a result
                // of 0 or less is treated as a failed insert.
                if ((model.ID = Data.FormDiy.Form_Add(model)) <= 0)
                {
                    PrintErrorGoBack("添加失败，请重試。", false);
                    return;
                }
                else if (CheckPowerLanguageList(Get_LanguageId().ToString()))
                { 
                    // Each admin group of the form's language gets the per-form power entries
                    // appended. For example, for new ID 42 it receives
                    // "|form_update:编辑表单:42|form_recycle:收藏表单:42", so the edit check can later
                    // pass for that form.
                    IList<AdminGroupInfo> ddd = AdminGroup.AdminGroup_Search_IList(1000, 1000, 1, "where Language_Id=" + model.Language_Id, "", "");
                    foreach (AdminGroupInfo dr in ddd)
                    {
                        dr.PowerIdList = dr.PowerIdList + "|form_update:编辑表单:" + model.ID + "|form_recycle:收藏表单:" + model.ID;
                        AdminGroup.AdminGroup_Update(dr);
                    }

                }

                // After a successful add, the user is sent to FormList.aspx.
                PrintOk("添加成功", "FormList.aspx", false);
            }
            else
            {
                //实体赋值
                //从访问表单里读取信息

                FormInfo model = Data.FormDiy.Form_GetModel(InfoID);
                // A missing record stops the save before any control values are applied.
                if (model == null)
                {
                    PrintErrorGoBack("参数错误！", false);
                    return;
                }
                // The form-level permission is checked here because Page_Load performs it only on
                // the first request, not on postback.
                CheckPowerForm(InfoID.ToString());

                // Copying onto the stored record leaves fields the page does not edit, such as
                // Addtime, WebGroup_Id and Language_Id, as they were.
                model.Form_name = txbForm_Name.Text;
                model.IsOpen = rdbIsOpen.SelectedValue == "true" ? true : false;
                model.NeedAudit = rdbNeedAudit.SelectedValue == "true" ? true : false;
                model.NeedReply = rdbNeedReply.SelectedValue == "true" ? true : false;
                model.SuccessInfo = txbSuccessInfo.Text;
                model.ErrorInfo = txbErrorInfo.Text;
                model.NoLogin = rdbNoLogin.SelectedValue == "true" ? true : false;
                model.RefreshPage = rdbRefreshPage.SelectedValue.Equals("true");
                model.AssociateModule_ID = Utils.StrToInt(ddlAssociateModule_ID.SelectedValue);
                model.AddIntegral = Utils.StrToInt(txbAddIntegral.Text);
                model.NeedCode = rdbNeedCode.SelectedValue == "true" ? true : false;
                model.TemplateSysType = rdbTemplateSysType.SelectedValue == "true" ? true : false;
                model.TemplateHtml = txbTemplateHtml.Text;
                model.TemplateCss = txbTemplateCss.Text;
                model.TemplateJs = txbTemplateJs.Text;
                // SendEmail becomes true only when the selected value is exactly "true"; any other
                // value stores false.
                if (rdbSendEmail.SelectedValue.Equals("true"))
                {
                    model.SendEmail = rdbSendEmail.SelectedValue == "true" ? true : false;
                }
                else
                {
                    model.SendEmail = false;
                }
                model.EmailType = Utils.StrToInt(ddlEmailType.SelectedValue);
                model.EmailAddress = txbEmailAddress.Text;
                model.EmailField = ddlEmailField.SelectedValue;
                model.EmailTitle = txbEmailTitle.Text;
                model.EmailSysBody = rdbEmailSysBody.SelectedValue == "true" ? true : false;
                model.EmailBody = txbEmailBody.Text;
                model.EmailID = Utils.StrToInt(ddlEmailID.SelectedValue);
                // The ID is set from the query string so that the update targets the record that
                // was loaded.
                model.ID = InfoID;

                // A result of 0 is reported as "no data changed". On success, the user returns to
                // this page for the same id.
                if (Data.FormDiy.Form_Update(model) > 0)
                {
                    PrintOk("修改成功，ID：" + InfoID.ToString() + "。", "FormAdd.aspx?id=" + InfoID.ToString(), false);
                }
                else
                {
                    PrintErrorGoBack("数据未发生变更，请重试。", false);
                }
            }
        }
    }
}
