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
        protected bool isset = false;
        protected int webgroupid = 0;
        protected void Page_Init(object sender, EventArgs e)
        {
            isset = Get_WebGroupId() < 1;
            if (isset)
            {
                CheckCreatorPower();
            }
            else if (Common.CMSRequest.GetQueryInt("") >= 1)
            {
                CheckPower("");
            }
            else
            {
                CheckPower("");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                webgroupid = Common.CMSRequest.GetQueryInt("");
                int id = Common.CMSRequest.GetInt("");
                int count = Data.WebGroup.WebGroup_SearchCount("" + Data.DbHelper.Provider.SqlFalse());
                ddlWebGroup_ID.DataSource = Data.WebGroup.WebGroup_Search_IList(count, count, 1, "" + Data.DbHelper.Provider.SqlFalse(), "", "");
                ddlWebGroup_ID.DataTextField = "";
                ddlWebGroup_ID.DataValueField = "";
                ddlWebGroup_ID.DataBind();
                if (id == 0)
                {
                    ddlWebGroup_ID.SelectedValue = webgroupid.ToString();
                }
                else
                {
                    EmailInfo model = Data.Email.Email_GetModel(id);
                    if (model == null)
                    {
                        PrintError("", Request.UrlReferrer.ToString(), true);
                    }
                    txbEmailname.Text = model.Emailname;
                    txbPassword.Attributes.Add("", model.Password);
                    txbPort.Text = model.Port.ToString();
                    txbSmtp.Text = model.Smtp;
                    txbUserName.Text = model.UserName;
                    ddlWebGroup_ID.SelectedValue = model.WebGroup_Id.ToString();
                    ddlWebGroup_ID.Enabled = false;
                    BtnName = "";
                }
                litActionName.Text = BtnName + "";
                lnbBtn.Text = "" + BtnName + "";
            }
        }
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = Common.CMSRequest.GetQueryInt("");
            if (txbEmailname.Text.Trim() == "")
            {
                PrintErrorGoBack("", false);
            }
            if (txbPassword.Text.Trim() == "")
            {
                PrintErrorGoBack("", false);
            }
            if (txbPort.Text.Trim() == "")
            {
                PrintErrorGoBack("", false);
            }
            if (Common.Utils.ObjectToInt(txbPort.Text) <= 0)
            {
                PrintErrorGoBack("", false);
            }
            EmailInfo model = new EmailInfo();
            if (id != 0)
            {
                model = Data.Email.Email_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("", false);
                }
            }
            model.Addtime = DateTime.Now;
            model.Emailname = txbEmailname.Text;
            model.Smtp = txbSmtp.Text;
            model.Password = txbPassword.Text;
            model.Port = Common.Utils.ObjectToInt(txbPort.Text);
            model.UserName = txbUserName.Text;
            if (id != 0)
            {
                if (Data.Email.Email_Update(model) > 0)
                {
                    PrintOk("" + model.WebGroup_Id + "", "" + model.WebGroup_Id, false);
                }
                else
                {
                    PrintErrorGoBack("", false);
                }
            }
            else
            {
                model.WebGroup_Id = Common.Utils.ObjectToInt(ddlWebGroup_ID.SelectedValue);
                if (Data.Email.Email_Add(model) > 0)
                {
                    PrintOk("" + model.WebGroup_Id + "", "" + model.WebGroup_Id, false);
                }
                else
                {
                    PrintErrorGoBack("", false);
                }
            }
        }
    }
}
