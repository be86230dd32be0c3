namespace Web.Admin.Sys
{
    public partial class Password
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbOldPassword;

        protected global::System.Web.UI.WebControls.TextBox txbPassword;

        protected global::System.Web.UI.WebControls.TextBox txbPasswordSure;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
