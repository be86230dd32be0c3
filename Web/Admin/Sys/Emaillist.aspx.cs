/*
 * Lists the email records of one web group, or of all groups, on an admin page. Page_Init and
 * Page_Load both derive isset from Get_WebGroupId: a user with no group id passes
 * CheckCreatorPower and may choose the group through the "id" query value, while a user with a
 * group id passes the email permission check and is held to that group. On first load Page_Load
 * builds a filter from that id, counts the matching records and fetches one page of them through
 * pager, then binds the page to the repeater and fills the heading, the page links and the add
 * link. For each bound row, replist_ItemDataBound calls WebName, which looks up the row's group
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;

namespace Web.Admin.Sys
{
    public class Emaillist : ManageBasePage
    {
        /// <summary>
        /// isset is true only when Get_WebGroupId returns a value below 1.
        /// </summary>
        protected bool isset = false;
        protected int id = 0;
        protected WebGroupInfo model = null;
        protected Literal litActionName;
        protected Literal litAdd;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A group id of 0 gives isset true and the creator check, while a group id of 5 gives
            // false and the email permission check.
            isset = Get_WebGroupId() < 1 ? true : false;
            if (!isset)
            {
                CheckPower(SitePower.User_WebGroup_Email);
            }
            else
            {
                CheckCreatorPower();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            isset = Get_WebGroupId() < 1 ? true : false;
            if (!IsPostBack)
            {
                if (Common.Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "";
                    GetOrderSort = "";
                }

                string whereString = "";
                id = CMSRequest.GetQueryInt("id");
                // A user with a group id has the query value replaced by that id, so that user
                // only sees that group's emails.
                if (!isset)
                {
                    id = Get_WebGroupId();
                }

                // When id is 0 no filter is added, so the count and list cover every group's
                // emails, and the heading shows a placeholder name with ID 0.
                if (id > 0)
                {
                    // For id 7 the fragment becomes " and WebGroup_Id = 7".
                    whereString = whereString + string.Format(" and WebGroup_Id = {0}", id);
                    model = Data.WebGroup.WebGroup_GetModel(id);
                    // An unknown group falls back to an empty WebGroupInfo, so the heading line
                    // below still has a model to read.
                    if (model == null)
                    {
                        model = new WebGroupInfo();
                    }
                }
                else
                {
                    model = new WebGroupInfo();
                    model.WebName = "对该内容无编辑管理权限";
                    model.ID = 0;
                }

                // The count is stored on pager before the list query and is passed to it with the
                // page size and page number.
                pager.Itemcount = Data.Email.Email_SearchCount(whereString);
                IList<EmailInfo> ilist = Data.Email.Email_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, whereString, GetOrderBy, GetOrderSort);
                replist.DataSource = ilist;
                replist.DataBind();
                litPage.Text = pager.AdminPageList;
                litActionName.Text = model.WebName + "-邮件设置";
                // The add link carries the same id, which is 0 when no group was chosen.
                litAdd.Text = string.Format("<a href='EmailAdd.aspx?webgroupid={0}' target='_self' class='fl' style='padding-left:20px;'><img src='../Images/button/plus.gif' alt='' border='0' />添加</a>", id);
            }
        }

        /// <summary>
        /// 获取所属网站
        /// </summary>
        /// <param name="webgroupid">网站ID</param>
        /// <returns></returns>
        protected string WebName(int webgroupid)
        {
            // This runs once per bound row, and a missing group yields the fixed text below
            // instead of a name.
            WebGroupInfo model = Data.WebGroup.WebGroup_GetModel(webgroupid);
            if (model != null)
            {
                return model.WebName;
            }
            else
            {
                return "该内容已被删除";
            }
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only Item and AlternatingItem rows carry an EmailInfo, so header, footer and
            // separator rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                EmailInfo model = (EmailInfo)e.Item.DataItem;
                // The row template must contain a Literal with ID litWeb.
                Literal litWeb = (Literal)e.Item.FindControl("litWeb");
                litWeb.Text = WebName(model.WebGroup_Id);
            }
        }
    }
}
