using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using Data;
namespace Web.Admin.Sys
{
    public partial class Password : ManageBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            AdminUserInfo model = AdminUser.AdminUser_GetModel(ManageBasePage.AdminID);
            if (model != null)
            {
                if (txbOldPassword.Text.Trim() == "")
                {
                    this.PrintErrorGoBack("原密码不能为空！",false);
                }
                else
                {
                    if (model.Password != Utils.MD5(txbOldPassword.Text.Trim()))
                    {
                        this.PrintErrorGoBack("原密码错误，请重新输入！", false);

                    }
                    else
                    {
                        if (txbPassword.Text.Trim() == "")
                        {
                            this.PrintErrorGoBack("新密码不能为空！", false);
                        }
                        else
                        {
                            if (txbPasswordSure.Text != txbPassword.Text)
                            {
                                this.PrintErrorGoBack("两次密码不一致！", false);
                            }
                            else
                            {
                                model.Password = Utils.MD5(txbPassword.Text);

                                if (AdminUser.AdminUser_Update(model) > 0)
                                {
                                    this.PrintOk("密码更改成功！", "Password.aspx", false);
                                }

                                else
                                {
                                    this.PrintErrorGoBack("密码更改失败！", false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
