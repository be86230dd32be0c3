/*
 * Admin page that both creates and edits a user group. With no GroupID in the request it shows an
 * empty form with the enabled box ticked; otherwise it loads the stored group into the text boxes.
 * On postback, the link button's handler validates the fields and runs two duplicate checks scoped
 * to the current web group and language. It then inserts a new record or updates the loaded one,
 * and redirects to UserGroupList.aspx on success. The GroupID value picks add versus edit in both
 * the load path and the click path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
namespace Web.Admin.User
{
    public class UserGroupAdd : ManageBasePage
    {
        /// <summary>
        /// Controls declared in the page markup; the load and click handlers read and write them
        /// directly.
        /// </summary>
        protected System.Web.UI.WebControls.Literal litActionName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txbGroupName;
        protected System.Web.UI.WebControls.TextBox txbIndex;
        protected System.Web.UI.WebControls.TextBox txbIntegral;
        protected System.Web.UI.WebControls.CheckBox chbIsUsed;
        protected System.Web.UI.WebControls.LinkButton lnbBtn;

        /// <summary>
        /// Both branches check the same "usergroup" right, so adding and editing need the same
        /// permission.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (CMSRequest.GetQueryInt("GroupID") >= 1)
            {
                this.CheckPower("usergroup");
            }
            else
            {
                this.CheckPower("usergroup");
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request, so on postback the values the user
            // typed reach the click handler untouched.
            if (!IsPostBack)
            {
                int GroupID = CMSRequest.GetInt("GroupID");
                if (GroupID == 0)
                {
                    //添加页面
                    chbIsUsed.Checked = true;
                    // BtnName also builds the heading below, as the action word followed by the
                    // user group suffix.
                    lnbBtn.Text = BtnName = "添加";
                }
                else
                {
                    //编辑操作
                    Entity.UserGroupInfo modle = Data.UserGroup.UserGroup_GetModel(GroupID);
                    if (modle == null)
                    {
                        // A missing group sends the user back to the referring page instead of
                        // showing an empty edit form.
                        PrintError("未找到对应的用户组！", Request.UrlReferrer.ToString(), true);
                        return;
                    }
                    BtnName = "修改";
                    //赋值
                    chbIsUsed.Checked = modle.IsUsed;
                    txbGroupName.Text = modle.GroupName;
                    txbIndex.Text = modle.Index;
                    txbIntegral.Text = modle.Integral.ToString();

                    lnbBtn.Text = BtnName;
                }
                litActionName.Text = BtnName + "用户组";
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbGroupName.Text.Trim() == "")
            {
                PrintErrorGoBack("用户组名称不能为空！", false);
                return;
            }
            if (txbIndex.Text.Trim() == "")
            {
                PrintErrorGoBack("用户组排序编号不能为空！", false);
                return;
            }
            // Zero is the lowest upgrade cost accepted; only negative results are rejected.
            int Integral = Utils.StrToInt(txbIntegral.Text);
            if (Integral < 0)
            {
                PrintErrorGoBack("升级该用户组所需积分数不能为负数！", false);
                return;
            }

            // Zero means add. When editing, the "ID<>" clauses below exclude the group itself, so
            // saving unchanged values does not count as a duplicate.
            int GroupID = CMSRequest.GetQueryInt("GroupID");

            // The sort index must be unique within this web group and language; single quotes are
            // doubled because the value sits inside a quoted literal.
            string indexWhere = "WebGroup_Id=" + ManageBasePage.Get_WebGroupId() + " and Language_Id=" + ManageBasePage.Get_LanguageId() + " and [Index]='" + txbIndex.Text.Trim().Replace("'", "''") + "' and ID<>" + GroupID;
            if (Data.UserGroup.UserGroup_SearchCount(indexWhere) > 0)
            {
                PrintErrorGoBack("用户组排序编号已存在！", false);
                return;
            }
            // The cost must be unique only among enabled groups. If this group is unticked, it may
            // share a cost such as 100 with an enabled group.
            if (chbIsUsed.Checked)
            {
                string integralWhere = "WebGroup_Id=" + ManageBasePage.Get_WebGroupId() + " and Language_Id=" + ManageBasePage.Get_LanguageId() + " and Integral=" + Integral + " and IsUsed=" + Data.DbHelper.Provider.SqlTrue() + " and ID<>" + GroupID;
                if (Data.UserGroup.UserGroup_SearchCount(integralWhere) > 0)
                {
                    PrintErrorGoBack("已存在升级所需积分数相同的启用用户组！", false);
                    return;
                }
            }

            if (GroupID == 0)
            {
                //添加操作
                Entity.UserGroupInfo modle = new Entity.UserGroupInfo();
                // Addtime and the web group and language scope are set only on creation; the edit
                // branch keeps the stored values.
                modle.Addtime = System.DateTime.Now;
                modle.GroupName = txbGroupName.Text.Trim();
                modle.Index = txbIndex.Text.Trim();
                modle.Integral = Integral;
                modle.IsUsed = chbIsUsed.Checked;
                modle.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                modle.Language_Id = ManageBasePage.Get_LanguageId();

                // The add call returns the new ID; zero or less is treated as failure.
                modle.ID = Data.UserGroup.UserGroup_Add(modle);

                if (modle.ID > 0)
                {
                    PrintOk("添加数据成功！", "UserGroupList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("添加数据失败！", false);
                }
            }
            else
            {
                //编辑操作
                Entity.UserGroupInfo modle = Data.UserGroup.UserGroup_GetModel(GroupID);
                if (modle == null)
                {
                    PrintErrorGoBack("未找到对应的用户组ID", false);
                    return;
                }

                modle.GroupName = txbGroupName.Text.Trim();
                modle.Index = txbIndex.Text.Trim();
                modle.Integral = Integral;
                modle.IsUsed = chbIsUsed.Checked;
                // Update returns a count; zero is reported as either a failure or no change.
                if (Data.UserGroup.UserGroup_Update(modle) > 0)
                {
                    PrintOk("修改数据成功！", "UserGroupList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("修改数据失败或是没做任何修改！", false);
                }
            }
        }
    }
}
