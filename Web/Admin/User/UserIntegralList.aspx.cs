/*
 * Lists the current web group's integral records for admins, optionally narrowed by a username
 * passed in the request, and formats each row. Page_Init runs the permission check, then Page_Load
 * builds a where clause, counts matching rows for the pager and binds one page to the repeater.
 * For each bound row, replist_ItemDataBound fills four literals. It does this from fields on the
 * record and from separate user and order lookups made for that row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;
namespace Web.Admin.User
{
    public class UserIntegralList : ManageBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Literal litPage;
        protected Repeater replist;

        #region Load
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("UserIntegralList.aspx");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string where;

            if (!IsPostBack)
            {
                if (Utils.StrIsNullOrEmpty(GetOrderBy)) { GetOrderBy = "ID"; GetOrderSort = "DESC"; }//字段排序方式

                //搜索条件
                where = " WebGroup_Id=" + Get_WebGroupId();//默认搜索内容
                // The username lookup is scoped to the current web group.
                UserInfo user = Data.User.User_GetModel(CMSRequest.GetString("username"), Get_WebGroupId());
                // When a username is given but no user is found, the clause becomes "and
                // User_ID=0". It then matches rows with User_ID 0, which the row handler shows as
                // guest rows.
                if (CMSRequest.GetString("username") != "") where += " and User_ID=" + (user == null ? 0 : user.ID);

                //绑定数据
                pager.Itemcount = UserIntegral.UserIntegral_SearchCount(where);//总条数
                replist.DataSource = UserIntegral.UserIntegral_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }
        #endregion

        #region 商城
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            UserIntegralInfo item;
            UserInfo userInfo;
            Literal tempLiteral;
            OrderInfo orderInfo;

            // Only data rows carry a DataItem, so header, footer and separator rows are skipped.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem) return;

            item = (UserIntegralInfo)e.Item.DataItem;
            //会员
            tempLiteral = (Literal)e.Item.FindControl("Literal1");
            // A User_ID of 0 or below is shown as a guest with no lookup. A positive ID whose user
            // no longer exists gets the not-found text.
            if (item.User_ID > 0)
            {
                userInfo = Data.User.User_GetModel(item.User_ID);
                if (userInfo != null)
                {
                    tempLiteral.Text = HttpUtility.HtmlEncode(userInfo.UserName);
                }
                else
                {
                    tempLiteral.Text = "会员不存在";
                }
            }
            else
            {
                tempLiteral.Text = "游客";
            }

            tempLiteral = (Literal)e.Item.FindControl("Literal2");
            // The order number is looked up only for order-sourced rows with a positive From_ID.
            // Any other row shows its From_Type text.
            if (item.From_Type == "订单" && item.From_ID > 0)
            {
                orderInfo = Data.Order.Order_GetModel(item.From_ID);
                if (orderInfo != null)
                {
                    tempLiteral.Text = "订单号：" + orderInfo.NO;
                }
                else
                {
                    tempLiteral.Text = "订单不存在";
                }
            }
            else
            {
                tempLiteral.Text = item.From_Type;
            }

            tempLiteral = (Literal)e.Item.FindControl("Literal3");
            // The consumption marker is cleared for other rows, so every data row sets Literal3.
            if (item.IsConsume == true) tempLiteral.Text = "<font color=red>消费</font>";
            else tempLiteral.Text = "";

            tempLiteral = (Literal)e.Item.FindControl("Literal4");
            // IncomePayout 1 shows income and 2 shows payout. Any other value leaves Literal4's
            // text as the template set it.
            if (item.IncomePayout == 1)
            {
                tempLiteral.Text = "<font color=#008800>收入</font>";
            }
            else if (item.IncomePayout == 2)
            {
                tempLiteral.Text = "<font color=#880000>支出</font>";
            }
        }
        #endregion 
    }
}
