namespace Web.Admin.Package
{
    public partial class FormAdd
    {
        protected global::System.Web.UI.WebControls.Literal litActionName;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txbForm_Name;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbIsOpen;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbNeedAudit;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbNeedReply;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbNeedCode;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbNoLogin;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbRefreshPage;
        protected global::System.Web.UI.WebControls.TextBox txbSuccessInfo;
        protected global::System.Web.UI.WebControls.TextBox txbErrorInfo;
        protected global::System.Web.UI.WebControls.DropDownList ddlAssociateModule_ID;
        protected global::System.Web.UI.WebControls.TextBox txbAddIntegral;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbTemplateSysType;
        protected global::System.Web.UI.WebControls.TextBox txbTemplateHtml;
        protected global::System.Web.UI.WebControls.TextBox txbTemplateCss;
        protected global::System.Web.UI.WebControls.TextBox txbTemplateJs;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbSendEmail;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmailID;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmailType;
        protected global::System.Web.UI.WebControls.TextBox txbEmailAddress;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmailField;
        protected global::System.Web.UI.WebControls.TextBox txbEmailTitle;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbEmailSysBody;
        protected global::System.Web.UI.WebControls.TextBox txbEmailBody;
        protected global::System.Web.UI.WebControls.Literal litJs;
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
