/*
 * Shows the current web group's user groups as a paged admin list, with groups that are in use
 * placed ahead of those that are not. Page_Init runs the permission check for this page before
 * Page_Load. On the first request only, Page_Load defaults the sort to ID descending and counts
 * matching rows for the pager. It then fetches one page, reorders it, binds the repeater and
 * writes the pager links.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;
namespace Web.Admin.User
{
    public class UserGroupList : ManageBasePage
    {
        /// <summary>
        /// Number of rows on the current page, not the total row count held in pager.Itemcount.
        /// </summary>
        protected int itemcount;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Literal litPage;
        protected Repeater replist;
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("UserGroupList.aspx");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string where;
            IList<UserGroupInfo> alllist;
            List<UserGroupInfo> list;

            // Querying and binding happen only on the first request.
            if (IsPostBack) return;

            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "ID";
                GetOrderSort = "DESC";//字段排序方式
            }

            where = "WebGroup_Id=" + Get_WebGroupId();//默认搜索内容

            pager.Itemcount = UserGroup.UserGroup_SearchCount(where);//总条数
            // The total from the count query is passed in along with page size and page number so
            // that only the current page's rows come back.
            alllist = UserGroup.UserGroup_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
            itemcount = alllist.Count;

            //排序 列表
            list = new List<UserGroupInfo>();
            // The two passes keep the fetched order within each half, e.g. a page fetched as A
            // (not used), B (used), C (used) is shown as B, C, A. Only rows on the current page
            // are reordered, never rows across pages.
            foreach (UserGroupInfo item in alllist)
            {
                if (item.IsUsed == true)
                {
                    list.Add(item);
                }
            }
            foreach (UserGroupInfo item in alllist)
            {
                if (item.IsUsed == false)
                {
                    list.Add(item);
                }
            }
            replist.DataSource = list;
            replist.DataBind();

            litPage.Text = pager.AdminPageList;
        }
    }
}
