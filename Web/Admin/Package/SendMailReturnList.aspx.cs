/*
 * Lists the returned-mail records for the current site group and language in a paged repeater,
 * optionally narrowed to one send history given by the sid query value. On first load it sets a
 * default order, builds the filter, loads the history record, stores the total on the pager, then
 * fetches, binds and pages the rows, adding a back link when the history exists.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Entity;
using Common;
using Data;

namespace Web.Admin.Package
{
    public class SendMailReturnList : ManageBasePage
    {
        protected SendMailHistoryInfo sendmailhistorymodel = null;
        protected Literal litTopReturn;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("605");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // With no sort chosen, rows come newest first by ID.
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "ID";
                    GetOrderSort = "desc";
                }

                const string strIdKey = "sid";
                int Get_SendMail_Id = CMSRequest.GetInt(strIdKey);

                string strWhere = string.Concat(new object[] { "WebGroup_Id=", Get_WebGroupId(), " and Language_Id=", Get_LanguageId() });

                // A sid of 0 or less adds no History_Id clause, so every history in the group and
                // language is listed.
                if (Get_SendMail_Id > 0)
                {
                    strWhere = string.Concat(strWhere, " and History_Id=", Get_SendMail_Id);
                }

                // This lookup also runs when sid is 0, and the back link below depends on whether
                // it returns null.
                sendmailhistorymodel = SendMailHistory.SendMailHistory_GetModel(Get_SendMail_Id);

                // The total is stored on the pager before the page fetch, which receives that
                // count with the page size and number.
                pager.Itemcount = SendMailReturn.SendMailReturn_SearchCount(strWhere);

                IList<SendMailReturnInfo> model = SendMailReturn.SendMailReturn_Search_IList(
                    pager.Itemcount,
                    pager.Pagesize,
                    pager.Pageno,
                    strWhere,
                    GetOrderBy,
                    GetOrderSort);

                replist.DataSource = model;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;

                // The back link passes the history's SendMail_Id, not sid, as the list page's sid.
                litTopReturn.Text = sendmailhistorymodel == null ? "" : "<div class=\"top_return\"><a href=\"SendMaillist.aspx?sid="
                    + sendmailhistorymodel.SendMail_Id + "\">返回群发邮件管理</a></div>";
            }
        }
    }
}
