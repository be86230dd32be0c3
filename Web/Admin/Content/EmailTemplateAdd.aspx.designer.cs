namespace Web.Admin.Content
{
    public partial class EmailTemplateAdd
    {
        protected global::System.Web.UI.WebControls.Literal litJson;

        protected global::System.Web.UI.WebControls.Literal litActionName;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.DropDownList ddlTemplateType;

        protected global::System.Web.UI.WebControls.TextBox txbTemplateName;

        protected global::System.Web.UI.WebControls.TextBox txbSendTitle;

        protected global::System.Web.UI.WebControls.TextBox txbSendContent;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;

        protected global::System.Web.UI.WebControls.Literal litStrJoin;
    }
}
