/*
 * Shows a paged admin list of system log entries. On first load it fills two lookup dictionaries
 * (web group id to name, language id to name), counts and fetches the current page of logs, binds
 * them to the repeater and writes the pager links into a literal. As each row binds, its action
 * text becomes a CSS class and its web group and language ids become display names taken from
 * those dictionaries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Common;
using Data;
using Config;
namespace Web.Admin.Sys
{
    public class SysLogList : ManageBasePage
    {
        /// <summary>
        /// Filled in Page_Load and read while binding; Add throws if the lookup query returns a
        /// duplicate Id.
        /// </summary>
        protected Dictionary<int, string> dicweb = new Dictionary<int, string>();
        protected Dictionary<int, string> diclanguage = new Dictionary<int, string>();
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckCreatorPower();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    // With no order given, the list defaults to Id descending, so the newest
                    // entries come first.
                    GetOrderBy = "Id";
                    GetOrderSort = "Desc";
                }
                // Both lookups must be filled before DataBind below, because ItemDataBound reads
                // them.
                using (DataTable dtweb = Data.WebGroup.WebGroup_Search(1000, 1000, 1, "", "", ""))
                {
                    foreach (DataRow dr in dtweb.Rows)
                    {
                        dicweb.Add(Utils.ObjectToInt(dr["Id"]), dr["WebName"].ToString());
                    }
                }
                using (DataTable dtlanguage = Data.Language.Language_Search(1000, 1000, 1, "", "", ""))
                {
                    foreach (DataRow dr in dtlanguage.Rows)
                    {
                        diclanguage.Add(Utils.ObjectToInt(dr["Id"]), dr["LanguageName"].ToString());
                    }
                }
                string strWhere = "";
                // The total count is taken first because the page query is passed it along with
                // page size and page number.
                pager.Itemcount = Data.SysLog.SysLog_SearchCount(strWhere);
                IList<Entity.SysLogInfo> listpager = Data.SysLog.SysLog_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
                this.replist.DataSource = listpager;
                this.replist.DataBind();
                this.litPage.Text = pager.AdminPageList;
            }
        }
        /// <summary>
        /// Only the two recognised action labels get a CSS class; any other value, including null,
        /// gets an empty string.
        /// </summary>
        protected string ActionName(string action)
        {
            switch (action)
            {
                case "新增":
                    return "fontxiu";
                case "修改":
                    return "fontgai";
                default:
                    return "";
            }
        }
        protected string WebName(string webid)
        {
            int iwebid = Utils.StrToInt(webid);
            // An id missing from the lookup gives an empty name rather than an exception.
            if (dicweb.ContainsKey(iwebid))
            {
                return dicweb[iwebid];
            }
            return "";
        }
        protected string LanguageName(string langid)
        {
            int ilangid = Utils.StrToInt(langid);
            if (diclanguage.ContainsKey(ilangid))
            {
                return diclanguage[ilangid];
            }
            return "";
        }
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item, so they are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                Entity.SysLogInfo lloginfo = (Entity.SysLogInfo)e.Item.DataItem;
                Literal ltplogaction = (Literal)e.Item.FindControl("ltplogaction");
                ltplogaction.Text = ActionName(lloginfo.Action);
                Literal ltplwebinfo = (Literal)e.Item.FindControl("ltplwebinfo");
                // Web group and language names share one cell, split by a line break.
                ltplwebinfo.Text = WebName(lloginfo.WebGroup_Id.ToString()) + "<br />" + LanguageName(lloginfo.Language_Id.ToString());
            }
        }
    }
}
