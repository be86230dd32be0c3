namespace Web.Admin.Sys
{
    public partial class ClearCache
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel panHome;

        protected global::System.Web.UI.WebControls.LinkButton lnbClearCache;
    }
}
