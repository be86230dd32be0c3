/*
 * Lets an administrator create or edit a bulk-mail sending task for one mail message and queue its
 * recipients. The "id" query value picks the mode: when it is below 1 the page adds a task,
 * otherwise it edits an existing one. Page_Init checks the matching permission. Page_Load fills
 * the form on the first request, from the message chosen by "sendid" or from the stored task.
 * lnbBtn_Click saves the form as a task record and, for a new task, writes one recipient row per
 * address.
 */
namespace Web.Admin.Package
{
    using Common;
    using Data;
    using Entity;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class SendMailHistoryAdd : ManageBasePage
    {
        /// <summary>
        /// Set on the first load, either to the message record's ID (add mode) or to the stored
        /// task's Email_Id (edit mode).
        /// </summary>
        protected int emailid;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblSendEmail_Title;
        protected DropDownList ddlEmail_id;
        protected DropDownList ddlEmailType;
        protected TextBox txbDiyEmail;
        protected TextBox txbIntervalTime;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Init(object sender, EventArgs e)
        {
            // GetQueryInt reads only the query string, so "id" values of 0 or below count as add
            // mode here.
            if (CMSRequest.GetQueryInt("id") < 1)
            {
                base.CheckPower("addEmail");
            }
            else
            {
                base.CheckPower("modifyEmail");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            int nTaskID = 0;
            SendMailHistoryInfo historyModel = null;
            SendMailInfo info2 = null;
            if (!base.IsPostBack)
            {
                nTaskID = CMSRequest.GetInt("id");
                // The three type values ("", "-1", "all") are what lnbBtn_Click stores in
                // EmailType and later tests against the empty string.
                this.ddlEmailType.Items.Add(new ListItem("手动指定的邮箱", ""));
                this.ddlEmailType.Items.Add(new ListItem("未指定邮箱账户", "-1"));
                this.ddlEmailType.Items.Add(new ListItem("全部会员邮箱", "all"));
                // Only accounts in the current admin's web group are listed, ordered by ID.
                this.ddlEmail_id.DataSource = Data.Email.Email_Search_IList(100, 100, 1, "1=1 and webgroup_id= " + ManageBasePage.Get_WebGroupId(), "ID", "");
                this.ddlEmail_id.DataTextField = "Emailname";
                this.ddlEmail_id.DataValueField = "ID";
                this.ddlEmail_id.DataBind();
                // The placeholder shares the value "-1" that lnbBtn_Click rejects, so saving
                // without choosing an account stops with an error.
                this.ddlEmail_id.Items.Insert(0, new ListItem("请选择邮箱账户", "-1"));
                // With no task ID the page is in add mode and needs the message named by "sendid"
                // to show its title.
                if (nTaskID == 0)
                {
                    info2 = Data.SendMail.SendMail_GetModel(CMSRequest.GetInt("sendid"));
                    if (info2 == null)
                    {
                        this.PrintError("无参数异常", base.Request.UrlReferrer.ToString(), true);
                    }
                    else
                    {
                        this.lblSendEmail_Title.Text = info2.Title;
                        this.emailid = info2.ID;
                    }
                }
                else
                {
                    historyModel = Data.SendMailHistory.SendMailHistory_GetModel(nTaskID);
                    if (historyModel == null)
                    {
                        this.PrintError("无参数异常", base.Request.UrlReferrer.ToString(), true);
                    }
                    this.txbDiyEmail.Text = historyModel.DiyEmail;
                    this.ddlEmailType.SelectedValue = historyModel.EmailType;
                    this.lblSendEmail_Title.Text = historyModel.SendMail_Title;
                    this.ddlEmail_id.SelectedValue = historyModel.Email_Id.ToString();
                    // Editing may change the account, addresses and interval but not the recipient
                    // type, because the type only matters when recipients are first generated.
                    this.ddlEmailType.Enabled = false;
                    this.emailid = historyModel.Email_Id;
                    this.txbIntervalTime.Text = historyModel.IntervalTime.ToString();
                    this.BtnName = "继续添加";
                }
                // In add mode BtnName keeps the value inherited from the base page.
                this.litActionName.Text = this.BtnName + "群发邮件任务";
                this.lnbBtn.Text = "<span></span><em>" + this.BtnName + "</em>";
                this.litTopReturn.Text = "请点击“确定”按钮进行任务发送。<a href='SendMaillist.aspx'>返回</a>";
                this.litReturn.Text = "请点击“确定”按钮进行任务发送。<a href='SendMaillist.aspx'>返回上一页</a>";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            SendMailHistoryInfo relData = null;
            SendMailInfo info2 = null;
            // Both IDs come from the query string, so the mode chosen here matches the one
            // Page_Init checked.
            int nTaskID = CMSRequest.GetQueryInt("id");
            int nSendID = CMSRequest.GetQueryInt("sendid");
            relData = new SendMailHistoryInfo();
            // When editing, the empty object made above is replaced by the stored record so fields
            // not on the form keep their saved values.
            if (nTaskID != 0)
            {
                relData = Data.SendMailHistory.SendMailHistory_GetModel(nTaskID);
                if (relData == null)
                {
                    this.PrintErrorGoBack("参数无效", false);
                }
            }
            // Only a new task gets a creation time, and an edited task keeps its original one.
            if (nTaskID == 0) relData.Addtime = DateTime.Now;
            if (this.ddlEmail_id.SelectedValue == "-1")
            {
                this.PrintErrorGoBack("请选择邮箱账户", false);
            }
            relData.DiyEmail = this.txbDiyEmail.Text;
            relData.Email_Id = Convert.ToInt32(this.ddlEmail_id.SelectedValue);
            relData.EmailType = this.ddlEmailType.SelectedValue;
            // Every save marks the task as not finished, including an edit of a task that had
            // already finished.
            relData.IsOver = false;
            // Non-numeric input becomes 0, the fallback passed in.
            relData.IntervalTime = Utils.StrToInt(this.txbIntervalTime.Text, 0);
            if (nTaskID != 0)
            {
                if (Data.SendMailHistory.SendMailHistory_Update(relData) <= 0)
                {
                    this.PrintErrorGoBack("修改发送邮件任务失败", false);
                }
                else
                {
                    this.PrintOk("<b>群发邮件任务修改成功</b><ul class='ul_Tips'><li>任务ID：<span>" + relData.ID + "</span></li></ul>", "SendMailReturnList.aspx?sid=" + relData.ID, false);
                }
                // Edits never regenerate recipient rows, so recipient changes only take effect for
                // new tasks.
                return;
            }
            info2 = Data.SendMail.SendMail_GetModel(nSendID);
            if (info2 == null)
            {
                // A missing message does not block the add, and the task is stored with message ID
                // 0 and an empty title.
                relData.SendMail_Id = 0;
                relData.SendMail_Title = "";
            }
            else
            {
                relData.SendMail_Id = nSendID;
                relData.SendMail_Title = info2.Title;
            }
            relData.WebGroup_Id = ManageBasePage.Get_WebGroupId();
            relData.Language_Id = ManageBasePage.Get_LanguageId();
            // The add call returns the new task ID, and 0 or below is treated as failure before
            // any recipients are written.
            relData.ID = Data.SendMailHistory.SendMailHistory_Add(relData);
            if (relData.ID <= 0)
            {
                this.PrintErrorGoBack("添加发送邮件任务失败", false);
                return;
            }
            // Typed addresses take priority: the batch insert from the chosen type runs only when
            // the address box is empty. If both the box and the type are empty, no recipients are
            // written but the task is still reported as added.
            if (Utils.StrIsNullOrEmpty(relData.DiyEmail) && (relData.EmailType != ""))
            {
                Data.SendMailReturn.SendMailReturn_InsertBatch(relData);
            }
            else if (!Utils.StrIsNullOrEmpty(relData.DiyEmail))
            {
                string[] strArray2 = Utils.SplitString(relData.DiyEmail, ",");
                for (int num = 0; num < strArray2.Length; num++)
                {
                    string str = strArray2[num];
                    if (Utils.IsEmail(str))
                    {
                        SendMailReturnInfo returnInfo = new SendMailReturnInfo();
                        returnInfo.Addtime = DateTime.Now;
                        returnInfo.Email = str;
                        returnInfo.History_Id = relData.ID;
                        returnInfo.IsError = false;
                        returnInfo.IsSend = false;
                        returnInfo.Language_Id = ManageBasePage.Get_LanguageId();
                        returnInfo.SendMail_Id = relData.SendMail_Id;
                        // A new row gets the fixed date 1900-01-01 as its send time rather than
                        // the current time, with IsSend false.
                        returnInfo.SendTime = Utils.StrToDateTime("1900-01-01");
                        returnInfo.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                        Data.SendMailReturn.SendMailReturn_Add(returnInfo);
                    }
                }
            }
            // The success message links to the recipient list for the new task through its ID in
            // "sid".
            this.PrintOk("<b>群发邮件任务添加成功</b><ul class='ul_Tips'><li>任务ID：<span>" + relData.ID + "</span></li></ul>", "SendMailReturnList.aspx?sid=" + relData.ID, false);
        }
    }
}
