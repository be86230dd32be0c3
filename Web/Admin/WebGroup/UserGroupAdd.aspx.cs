/*
 * Adds a member group from an admin request: Page_Load runs Insert_UserGroup only when the query
 * string has action=insert, which fills a UserGroupInfo from request values, saves it through
 * Data.UserGroup.UserGroup_Add and replies with an alert script that redirects to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using Data;
namespace Web.Admin.WebGroup
{
    /// <summary>
    /// UserGroupAdd 的摘要说明
    /// </summary>
    public partial class UserGroupAdd : ManageBasePage
    {
        #region 初始加载函数
        public void Page_Load(object sender, System.EventArgs e)
        {
            //增加会员
            if (Request.QueryString["action"] != null)
            {
                string action = Request.QueryString["action"];
                switch (action)
                {
                    case "insert":
                        Insert_UserGroup();
                        break;
                    // Any other action value writes an error and returns; with no action at all
                    // the page renders normally.
                    default:
                        Response.Write("参数错误！");
                        return;
                }
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 增加会员
        /// </summary>
        public void Insert_UserGroup()
        {
            Entity.UserGroupInfo userGroupInfo = new UserGroupInfo();

            userGroupInfo.Addtime = DateTime.Now;
            userGroupInfo.GroupName = Request["GroupName"];
            userGroupInfo.Index = Request["Index"];
            // Convert.ToInt32 gives 0 for a missing field but throws FormatException on
            // non-numeric text, so nothing is saved then.
            userGroupInfo.Integral = Convert.ToInt32(Request["Integral"]);

            userGroupInfo.IsUsed = false;
            // These two ids are read only from posted form fields.
            userGroupInfo.Language_Id = Convert.ToInt32(Request.Form["AreaCategory"]);
            userGroupInfo.WebGroup_Id = Convert.ToInt32(Request.Form["WebCategory"]);

            userGroupInfo.ID = Data.UserGroup.UserGroup_Add(userGroupInfo);

            // The returned ID becomes the URL fragment, e.g. ID 12 opens UserGroup_list.aspx#12.
            Response.Write("<script language='javascript'>alert('会员分组增加成功!');window.location='UserGroup_list.aspx#" + userGroupInfo.ID + "';</script>");
        }
        #endregion

        #region END CODE
        #endregion
    }
}
