using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Config;
using Entity;
using Data;
using Common;

namespace Web.Admin.Sys
{
    public class AdminUserAdd : ManageBasePage
    {
        protected bool isset;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected DropDownList ddlGroupid;
        protected TextBox txbUserName;
        protected TextBox txbPassword;
        protected TextBox txbPasswordSure;
        protected DropDownList ddlSex;
        protected TextBox txbInfo;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            //首次添加管理者
            isset = (Get_WebGroupId() < 1);

            if (isset)
            {
                CheckCreatorPower();
            }
            else
            {
                if (CMSRequest.GetQueryInt("xuanjie") >= 1)
                {
                    CheckPower("admin_add");
                }
                else
                {
                    CheckPower("user_userAdd");
                }
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int uid = CMSRequest.GetQueryInt("uid");
                int xuanjie = CMSRequest.GetQueryInt("xuanjie");
                string sqlWhere = "";

                if (xuanjie > 0 && (xuanjie == Get_WebGroupId() || CheckCreatorPowerBool()))
                {
                    sqlWhere = sqlWhere + " Where ([WebGroup_Id]='" + xuanjie + "' or [WebGroup_Id] like '" + xuanjie + ",%' or [WebGroup_Id] like '%," + xuanjie + "' or [WebGroup_Id] like '%," + xuanjie + ",%')";
                    litTopReturn.Text = "<ul class='content_title_with_href_ul'><li class='con_t_current'><a href='AdminUserAdd.aspx?xuanjie=" + xuanjie + "'>添加管理员</a></li><li><a href='AdminUserList.aspx'>返回</a></li></ul>";
                }
                else if (CheckCreatorPowerBool())
                {
                    litTopReturn.Text = "<ul class='content_title_with_href_ul'><li class='con_t_current'><a href='AdminUserAdd.aspx'>添加管理员</a></li><li><a href='AdminUserList.aspx'>返回</a></li></ul>";
                }
                else
                {
                    AdminGroupInfo group = Data.AdminGroup.AdminGroup_GetModel(Data.AdminUser.AdminUser_GetModel(AdminID).GroupId);
                    if (group == null)
                    {
                        PrintError("这个用户所属的前台分组不存在,或者已被删除", Request.UrlReferrer.ToString(), true);
                    }
                    sqlWhere = sqlWhere + " Where Id=" + group.Id;
                    litTopReturn.Text = "<ul class='content_title_with_href_ul'><li class='con_t_current'><a href='AdminUserAdd.aspx?xuanjie=" + Get_WebGroupId() + "'>添加管理员</a></li><li><a href='AdminUserList.aspx'>返回</a></li></ul>";
                }

                //给组件绑定数据源
                int count = Data.AdminGroup.AdminGroup_SearchCount(sqlWhere);
                ddlGroupid.DataSource = Data.AdminGroup.AdminGroup_Search_IList(count, count, 1, sqlWhere, "Id", "asc");
                ddlGroupid.DataTextField = "Groupname";
                ddlGroupid.DataValueField = "Id";
                ddlGroupid.DataBind();

                if (uid != 0)
                {
                    AdminUserInfo UserInfo = Data.AdminUser.AdminUser_GetModel(uid);
                    if (UserInfo == null)
                    {
                        PrintError("这个用户不存在,或者已被删除", Request.UrlReferrer.ToString(), true);
                    }
                    txbUserName.Text = UserInfo.Username;
                    txbInfo.Text = UserInfo.Info;
                    ddlGroupid.SelectedValue = UserInfo.GroupId.ToString();
                    ddlSex.SelectedValue = UserInfo.Sex;
                    txbUserName.ReadOnly = true;
                    BtnName = "更改";
                }
                else
                {
                    txbPassword.Attributes.Add("onKeypress", "javascript:if(event.keyCode==13){event.keyCode=9;}");
                }

                txbPasswordSure.Attributes.Add("recheck", "#" + txbPassword.ClientID);
                litActionName.Text = BtnName + "管理员";
                lnbBtn.Text = " " + BtnName + " ";

                if (BtnName == "更改")
                {
                    txbPassword.Attributes.Add("onKeypress", "javascript:if(event.keyCode==13){event.keyCode=9;}");
                    txbPasswordSure.Attributes.Add("recheck", "#" + txbPassword.ClientID);
                }
                else
                {
                    txbPassword.Attributes.Add("onKeypress", "javascript:if(event.keyCode==13){event.keyCode=9;}");
                    txbPasswordSure.Attributes.Add("recheck", "#" + txbPassword.ClientID);
                }
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int EditId = CMSRequest.GetQueryInt("uid"); //要编辑的ID

            if (txbUserName.Text.Trim() == "")
            {
                PrintErrorGoBack("用户名不可以为空", false);
            }

            //密码验证方式：
            if (EditId == 0 && txbPassword.Text.Trim() == "")
            {
                PrintErrorGoBack("密码不可以为空", false);
            }

            if (txbPasswordSure.Text != txbPassword.Text)
            {
                PrintErrorGoBack("确认密码与密码不符", false);
            }

            AdminGroupInfo group = Data.AdminGroup.AdminGroup_GetModel(Utils.StrToInt(ddlGroupid.SelectedValue));
            if (group == null)
            {
                PrintErrorGoBack("所选的管理员分组不存在,或者已被删除", false);
            }

            if (!CheckCreatorPowerBool() && ("," + group.WebGroup_Id + ",").IndexOf("," + Get_WebGroupId() + ",") < 0)
            {
                PrintErrorGoBack("没有权限把用户添加到这个分组", false);
            }

            AdminUserInfo UserInfo = new AdminUserInfo();
            if (EditId != 0)
            {
                //检验该用户是否存在
                UserInfo = Data.AdminUser.AdminUser_GetModel(EditId);
                if (UserInfo == null)
                {
                    PrintErrorGoBack("不存在此管理员用户", false);
                }
            }
            else if (Data.AdminUser.AdminUser_Check_HaveUserName(txbUserName.Text) > 0)
            {
                PrintErrorGoBack("此用户名已经存在", false);
            }

            UserInfo.Username = txbUserName.Text;
            if (EditId == 0) UserInfo.Addtime = DateTime.Now;
            UserInfo.Sex = ddlSex.SelectedValue;
            UserInfo.Info = txbInfo.Text;
            UserInfo.GroupId = Utils.StrToInt(ddlGroupid.SelectedValue);

            string returnUrl = "AdminUserList.aspx" + (Utils.StrIsNullOrEmpty(CMSRequest.GetString("xuanjie")) ? "" : "?xuanjie=" + CMSRequest.GetString("xuanjie"));

            //若执行ADD //若用户存在则更新 
            if (EditId == 0)
            {
                UserInfo.Lastloginip = "";
                UserInfo.Logincounts = 0;
                UserInfo.Lastlogintime = Utils.StrToDateTime("");
                //用MD5加密算法把密码加密
                UserInfo.Password = Utils.MD5(txbPassword.Text);

                if (Data.AdminUser.AdminUser_Add(UserInfo) > 0)
                {
                    PrintOk("添加用户成功！<a href='" + returnUrl + "'>返回</a>", returnUrl, false);
                }
                else
                {
                    PrintErrorGoBack("添加用户失败，意外错误", false);
                }
            }
            else
            {
                //执行编辑
                if (txbPassword.Text != "")
                {
                    UserInfo.Password = Utils.MD5(txbPassword.Text);
                }

                if (Data.AdminUser.AdminUser_Update(UserInfo) > 0)
                {
                    PrintOk("更新用户信息成功！<a href='" + returnUrl + "'>返回</a>", returnUrl, false);
                }
                else
                {
                    PrintErrorGoBack("更新用户失败，意外错误", false);
                }
            }
        }
    }
}
