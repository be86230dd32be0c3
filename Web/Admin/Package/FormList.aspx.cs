/*
 * Shows the admin a paged, sorted list of custom forms for the current web group and language.
 * Page_Init checks the permission before any data is read. On the first request only, Page_Load
 * counts the matching forms, fetches one page, binds it and renders the pager links.
 */
using System;
using Common;
using Entity;
using System.Collections.Generic;

namespace Web.Admin.Package
{
    public partial class FormList : ManageBasePage
    {
        protected System.Web.UI.WebControls.Literal litPage;
        protected System.Web.UI.WebControls.Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            this.CheckPower("DiyForm_List");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            IList<FormInfo> ilist = null;
            string strWhere = "";
            if (!this.IsPostBack)
            {
                // With no sort requested, the newest forms (highest Id) come first.
                if (Utils.StrIsNullOrEmpty(this.GetOrderBy))
                {
                    this.GetOrderBy = "Id";
                    this.GetOrderSort = "desc";
                }
                strWhere = string.Concat(new object[] {
                    " AND WebGroup_Id=", ManageBasePage.Get_WebGroupId(),
                    " AND Language_Id=", ManageBasePage.Get_LanguageId()
                });
                // The count must be set first, because the page query receives it as the total
                // item count.
                this.pager.Itemcount = Data.FormDiy.Form_SearchCount(strWhere);
                ilist = Data.FormDiy.Form_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
                this.replist.DataSource = ilist;
                this.replist.DataBind();
                this.litPage.Text = this.pager.AdminPageList;
            }
        }
    }
}
