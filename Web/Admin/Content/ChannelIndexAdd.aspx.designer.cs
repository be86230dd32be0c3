namespace Web.Admin.Content
{
    public partial class ChannelIndexAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbChannel_Name;

        protected global::System.Web.UI.WebControls.TextBox txbPageTitle;

        protected global::System.Web.UI.WebControls.TextBox txbKeywords;

        protected global::System.Web.UI.WebControls.TextBox txbDescription;

        protected global::System.Web.UI.WebControls.RadioButtonList rdbPageType;

        protected global::System.Web.UI.WebControls.TextBox txbPageHomeTemplate;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
