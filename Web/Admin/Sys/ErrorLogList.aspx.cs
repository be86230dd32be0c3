/*
 * Shows error log entries in an admin page, sorted and split into pages. On the first request
 * only, it sorts by ID descending when no sort is given. It then counts the entries for an empty
 * keyword, loads the current page through the pager, binds that page to the repeater and writes
 * the pager links into the literal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common;
using Entity;
using Data;
namespace Web.Admin.Sys
{
    public class ErrorLogList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Init, ahead of Page_Load, so this check comes before any data is loaded.
            base.CheckCreatorPower();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //要搜索内容
            string KeywordsReturn;
            //结果数组
            IList<ErrorLogInfo> em;

            if (!IsPostBack)
            {
                // Only when no sort field is set does the page fall back to the highest ID first.
                if (Utils.StrIsNullOrEmpty(base.GetOrderBy))
                {
                    base.GetOrderBy = "ID"; //默认排序
                    GetOrderSort = "DESC"; //默认排序
                }

                KeywordsReturn = "";
                // The count is fetched first because the page query takes it as its first
                // argument.
                pager.Itemcount = ErrorLog.ErrorLog_SearchCount(KeywordsReturn);
                em = ErrorLog.ErrorLog_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, KeywordsReturn, GetOrderBy, GetOrderSort);

                replist.DataSource = em;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }
    }
}
