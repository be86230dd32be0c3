/*
 * Serves the admin page for adding or editing a member custom field. The mode comes from the query
 * string: a menuid of 1 or more edits a stored Form_Field record, a non-empty dateformat with no
 * menuid edits a field kept in the UserFieldXml web config record for the current web group and
 * language, and neither adds a new field. Page_Init checks a permission that depends on the mode.
 * Page_Load fills the dropdowns and, in both edit modes, loads the field and locks its name and
 * type. lnbBtn_Click repeats the same mode test, validates the name, copies the form into the
 * entity and saves it to the database or the XML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using System.Text;
using Data;
using Entity;
namespace Web.Admin.User
{
    /// <summary>
    /// Code-behind that holds the page controls as protected fields; field records are stored under
    /// the form id kept in mid.
    /// </summary>
    public class UserFieldAdd : ManageBasePage
    {
        /// <summary>
        /// No path in this class changes mid from -1, so duplicate checks, ordering and new records
        /// all use Form_ID -1.
        /// </summary>
        protected int mid = -1;  
        protected Literal litActionName;
        protected HtmlForm formadd;
        protected TextBox txbDesTitle;
        protected TextBox txbFieldName;
        protected DropDownList ddlFieldType;
        protected DropDownList ddlDateFormat;
        protected DropDownList ddlTimeFormat;
        protected DropDownList ddlDateTimeFormat;
        protected TextBox txbTips;
        protected TextBox txbErrorTips;
        protected TextBox txbValues;
        protected TextBox txbHeight;
        protected TextBox txbWidth;
        protected CheckBox chbIsNull;
        protected CheckBox chbIsShow;
        protected LinkButton lnbBtn;
        #region 权限验证
        /// <summary>
        /// Only the modify permission is checked when an existing record is being edited. Every
        /// other case, including the dateformat XML edit mode, checks the add permission.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (CMSRequest.GetQueryInt("menuid") >= 1)
            {

                CheckPower("Online_Form_Modify");
                return;//表示有编辑权限
            }
            CheckPower("Online_Form_Add");


        }
        #endregion
        #region 初始化表单
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = CMSRequest.GetQueryInt("menuid");
                // The empty first item leaves the field type unselected for a new field.
                ddlFieldType.Items.Add(new ListItem("", ""));
                for (int i = 0; i < fieldtypearray.Length;i++)
                {
                    ddlFieldType.Items.Add(fieldtypearray[i]);
                }
                for (int i = 0; i < dateformate.Length;i++)
                {
                    ddlDateFormat.Items.Add(dateformate[i]);
                }
                for (int i = 0; i < timeformate.Length;i++)
                {
                    ddlTimeFormat.Items.Add(timeformate[i]);
                }
                for (int i = 0; i < datetimeformate.Length;i++)
                {
                    ddlDateTimeFormat.Items.Add(datetimeformate[i]);
                }
                // menuid is tested before dateformat, so when both are given the database record
                // is the one edited.
                if (id != 0)
                {
                    Form_FieldInfo mi = Form_Field.Form_Field_GetModel(id);
                    if (mi == null)
                    {
                        PrintError("你没有这个类别", Request.UrlReferrer.ToString(), true);
                        return;
                    }
                    txbDesTitle.Text = mi.DesTitle;
                    txbErrorTips.Text = mi.ErrorTips;
                    txbFieldName.Text = mi.FieldName;
                    ddlFieldType.SelectedValue = mi.FieldType;
                    chbIsShow.Checked = mi.IsShow;
                    txbTips.Text = mi.Tips;
                    txbValues.Text = mi.Values;
                    chbIsNull.Checked = mi.IsNull;
                    txbHeight.Text = mi.Height.ToString();
                    txbWidth.Text = mi.Width.ToString();
                    // Name and type are locked once a field exists. The click handler keeps the
                    // stored type, and on update it never reassigns FieldName.
                    txbFieldName.Enabled = false;
                    ddlFieldType.Enabled = false;
                    BtnName = "修改";
                }
                else if (!Utils.StrIsNullOrEmpty(CMSRequest.GetString("dateformat")))
                {
                    string dateformat = CMSRequest.GetString("dateformat");
                    WebConfigInfo model = null;
                    //获取公共参数配置
                    
                    model = WebConfig.WebConfig_GetModel("UserFieldXml", Get_WebGroupId(), Get_LanguageId());
                    // If no UserFieldXml record exists for this web group and language, one is
                    // built from ResetWebConfigUserFieldXml and saved, so the click handler can
                    // find it later.
                    if (model == null)
                    {
                        model = new WebConfigInfo();
                        model.WebGroup_Id = Get_WebGroupId();
                        model.Language_Id = Get_LanguageId();
                        model.Type = "UserFieldXml";
                        model.Xml = ResetWebConfigUserFieldXml();
                        WebConfig.WebConfig_Add(model);
                    }
                    // GetUserField picks the field matching the dateformat query value out of the
                    // XML. Its values fill the same controls as the database edit.
                    Form_FieldInfo fm = GetUserField(model.Xml, dateformat);
                    txbDesTitle.Text = fm.DesTitle;
                    txbErrorTips.Text = fm.ErrorTips;
                    txbFieldName.Text = fm.FieldName;
                    ddlFieldType.SelectedValue = fm.FieldType;
                    chbIsShow.Checked = fm.IsShow;
                    txbTips.Text = fm.Tips;
                    txbValues.Text = fm.Values;
                    chbIsNull.Checked = fm.IsNull;
                    txbHeight.Text = fm.Height.ToString();
                    txbWidth.Text = fm.Width.ToString();
                    txbFieldName.Enabled = false;
                    ddlFieldType.Enabled = false;
                    BtnName = "修改";
                }
                // Only the two edit branches set BtnName to the edit label; in add mode it keeps
                // the value it already had.
                litActionName.Text = BtnName + "会员栏目";
                lnbBtn.Text = "" + BtnName + "";
            }
        }

        #endregion
        #region 修改
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbFieldName.Text.Trim() == "")
            {
                PrintErrorGoBack("字段名不能为空", false);
                return;
            }
            // The mode is worked out again from the query string because the entity loaded in
            // Page_Load is not kept across the postback.
            int id = CMSRequest.GetQueryInt("menuid");
            WebConfigInfo model = null;
            Form_FieldInfo fm = new Entity.Form_FieldInfo();
            if (id != 0)
            {
                fm = Form_Field.Form_Field_GetModel(id);
                if (fm == null)
                {
                    PrintErrorGoBack("你没有这个类别", false);
                    return;
                }
            }
            else if (Utils.StrIsNullOrEmpty(CMSRequest.GetString("dateformat")))
            {
                mid = -1;
            }
            else
            {
                string dateformat = CMSRequest.GetString("dateformat");
                //获取公共参数配置
                model = WebConfig.WebConfig_GetModel("UserFieldXml", Get_WebGroupId(), Get_LanguageId());
                // Response.End ends the request here, so model.Xml is never read when the config
                // record is missing.
                if (model == null)
                {
                    Response.End();
                }
                fm = GetUserField(model.Xml, dateformat);
                mid = -1;
            }

            // Reserved system column names are refused only for new fields, since edited fields
            // keep their locked name. For example, entering email gives index 5 and the page
            // reports a reserved name, while an unlisted name gives -1 and passes.
            if (id == 0 && Utils.StrIsNullOrEmpty(CMSRequest.GetString("dateformat")))
            {
                string[] fluiarry ={"userstate","groupname","faminfo","userid","money","email","scores","userrank","uname","userpwd"};
                int r = Array.IndexOf(fluiarry, txbFieldName.Text);
                if(r>=0&&r<fluiarry.Length)
                {
                    PrintErrorGoBack("这个字段名是系统保留的！请换其它的字段名", false);
                    return;
                }
            }
            // Single quotes are doubled so the name fits inside the quoted literal of the
            // where-clause text. The ID<>id term leaves the record being edited out of the
            // duplicate count; id is 0 when adding.
            string fieldName = txbFieldName.Text.Replace("'", "''");
            if (Form_Field.Form_Field_SearchCount(" 1=1 and FieldName='" + fieldName + "' and ID<>" + id + " and Form_ID=" + mid) > 0)
            {
                PrintErrorGoBack("字段名已经注册过，请采用别的名称", false);
                return;
            }

            fm.Addtime = DateTime.Now;
            fm.DesTitle = txbDesTitle.Text;
            fm.ErrorTips = txbErrorTips.Text;
            fm.IsShow = chbIsShow.Checked;
            fm.Tips = txbTips.Text;
            fm.Values = txbValues.Text;
            fm.IsNull = chbIsNull.Checked;
            fm.Height = Utils.StrToInt(txbHeight.Text);
            fm.Width = Utils.StrToInt(txbWidth.Text);
            // An existing field keeps its stored type; the dropdown value is used only when the
            // entity has no type. The chosen type decides which format list supplies DateFormat,
            // and any other type leaves DateFormat unchanged.
            switch (fm.FieldType ?? ddlFieldType.SelectedValue)
            {
                case "Date":
                    fm.DateFormat = ddlDateFormat.SelectedValue;
                    break;
                case "Time":
                    fm.DateFormat = ddlTimeFormat.SelectedValue;
                    break;
                case "DateTime":
                    fm.DateFormat = ddlDateTimeFormat.SelectedValue;
                    break;
            }

            // Database edits are updated in place, and a result of 0 or less counts as failure.
            if (id > 0)
            {
                //修改类别
                if (Form_Field.Form_Field_Update(fm) <= 0)
                {
                    PrintErrorGoBack("修改自定义会员栏目失败", false);
                    return;
                }
                PrintOk("修改会员栏目成功", "UserFieldList.aspx", false);
                return;
            }
            // In XML mode the field is written back into the config record rather than the
            // database. Its name and type come from GetUserField, not from the text box.
            if (!Utils.StrIsNullOrEmpty(CMSRequest.GetString("dateformat")))
            {
                ResetUserFieldXml(model, fm); //更新到配置文件
                PrintOk("修改会员栏目成功", "UserFieldList.aspx", false);
                return;
            }

            //添加
            fm.Webgroup_id = Get_WebGroupId();
            fm.Language_id = Get_LanguageId();
            fm.FieldName = txbFieldName.Text;
            fm.FieldType = ddlFieldType.SelectedValue;
            fm.Form_ID = mid;
            // New fields go after the highest Order_ID of form mid, and the first field of that
            // form gets 44. For example, with a current maximum of 50 the new field gets 51.
            if (Form_Field.Form_Field_SearchCount(" Form_ID=" + mid) > 0)
            {
                fm.Order_ID = Form_Field.Form_Field_GetMaxOrderID(" Form_ID=" + mid) + 1;
            }
            else
            {
                fm.Order_ID = 44;
            }
            // A result of 0 or less from Form_Field_Add counts as a failed insert.
            if (Form_Field.Form_Field_Add(fm) <= 0)
            {
                PrintErrorGoBack("添加自定义会员栏目失败", false);
                return;
            }
            PrintOk("添加会员栏目成功", "UserFieldList.aspx", false);
        }
        #endregion
    }
}
