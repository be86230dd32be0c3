/*
 * Lists the e-mail templates of the current web group and language on an admin page, binding one
 * page of search results to a repeater and rendering the pager links after a permission check at
 * init.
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

namespace Web.Admin.Content
{
    public class EmailTemplateList : ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The permission check runs at init, before Page_Load queries any templates.
            CheckPower("EmailTemplateList");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                // Filter text is concatenated from both ids; group 3 and language 1 give
                // "WebGroup_Id=3 and Language_Id=1".
                string where = "WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId();
                // The count is set first because the page query below receives pager.Itemcount.
                pager.Itemcount = Data.EmailTemplate.EmailTemplate_SearchCount(where);
                IList<EmailTemplateInfo> artlist = Data.EmailTemplate.EmailTemplate_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, "", "");
                replist.DataSource = artlist;
                replist.DataBind();
                litPage.Text = pager.AdminPageList;
            }
        }

        /// <summary>
        /// Maps an action code to its display label; codes outside "0" to "8", including null,
        /// yield an empty string.
        /// </summary>
        protected string ActionName(string action)
        {
            switch (action)
            {
                case "0": return "会员订单确认通知";
                case "1": return "会员订单重新生成";
                case "2": return "订单支付成功通知";
                case "3": return "会员订单退款提醒通知";
                case "4": return "管理员发货邮件通知";
                case "5": return "{email:member}订单号：{info:ordercode}派送通知 已发货";
                case "6": return "{email:member} 订单号：{info:ordercode}异常进度通知";
                case "7": return "邮件发送消息提示";
                case "8": return "会员中心发邮箱验证邮件";
            }
            return "";
        }
    }
}
