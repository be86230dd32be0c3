/*
 * Admin page that adds a field to a custom form or edits one of its fields. On first load it fills
 * the type list, then loads either the existing field named by the "id" query value or the parent
 * form named by the "mid" request value, rejects forms from another site group or language, and
 * fills in headings and return links. On save it repeats the same lookup and site check and
 * rejects empty or duplicate names, plus reserved names for new fields. It then copies the inputs
 * onto the field model and either inserts it or updates it. The page instance is rebuilt on every
 * request, so the save handler recomputes everything instead of reusing what Page_Load set.
 */
using System;
using Entity;
using Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace Web.Admin.Package
{
    public class FormFieldAdd : ManageBasePage
    {
        /// <summary>
        /// Id of the parent form. In edit mode the click handler takes it from the stored field,
        /// and in add mode from the request.
        /// </summary>
        protected int mid;
        /// <summary>
        /// Parent form record, used for the cross-site check, the headings and the return links.
        /// </summary>
        protected FormInfo modulemodel;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm formadd;
        protected Literal litFormName;
        protected TextBox txbDesTitle;
        protected TextBox txbFieldName;
        protected DropDownList ddlFieldType;
        protected TextBox txbTips;
        protected TextBox txbErrorTips;
        protected TextBox txbValues;
        protected TextBox txbHeight;
        protected TextBox txbWidth;
        protected CheckBox chbIsNull;
        protected CheckBox chbIsShow;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        #region 初始化信息
        protected void Page_Init(object sender, EventArgs e)
        {
                // Runs at Init, so the permission check comes before Page_Load and the save
                // handler.
                CheckPower("45");
        }

        //初始化数据
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fills the controls only on the first request. On postback, view state keeps the
            // items and the typed values, so refilling would duplicate the list and overwrite the
            // user's input.
            if (!IsPostBack)
            {
                int id = Common.CMSRequest.GetQueryInt("id");
                // Placeholder with an empty value, so saving without choosing a type stores an
                // empty FieldType.
                ddlFieldType.Items.Add(new System.Web.UI.WebControls.ListItem("请选择字段类型", ""));
                // 表单字段类型：与 FormContentAdd 生成输入框所认的类型一致
                foreach (string type in new string[] { "text", "textarea", "editor", "password", "email", "number", "date", "datetime", "time", "file", "image", "images", "select", "radio", "checkbox", "url", "textselect", "link", "video" })
                {
                    ddlFieldType.Items.Add(type);
                }

                // A nonzero id means edit mode, and a missing id (0) means add mode.
                if (id != 0)
                {
                    Form_FieldInfo model = Form_Field.Form_Field_GetModel(id);
                    if (model == null)
                    {
                        PrintError("传输参数错误，点击[返回上一级]按钮返回！", Request.UrlReferrer.ToString(), true);
                    }
                    modulemodel = FormDiy.Form_GetModel(model.Form_ID);
                    if (modulemodel == null)
                    {
                        PrintError("表单资料未找到！", Request.UrlReferrer.ToString(), true);
                    }
                    // A mismatch in either the site group or the language against the current
                    // admin session rejects the request.
                    if (modulemodel.WebGroup_Id != ManageBasePage.Get_WebGroupId() || modulemodel.Language_Id != ManageBasePage.Get_LanguageId())
                    {
                        PrintError("请不要跨站点操作！", Request.UrlReferrer.ToString(), true);
                    }
                    //显示旧数据
                    txbDesTitle.Text = model.DesTitle;
                    txbErrorTips.Text = model.ErrorTips;
                    txbFieldName.Text = model.FieldName;
                    // The type items are added above, before this selection is set, so a stored
                    // type can be matched against them.
                    ddlFieldType.SelectedValue = model.FieldType;
                    chbIsShow.Checked = model.IsShow;
                    txbTips.Text = model.Tips;
                    txbValues.Text = model.Values;
                    chbIsNull.Checked = model.IsNull;
                    txbHeight.Text = model.Height.ToString();
                    txbWidth.Text = model.Width.ToString();
                    modulemodel = FormDiy.Form_GetModel(model.Form_ID);
                    // Edit mode changes the label used in the heading and button text. Add mode
                    // keeps the inherited value.
                    BtnName = "修改";
                }
                else
                {
                    mid = Common.CMSRequest.GetInt("mid", 0);
                    if (mid == 0)
                    {
                        PrintError("传输参数错误，点击[返回上一级]按钮返回！", Request.UrlReferrer.ToString(), true);
                    }
                    modulemodel = FormDiy.Form_GetModel(mid);
                    if (modulemodel == null)
                    {
                        PrintError("传输参数错误，点击[返回上一级]按钮返回！", Request.UrlReferrer.ToString(), true);
                    }
                    if (modulemodel.WebGroup_Id != ManageBasePage.Get_WebGroupId() || modulemodel.Language_Id != ManageBasePage.Get_LanguageId())
                    {
                        PrintError("请不要跨站点操作！", Request.UrlReferrer.ToString(), true);
                    }
                }

                // For example, with label "修改" and form "报名" this gives "修改[报名]中的自定义字段".
                litActionName.Text = BtnName + "[" + modulemodel.Form_name + "]中的自定义字段";
                // The top and bottom return links both lead to the field list filtered by this
                // form's ID.
                litTopReturn.Text = "&nbsp;&nbsp;–&nbsp;&nbsp;<a href=\"FormFieldList.aspx?form_id=" + modulemodel.ID + "\">★返回自定义表单</a>";
                litFormName.Text = modulemodel.Form_name;
                lnbBtn.Text = "<i class=\"layui-icon\">&#xe605;</i> " + BtnName + "自定义字段";
                litReturn.Text = "&nbsp;&nbsp;–&nbsp;&nbsp;<a href=\"FormFieldList.aspx?form_id=" + modulemodel.ID + "\">★返回自定义表单</a>";
            }
        }


        #endregion

        #region 保存信息事件单保存件
        protected void lnbBtn_Click(object sender, EventArgs e)
        {

                // Only blank or whitespace-only names are rejected here. The name is saved as
                // typed, without trimming.
                if (txbFieldName.Text.Trim() == "")
                {
                    PrintErrorGoBack("请指定合适的字段名称！", false);
                }
                // Re-read from the query because fields set in Page_Load do not survive the
                // postback.
                int n = Common.CMSRequest.GetQueryInt("id");
                Form_FieldInfo model;

                if (n != 0)
                {
                    model = Form_Field.Form_Field_GetModel(n);
                    if (model == null)
                    {
                        PrintErrorGoBack("传输参数错误，点击[返回上一级]按钮返回！", false);
                    }
                    modulemodel = FormDiy.Form_GetModel(model.Form_ID);
                    if (modulemodel == null)
                    {
                        PrintErrorGoBack("自定义表单资料未找到！", false);
                    }
                    if (modulemodel.WebGroup_Id != ManageBasePage.Get_WebGroupId() || modulemodel.Language_Id != ManageBasePage.Get_LanguageId())
                    {
                        PrintErrorGoBack("请不要跨站点操作！", false);
                    }
                    // In edit mode the form id comes from the stored field, not from the request,
                    // so a field stays in the form it already belongs to.
                    mid = model.Form_ID;
                }
                else
                {
                    model = new Form_FieldInfo();
                    mid = Common.CMSRequest.GetInt("mid", 0);
                    if (mid == 0)
                    {
                        PrintError("传输参数错误，点击[返回上一级]按钮返回！", Request.UrlReferrer.ToString(), true);
                    }
                    modulemodel = FormDiy.Form_GetModel(mid);
                    if (modulemodel == null)
                    {
                        PrintErrorGoBack("自定义表单资料未找到！", false);
                    }
                    if (modulemodel.WebGroup_Id != ManageBasePage.Get_WebGroupId() || modulemodel.Language_Id != ManageBasePage.Get_LanguageId())
                    {
                        PrintErrorGoBack("请不要跨站点操作！", false);
                    }
                }
                // Reserved names are checked only for new fields. IndexOf is an exact,
                // case-sensitive match, so "form" is rejected but "Form" passes.
                if (n <= 0)
                {
                    string[] vk = { "form", "edit", "msg", "member", "login", "reg", "lang", "cspage", "pro", "mh", "imgalbum", "music", "file" };
                    int vd = System.Array.IndexOf(vk, txbFieldName.Text);
                    if (vd >= 0)
                    {
                        PrintErrorGoBack("此名称是保留名称，请更换其他名称！", false);
                    }
                }
                // Counts fields with the same name in the same form, excluding the record being
                // edited (id<>n). Single quotes are doubled for the SQL literal, so O'Neil is sent
                // as 'O''Neil'.
                if (Data.Form_Field.Form_Field_SearchCount(" and fieldname='" + txbFieldName.Text.Replace("'", "''") + "' and id<>" + n + " and form_id=" + mid) > 0)
                {
                    PrintErrorGoBack("字段名称已存在，请刷新重试！", false);
                }
                model.FieldName = txbFieldName.Text;
                model.ErrorTips = txbErrorTips.Text;
                model.FieldType = ddlFieldType.SelectedValue;
                model.Values = txbValues.Text;
                model.Height = Utils.StrToInt(txbHeight.Text);
                model.Width = Utils.StrToInt(txbWidth.Text);
                model.IsNull = chbIsNull.Checked;
                model.IsShow = chbIsShow.Checked;
                model.Tips = txbTips.Text;
                model.DesTitle = txbDesTitle.Text;
                // Set only on insert, so editing keeps the original creation time.
                if (n == 0) model.Addtime = DateTime.Now;
                int j = 0;
                if (n == 0)
                {
                    model.Form_ID = mid;
                    modulemodel = FormDiy.Form_GetModel(mid);
                    if (modulemodel == null)
                    {
                        PrintErrorGoBack("自定义表单资料未找到！", false);
                    }
                    // A new field takes its site group and language from its parent form.
                    model.Webgroup_id = modulemodel.WebGroup_Id;
                    model.Language_id = modulemodel.Language_Id;
                    // Appends the field at the end of the form's order. For example, if the
                    // current maximum is 5, the new field gets 6.
                    model.Order_ID = Form_Field.Form_Field_GetMaxOrderID(" and form_id=" + mid) + 1;
                    j = Form_Field.Form_Field_Add(model);					//插入数据
                }
                else
                {
                    j = Form_Field.Form_Field_Update(model);								//修改数据
                }
                // A positive return from the add or update call is treated as success, and
                // anything else shows the failure message.
                if (j > 0)
                {
                    // Returns to this form's field list, named by mid.
                    PrintOk("成功保存了 " + mid + " 的自定义字段", "FormFieldList.aspx?form_id=" + mid, false);//成功提示
                }

                else
                {
                    PrintErrorGoBack("系统故障", false);                    //错误提示
                }
        }
	#endregion 
}
}
