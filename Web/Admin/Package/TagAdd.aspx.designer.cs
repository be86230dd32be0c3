namespace Web.Admin.Package
{
    public partial class TagAdd
    {
        protected global::System.Web.UI.WebControls.Literal litJs;

        protected global::System.Web.UI.WebControls.Literal litActionName;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbTagName;

        protected global::System.Web.UI.WebControls.TextBox txbTagTitle;

        protected global::System.Web.UI.WebControls.TextBox txbTagLink;

        protected global::System.Web.UI.WebControls.DropDownList ddlTagTarget;

        protected global::System.Web.UI.WebControls.TextBox txbTagCount;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
