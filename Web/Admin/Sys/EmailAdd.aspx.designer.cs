namespace Web.Admin.Sys
{
    public partial class EmailAdd
    {
        protected global::System.Web.UI.WebControls.Literal litActionName;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlWebGroup_ID;
        protected global::System.Web.UI.WebControls.TextBox txbEmailname;
        protected global::System.Web.UI.WebControls.TextBox txbPassword;
        protected global::System.Web.UI.WebControls.TextBox txbUserName;
        protected global::System.Web.UI.WebControls.TextBox txbSmtp;
        protected global::System.Web.UI.WebControls.TextBox txbPort;
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
