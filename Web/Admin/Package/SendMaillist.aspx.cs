/*
 * Shows the group mails for the current site group and language in a paged repeater, by ID
 * descending unless a sort is given. The total goes into the pager first, then the current page is
 * fetched and bound. TaskId looks up a mail's latest history ID from its return records.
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
    public class SendMaillist : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("606");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "ID";
                    GetOrderSort = "desc";
                }

                string Strwhere = string.Concat(new object[] { "WebGroup_Id=", Get_WebGroupId(), " and Language_Id=", Get_LanguageId() });

                // The count is set before the fetch, which is passed the same count with page size
                // and number.
                pager.Itemcount = SendMail.SendMail_SearchCount(Strwhere);

                IList<SendMailInfo> model = SendMail.SendMail_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, Strwhere, GetOrderBy, GetOrderSort);
                replist.DataSource = model;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }

        /// <summary>
        /// 群发邮件最近一个发送任务的ID（没有任务时为0）
        /// </summary>
        protected int TaskId(object sendMailId)
        {
            // Fetches one row on page 1 of this mail's return records, sorted by History_Id
            // descending, so that row carries the highest history ID; for example, histories 3, 7
            // and 5 give 7.
            IList<SendMailReturnInfo> list = SendMailReturn.SendMailReturn_Search_IList(1, 1, 1, "SendMail_Id=" + sendMailId, "History_Id", "desc");
            return list.Count > 0 ? list[0].History_Id : 0;
        }
    }
}
