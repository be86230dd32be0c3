namespace Web.Admin.Package
{
    public partial class LinkAdd
    {
        protected global::System.Web.UI.WebControls.Literal litActionName;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbLinkName;

        protected global::System.Web.UI.WebControls.TextBox txbUrl;

        protected global::System.Web.UI.WebControls.HiddenField hidLogo;

        protected global::System.Web.UI.WebControls.RadioButtonList rdbType;

        protected global::System.Web.UI.WebControls.CheckBox chbIsShow;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
