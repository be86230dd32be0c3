/*
 * Admin list page that checks the "adplan" permission during Init, then on first load counts and
 * fetches one page of ad plans for the current site and language, newest ID first. It binds them
 * to the repeater and writes the pager links.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using Common;
using Data;

namespace Web.Admin.Package
{
    /// <summary>
    /// 列表页
    /// </summary>
    public class AdPlanList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Page_Init, so the check comes before Page_Load binds any data.
            CheckPower("adplan");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is queried and bound only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                //搜索条件
                string strwhere = "";
                strwhere += " AND [WebGroup_Id] = " + Get_WebGroupId();//按站点筛选[Start]
                strwhere += " AND [Language_Id] = " + Get_LanguageId();//按语种筛选[Start]
                // Itemcount is set first because it is also passed into the page query below.
                pager.Itemcount = AdPlan.AdPlan_SearchCount(strwhere);
                IList<AdPlanInfo> listOfIL = AdPlan.AdPlan_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strwhere, "[ID]", "DESC");
                replist.DataSource = listOfIL;
                replist.DataBind();   
                litPage.Text = pager.AdminPageList;
            }
        }
    }
}
