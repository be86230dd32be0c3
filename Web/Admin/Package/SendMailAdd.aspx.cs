/*
 * An admin form page for creating or editing one SendMailInfo record, chosen by an integer id in
 * the request. Page_Init checks one of two permissions depending on that id. Page_Load, on first
 * request only, fills the title and content boxes from the stored record and builds the heading
 * and button labels from BtnName. lnbBtn_Click checks the title, then either adds a new record or
 * updates the loaded one, and reports the outcome through PrintOk or PrintErrorGoBack.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Entity;


namespace Web.Admin.Package
{
    public class SendMailAdd : ManageBasePage
    {
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbTitle;
        protected TextBox txbContent;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A missing or non-positive query value is treated as add mode, so a different
            // permission key is checked than for editing.
            if (CMSRequest.GetQueryInt(StringPlus.GetString(215556)) < 1)
            {
                CheckPower(StringPlus.GetString(215564));
            }
            else
            {
                CheckPower(StringPlus.GetString(215590));
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // An id of 0 leaves the boxes empty and BtnName unchanged, so the labels below
                // read as adding.
                int id = CMSRequest.GetInt(StringPlus.GetString(215618));
                if (id != 0)
                {
                    SendMailInfo info = Data.SendMail.SendMail_GetModel(id);
                    if (info == null)
                    {
                        PrintError(StringPlus.GetString(215626), this.Request.UrlReferrer.ToString(), true);
                    }
                    txbTitle.Text = info.Title;
                    txbContent.Text = info.Content;
                    BtnName = StringPlus.GetString(215650);
                }
                litActionName.Text = (BtnName + StringPlus.GetString(215658));
                lnbBtn.Text = (StringPlus.GetString(215670) + BtnName + StringPlus.GetString(215686));
            }
        }
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = CMSRequest.GetQueryInt(StringPlus.GetString(215704));
            // Trim rejects a title made only of spaces; the content is not checked.
            if (txbTitle.Text.Trim() == "")
            {
                PrintErrorGoBack(StringPlus.GetString(215712), false);
            }
            // This new instance is kept only when id is 0; otherwise it is replaced by the stored
            // record, so an update keeps fields the form does not show.
            SendMailInfo info = new SendMailInfo();
            if (id != 0)
            {
                info = Data.SendMail.SendMail_GetModel(id);
                if (info == null)
                {
                    PrintErrorGoBack(StringPlus.GetString(215946), false);
                }
            }
            // Addtime is set only on creation, so an edit keeps the stored time.
            if (id == 0) info.Addtime = DateTime.Now;
            info.Title = txbTitle.Text;
            info.Content = txbContent.Text;
            if (id == 0)
            {
                // Web group and language come from the current admin context and are set only on
                // creation.
                info.WebGroup_Id = Get_WebGroupId();
                info.Language_Id = Get_LanguageId();
                // Any result above 0 counts as success.
                if (Data.SendMail.SendMail_Add(info) > 0)
                {
                    PrintOk(StringPlus.GetString(216178), StringPlus.GetString(216370), false);
                }
                else
                {
                    PrintErrorGoBack(StringPlus.GetString(216408), false);
                }
            }
            else
            {
                if (Data.SendMail.SendMail_Update(info) > 0)
                {
                    PrintOk(StringPlus.GetString(216640), StringPlus.GetString(216832), false);
                }
                else
                {
                    PrintErrorGoBack(StringPlus.GetString(216870), false);
                }
            }
        }
    }
}
