namespace Web.Admin.Sys
{
    public partial class Upload
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.TextBox txbFolder;

        protected global::System.Web.UI.WebControls.TextBox txbImgExt;

        protected global::System.Web.UI.WebControls.TextBox txbImgSize;

        protected global::System.Web.UI.WebControls.TextBox txbVideoExt;

        protected global::System.Web.UI.WebControls.TextBox txbVideoSize;

        protected global::System.Web.UI.WebControls.TextBox txbFileExt;

        protected global::System.Web.UI.WebControls.TextBox txbFileSize;

        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
