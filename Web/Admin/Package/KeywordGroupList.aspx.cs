/*
 * Lists the keyword groups of the current site and language one page at a time, building the list
 * on first load only. It defaults the sort, builds a filter string, gets the total count for the
 * pager, then binds the current page's rows to the repeater and renders the pager bar.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;

namespace Web.Admin.Package
{
    /// <summary>
    /// 关键词分组列表页
    /// </summary>
    public class KeywordGroupList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        #region 通用方法
        /// <summary>
        /// 加载表单页面
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //管理员权限验证
            CheckPower("00100301");
        }
         
        /// <summary>
        /// 表单初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack == false)
            {
                //默认降序（最新的排在前面）
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {

                    // With no sort chosen, rows come newest first, by ID descending.
                    GetOrderBy = "ID";
                    GetOrderSort = "DESC";
                }
                //列表查询初始化实现：按站点及语言筛选
                object[] arrWhere = new object[] {
                     " and WebGroup_Id = ",
                     Get_WebGroupId(),
                     " and Language_Id = ",
                     Get_LanguageId(),
                 };

                // Site 1 and language 2 give " and WebGroup_Id = 1 and Language_Id = 2"; the same
                // string feeds both the count and the page query, so their totals agree.
                string wheretostring = string.Concat(arrWhere);
                // The count is set before the page query, which receives it along with page size
                // and page number.
                pager.Itemcount = Data.KeywordGroup.KeywordGroup_SearchCount(wheretostring);

                replist.DataSource = Data.KeywordGroup.KeywordGroup_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, wheretostring, GetOrderBy, GetOrderSort);
                replist.DataBind();

                litPage.Text = pager.AdminPageList;//加载分页条
            }
        }
        #endregion
    }
}
