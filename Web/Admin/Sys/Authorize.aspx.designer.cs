namespace Web.Admin.Sys
{
    public partial class Authorize
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbAuthorize;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;

        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
