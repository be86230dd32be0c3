/*
 * Lists the module records of the current web group and language one page at a time, after a
 * permission check at init, binding them to a repeater and writing the pager's links into a
 * literal.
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
using Data;
using Config;
using Common;
using Entity;
namespace Web.Admin.Content
{
    public class ModuleList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs at init, so the check comes before Page_Load queries any data.
            CheckPower("ModuleCode");
        }
        #region 加载数据
        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is loaded only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                // Without a chosen sort, rows default to Order_ID ascending.
                if (Common.Utils.StrIsNullOrEmpty(this.GetOrderBy))
                {
                    this.GetOrderBy = "Order_ID";
                    this.GetOrderSort = "asc";
                }
                string where = "where WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId();
                // The total count is fetched first because the paged query takes it with the page
                // size and page number.
                pager.Itemcount = Data.Module.Module_SearchCount(where);
                IList<ModuleInfo> models = Data.Module.Module_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);//取得结果集数据
                replist.DataSource = models;
                replist.DataBind();
                this.litPage.Text = this.pager.AdminPageList;
            }
        }
        #endregion
    }
}
