/*
 * Adds or edits an email subscription record in the admin area, choosing the mode from the "pid"
 * query value. Page_Init first demands the add or edit permission. On first load, Page_Load fills
 * the sex choices and, when editing, fills the form from the stored record. The button click loads
 * or creates the record again, copies the form into it and saves it through the add or update data
 * call.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;

namespace Web.Admin.Package
{
    public class EmailSubscribeAdd : ManageBasePage
    {
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbEmail;
        protected TextBox txbNickName;
        protected RadioButtonList radSex;
        protected TextBox txbTel;
        protected TextBox txbAddress;
        protected CheckBox chbIsClose;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A missing or non-positive pid counts as adding. Any positive pid needs the edit
            // permission.
            if (CMSRequest.GetQueryInt("pid")<=0)
            {
                CheckPower("Package.EmailSubscribe.Add");
            }
            else
            {
                CheckPower("Package.EmailSubscribe.Edit");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
			if(!IsPostBack){
            int Pid=CMSRequest.GetInt("pid");
			// The choices are added only on first load. On postback, view state brings them back.
			radSex.Items.Add(new ListItem("男","男"));
			radSex.Items.Add(new ListItem("女","女"));

            // Any non-zero pid is edit mode. For example, pid=5 loads record 5, while pid=0 leaves
            // the form empty.
            if (Pid != 0)
            {
                BtnName = "修改";
                //原先数据
                Entity.EmailSubscribeInfo model = Data.EmailSubscribe.EmailSubscribe_GetModel(Pid);
                if (model != null)
                {
					txbEmail.Text=model.Email;
					txbNickName.Text=model.NickName;
					// Setting SelectedValue to a value other than the two items above makes
					// ASP.NET throw.
					radSex.SelectedValue=model.Sex;
					txbTel.Text=model.Tel;
					txbAddress.Text=model.Address;
					chbIsClose.Checked=model.IsClose;
                }
                else
                {
                    PrintError("找不到要修改的记录！", Request.UrlReferrer.ToString(), true);
                }
            }

                // The null check lets the page render even if the markup has no control with this
                // id.
                Literal ActionNameMap = (Literal)this.FindControl("litActionName");
                if (ActionNameMap != null)
                {
                    ActionNameMap.Text = BtnName + "邮箱订阅";
                }
                // The button markup holds an {ActionName} placeholder, which is swapped for the
                // mode word once. View state keeps the result.
                lnbBtn.Text = lnbBtn.Text.Replace("{ActionName}", BtnName);
			}
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {

            int Pid = CMSRequest.GetQueryInt("pid");
            Entity.EmailSubscribeInfo model; //原先数据
            // Editing reloads the stored record, so fields this form doesn't show keep their saved
            // values.
            if (Pid == 0)
            {
                model = new Entity.EmailSubscribeInfo();
            }
            else
            {
                model = Data.EmailSubscribe.EmailSubscribe_GetModel(Pid);
            }
            if (model != null)
            {
				if(txbEmail.Text.Trim() ==""){
                PrintErrorGoBack("邮箱不能为空！", false); 
                return; 
				}
                if (!Utils.IsEmail(txbEmail.Text.Trim()))
                {
                    PrintErrorGoBack("邮箱格式不正确！", false);
                }
                model.Email=txbEmail.Text;
                model.NickName=txbNickName.Text;
                model.Sex=radSex.SelectedValue;
                model.Tel=txbTel.Text;
                model.Address=txbAddress.Text;
                model.IsClose=chbIsClose.Checked;
                // The subscription type, site group, language and add time are set only on insert.
                // An update keeps the stored values.
                if (Pid == 0)
                {
                    model.EmailType="Subscribe";
                    model.WebGroup_Id = Get_WebGroupId();
                    model.Language_Id = Get_LanguageId();
                }
                if (Pid == 0) model.Addtime = DateTime.Now;

            }
            else
            {
                PrintErrorGoBack("找不到要修改的记录！", false);
                return;
            }
                if (Pid == 0)
                {
                    int Result = Data.EmailSubscribe.EmailSubscribe_Add(model);
                    // Any positive result from the data call counts as saved.
                    if (Result > 0)
                    {
                        PrintOk("保存成功！", Request.UrlReferrer.ToString(), false); 
                    }
                    else
                    {
                        PrintErrorGoBack("保存失败！", false);
                    }
                }
                else
                {
                    int Result = Data.EmailSubscribe.EmailSubscribe_Update(model);
                    if (Result > 0)
                    {
                        PrintOk("保存成功！", Request.UrlReferrer.ToString(), false); 
                    }
                    else
                    {
                        PrintErrorGoBack("保存失败！", false);
                    }
                }
        }
    }
}
