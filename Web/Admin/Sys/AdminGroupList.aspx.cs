/*
 * Renders the admin-group list page. On the first load it sets a default sort, loads the site
 * named by the query id, then counts and fetches one page of admin groups and binds them to a
 * repeater with pager links. For each bound row, the item handler builds HTML that shows each of
 * the row's sites in bold, followed by that site's languages. Sites and languages are looked up
 * with ID lists reduced to integers.
 */
using System;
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
using System.Collections.Generic;
using System.Text;
namespace Web.Admin.Sys
{
    /// <summary>
    /// 管理员组列表
    /// </summary>
    public class AdminGroupList : ManageBasePage
    {
        protected bool isset;////WebGroup_Id < 1 为网站创始人,所有网站权限
        protected int id;
        protected WebGroupInfo model;
        protected Literal litPage;
        protected Repeater repAdminGrouplist;

        #region 列表高频
        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before Page_Load.
            isset = ManageBasePage.Get_WebGroupId() < 1;
            CheckCreatorPower();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string wheresql;
            IList<AdminGroupInfo> list;

            // Only the first request binds the list; postbacks return here without rebinding.
            if (IsPostBack) return;

            // With no sort given, rows are ordered by AddTime, newest first.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "AddTime";
                GetOrderSort = "DESC";
            }

            id = Common.CMSRequest.GetQueryInt("id");
            if (id > 0)
            {
                model = WebGroup.WebGroup_GetModel(id);
            }
            // A missing or unknown id gives a blank model with an empty WebName instead of null.
            if (model == null)
            {
                model = new WebGroupInfo();
                model.WebName = "";
            }

            wheresql = "";
            // The total count is read first because the page search takes it along with page size
            // and page number; the empty where string applies no filter.
            pager.Itemcount = AdminGroup.AdminGroup_SearchCount(wheresql);
            list = AdminGroup.AdminGroup_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, wheresql, GetOrderBy, GetOrderSort);

            repAdminGrouplist.DataSource = list;
            repAdminGrouplist.DataBind();
            litPage.Text = pager.AdminPageList;
        }
        #region 绑定
        /// <summary>  
        /// 所属站点
        /// </summary>
        /// <param name="webgroup_id">webgroup_id</param> 
        /// <param name="language_id">language_id</param> 
        /// <returns></returns>
        protected string WebGroupLanguage(string webgroup_id, string language_id)
        {
            StringBuilder sb = new StringBuilder();
            if (webgroup_id == "") return "";

            // A count and page size of 1000 on page 1 fetch up to 1000 sites in one call.
            IList<WebGroupInfo> list = WebGroup.WebGroup_Search_IList(1000, 1000, 1, "ID IN (" + SafeIdList(webgroup_id) + ")", "", "");
            foreach (WebGroupInfo model in list)
            {
                sb.Append("<strong>" + model.WebName + "</strong><br/>");
                if (language_id != "")
                {
                    // Unlike the site filter, this one starts with AND, and it limits languages to
                    // those of the current site.
                    IList<LanguageInfo> planglist = Language.Language_Search_IList(1000, 1000, 1, "AND (ID IN (" + SafeIdList(language_id) + ")) AND  (WebGroup_Id = '" + model.ID + "')", "", "");
                    foreach (LanguageInfo p in planglist)
                    {
                        sb.Append(p.LanguageName + "&nbsp;&nbsp;");
                    }
                    // A rule separates site blocks only when more than one site matched and
                    // languages were requested.
                    if (list.Count > 1) sb.Append("<hr/>");
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, trimmed and rejoined; for
        /// example " 3, x,5" gives "3,5", and null gives an empty string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> safe = new List<string>();
            if (ids == null) return "";
            foreach (string part in ids.Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value)) safe.Add(value.ToString());
            }
            return string.Join(",", safe.ToArray());
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no data item, so only item rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                AdminGroupInfo model = (AdminGroupInfo)e.Item.DataItem;
                Literal litwebLan = (Literal)e.Item.FindControl("litwebLan");
                litwebLan.Text = WebGroupLanguage(model.WebGroup_Id, model.Language_Id);

            }
        }
        #endregion
        #endregion 列表
    }
}
