/*
 * Shows an admin list of express templates limited to the current web group and language. A
 * permission check runs at Init; the first load then picks a default sort, counts matching rows
 * for the pager, fetches the current page of rows, binds them to the repeater and writes the pager
 * links.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    public class ExpressTemplateList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("expresstemplate");
        }

        //加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                // With no sort column given, the list defaults to descending ID.
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "ID";
                    GetOrderSort = "desc";
                }
                string where = "WebGroup_Id=" + Get_WebGroupId() + " And Language_Id=" + Get_LanguageId();
                // The count is set first and passed to the search, and both calls use the same
                // filter so the page rows and pager totals agree.
                pager.Itemcount = ExpressTemplate.ExpressTemplate_SearchCount(where);

                IList<ExpressTemplateInfo> list =
                    ExpressTemplate.ExpressTemplate_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);

                replist.DataSource = list;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }
    }
}
