/*
 * Admin form that creates or edits one mail account belonging to a web group. Page_Init picks the
 * permission check, Page_Load fills the form on the first request, and lnbBtn_Click validates the
 * posted fields, then inserts a record or updates the one named by the "id" query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Entity;

namespace Web.Admin.Sys
{
    public partial class EmailAdd : ManageBasePage
    {
        /// <summary>
        /// True when Get_WebGroupId() returns less than 1; the creator check then replaces the add
        /// and modify checks.
        /// </summary>
        protected bool isset = false;
        /// <summary>
        /// Set only on the first, non-postback load; it is not restored on postback.
        /// </summary>
        protected int webgroupid = 0;
        protected void Page_Init(object sender, EventArgs e)
        {
            isset = Get_WebGroupId() < 1;
            if (isset)
            {
                CheckCreatorPower();
            }
            else if (Common.CMSRequest.GetQueryInt("id") >= 1)
            {
                // An id of 1 or more means an edit, so the modify permission applies; otherwise
                // the add permission does.
                CheckPower("modifyEmail");
            }
            else
            {
                CheckPower("addEmail");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                webgroupid = Common.CMSRequest.GetQueryInt("webgroupid");
                int id = Common.CMSRequest.GetInt("id");
                // Only groups whose IsClosed equals the provider's false literal are counted and
                // listed, ordered by ID ascending.
                int count = Data.WebGroup.WebGroup_SearchCount("IsClosed=" + Data.DbHelper.Provider.SqlFalse());
                ddlWebGroup_ID.DataSource = Data.WebGroup.WebGroup_Search_IList(count, count, 1, "IsClosed=" + Data.DbHelper.Provider.SqlFalse(), "ID", "asc");
                ddlWebGroup_ID.DataTextField = "WebName";
                ddlWebGroup_ID.DataValueField = "ID";
                ddlWebGroup_ID.DataBind();
                if (id == 0)
                {
                    // Preselect the query's group only if the list contains it, since assigning
                    // SelectedValue a value not in the list throws.
                    if (ddlWebGroup_ID.Items.FindByValue(webgroupid.ToString()) != null)
                    {
                        ddlWebGroup_ID.SelectedValue = webgroupid.ToString();
                    }
                }
                else
                {
                    EmailInfo model = Data.Email.Email_GetModel(id);
                    if (model == null)
                    {
                        PrintError("邮件账号不存在", "Emaillist.aspx", true);
                    }
                    txbEmailname.Text = model.Emailname;
                    // The stored password is not sent back to the browser; leaving the field blank
                    // on save keeps it.
                    txbPassword.Attributes.Add("placeholder", "不修改请留空");
                    txbPort.Text = model.Port.ToString();
                    txbSmtp.Text = model.Smtp;
                    txbUserName.Text = model.UserName;
                    ddlWebGroup_ID.SelectedValue = model.WebGroup_Id.ToString();
                    // The group is fixed on edit; lnbBtn_Click reads the dropdown only when
                    // adding.
                    ddlWebGroup_ID.Enabled = false;
                    BtnName = "修改";
                }
                litActionName.Text = BtnName + "邮件账号";
                lnbBtn.Text = "<span>" + BtnName + "</span>";
            }
        }
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = Common.CMSRequest.GetQueryInt("id");
            if (txbEmailname.Text.Trim() == "")
            {
                PrintErrorGoBack("邮箱地址不能为空", false);
            }
            // A password is required only when adding (id 0).
            if (txbPassword.Text.Trim() == "" && id == 0)
            {
                PrintErrorGoBack("密码不能为空", false);
            }
            if (txbPort.Text.Trim() == "")
            {
                PrintErrorGoBack("端口不能为空", false);
            }
            // Text that ObjectToInt turns into 0 or less is rejected.
            if (Common.Utils.ObjectToInt(txbPort.Text) <= 0)
            {
                PrintErrorGoBack("端口必须是正整数", false);
            }
            EmailInfo model = new EmailInfo();
            // Edits start from the stored record so fields the form does not set, such as
            // WebGroup_Id, keep their values.
            if (id != 0)
            {
                model = Data.Email.Email_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("邮件账号不存在", false);
                }
            }
            // Addtime is reset on every save, edits included.
            model.Addtime = DateTime.Now;
            model.Emailname = txbEmailname.Text;
            model.Smtp = txbSmtp.Text;
            // Empty text keeps the stored password on edit.
            model.Password = txbPassword.Text == "" ? model.Password : txbPassword.Text;
            model.Port = Common.Utils.ObjectToInt(txbPort.Text);
            model.UserName = txbUserName.Text;
            if (id != 0)
            {
                if (Data.Email.Email_Update(model) > 0)
                {
                    PrintOk("邮件账号保存成功", "Emaillist.aspx?id=" + model.WebGroup_Id, false);
                }
                else
                {
                    PrintErrorGoBack("邮件账号保存失败", false);
                }
            }
            else
            {
                model.WebGroup_Id = Common.Utils.ObjectToInt(ddlWebGroup_ID.SelectedValue);
                if (Data.Email.Email_Add(model) > 0)
                {
                    PrintOk("邮件账号保存成功", "Emaillist.aspx?id=" + model.WebGroup_Id, false);
                }
                else
                {
                    PrintErrorGoBack("邮件账号保存失败", false);
                }
            }
        }
    }
}
