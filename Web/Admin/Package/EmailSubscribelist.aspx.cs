/*
 * Lists email subscription records for the admin area, filtered by values read from the request
 * and shown one page at a time. Page_Init checks the "EmailSubscribeRead" permission first.
 * Page_Load then builds a SQL WHERE clause from the filters, writes the same filters into a query
 * string for later links, fetches the total count and the current page, and binds the rows to the
 * repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Collections;
using Common;
using Entity;
using Data;
using Config;

namespace Web.Admin.Package
{
    public class EmailSubscribelist : ManageBasePage
    {
        protected Literal litFormIsSearch;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs in Page_Init, so the permission check happens before Page_Load builds and
            // runs any query.
            CheckPower("EmailSubscribeRead");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every search starts limited to the current web group and language, and later filters
            // are appended with " and ".
            string strWhere = " WebGroup_Id =" + ManageBasePage.Get_WebGroupId() + " and Language_Id =" + ManageBasePage.Get_LanguageId();

            // The text filters are cut to 100 characters before use.
            string Email = Utils.CutString(CMSRequest.GetString("Email"), 0, 100);
            string Name = Utils.CutString(CMSRequest.GetString("Name"), 0, 100);
            string Key = Utils.CutString(CMSRequest.GetString("Key"), 0, 100);
            string IsChecked = CMSRequest.GetString("IsChecked");
            string FromDate = CMSRequest.GetString("FromDate");
            string ToDate = CMSRequest.GetString("ToDate");
            bool istrue = false;

            if (!Utils.StrIsNullOrEmpty(Email))
            {
                // Single quotes are doubled so the search term stays inside the SQL string
                // literal.
                strWhere = strWhere + " and (Email like '%" + Email.Replace("'", "''") + "%')";
                istrue = true;
            }
            if (!Utils.StrIsNullOrEmpty(Name))
            {
                strWhere = strWhere + " and (NickName like '%" + Name.Replace("'", "''") + "%')";
                istrue = true;
            }
            if (!Utils.StrIsNullOrEmpty(Key))
            {
                // Key matches either NickName or Tel.
                strWhere = strWhere + " and (NickName like '%" + Key.Replace("'", "''") + "%' or Tel like '%" + Key.Replace("'", "''") + "%')";
                istrue = true;
            }

            // Any value other than "", "true" or "false" becomes empty, so no IsClose filter is
            // added.
            if (Utils.InArray(IsChecked, new string[] { "", "true", "false" }))
            {
                if (IsChecked == "true")
                {
                }
                else if (IsChecked == "false")
                {
                }
            }
            else
            {
                IsChecked = "";
            }
            if (!Utils.StrIsNullOrEmpty(IsChecked))
            {
                // The mapping is inverted: IsChecked "true" selects rows whose IsClose is false.
                strWhere = strWhere + " and IsClose=" + (IsChecked == "true" ? DbHelper.Provider.SqlFalse() : DbHelper.Provider.SqlTrue());
                istrue = true;
            }

            if (Utils.IsDateTime(FromDate))
            {
                strWhere = strWhere + " and Addtime>='" + Utils.StrToDateTime(FromDate).ToString("yyyy-MM-dd") + "'";
                istrue = true;
            }
            if (Utils.IsDateTime(ToDate))
            {
                // One day is added and compared with "<", so a ToDate of day D matches every
                // Addtime on D.
                strWhere = strWhere + " and Addtime<'" + Utils.StrToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + "'";
                istrue = true;
            }

            if (istrue == true)
            {
                litFormIsSearch.Text = "IsSearch=1";
            }
            // The filters are URL-encoded and appended even when no filter is active.
            litFormIsSearch.Text = litFormIsSearch.Text + "&Email=" + HttpUtility.UrlEncode(Email) + "&Name=" + HttpUtility.UrlEncode(Name) + "&Key=" + HttpUtility.UrlEncode(Key) + "&IsChecked=" + HttpUtility.UrlEncode(IsChecked) + "&FromDate=" + HttpUtility.UrlEncode(FromDate) + "&ToDate=" + HttpUtility.UrlEncode(ToDate);

            // The item count is set first because the page query takes it as an argument.
            pager.Itemcount = Data.EmailSubscribe.EmailSubscribe_SearchCount(strWhere);
            IList<EmailSubscribeInfo> expertlist_Search = Data.EmailSubscribe.EmailSubscribe_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, "", "EmailId desc");

            replist.DataSource = expertlist_Search;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }
    }
}
