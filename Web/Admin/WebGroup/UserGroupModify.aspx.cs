/*
 * Updates a member group whenever the query string carries id. No action value is checked.
 * Update_UserGroup builds a new record from request fields with that id, forces IsUsed to false,
 * saves it, and redirects to the group list anchored at the edited group.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
namespace Web.Admin.WebGroup
{
    /// <summary>
    /// UserGroupModify 的摘要说明
    /// </summary>
    public partial class UserGroupModify : ManageBasePage
    {
        #region 初始加载函数
        public void Page_Load(object sender, System.EventArgs e)
        {
            //修改会员 与批量修改会员
            if (Request.QueryString["id"] != null)
            {
                // Any request with id runs the update; a non-numeric id throws FormatException
                // before any save.
                int ID = Convert.ToInt32(Request.QueryString["id"]);
                Update_UserGroup(ID);
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 修改会员
        /// </summary>
        public void Update_UserGroup(int ID)
        {
            // A fresh object is filled rather than the stored row, so Addtime is left at its
            // default here.
            UserGroupInfo userGroupInfo = new UserGroupInfo();
            userGroupInfo.ID = ID;
            userGroupInfo.GroupName = Request["GroupName"];
            userGroupInfo.Index = Request["Index"];
            userGroupInfo.Integral = Convert.ToInt32(Request["Integral"]);
            // Each save sets IsUsed back to false, matching the value new groups get in
            // UserGroupAdd.
            userGroupInfo.IsUsed = false;
            userGroupInfo.Language_Id = Convert.ToInt32(Request.Form["AreaCategory"]);
            userGroupInfo.WebGroup_Id = Convert.ToInt32(Request.Form["WebCategory"]);

            Data.UserGroup.UserGroup_Update(userGroupInfo);
            Response.Write("<script language='javascript'>alert('会员分组更改成功!');window.location='UserGroup_list.aspx#" + userGroupInfo.ID + "';</script>");
        }
        #endregion

        #region END CODE
        #endregion
    }
}
