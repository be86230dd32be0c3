namespace Web.Admin.Package
{
    public partial class ImAdd
    {
        protected global::System.Web.UI.WebControls.Literal litJs;
        protected global::System.Web.UI.WebControls.Literal litActionName;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox txbIm_Name;
        protected global::System.Web.UI.WebControls.HiddenField hidIm_Type;
        protected global::System.Web.UI.WebControls.DropDownList ddlIm_Type;
        protected global::System.Web.UI.WebControls.HiddenField hidIm_Style;
        protected global::System.Web.UI.WebControls.TextBox txbIm_Account;
        protected global::System.Web.UI.WebControls.TextBox txbIm_Alt;
        protected global::System.Web.UI.WebControls.TextBox txbIm_Html;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbIsShow;
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
