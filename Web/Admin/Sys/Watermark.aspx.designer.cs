namespace Web.Admin.Sys
{
    public partial class Watermark
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.CheckBox chbIsUsed;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbType;
        protected global::System.Web.UI.WebControls.TextBox txbQuality;
        protected global::System.Web.UI.WebControls.TextBox txbMinWidth;
        protected global::System.Web.UI.WebControls.TextBox txbMinHeight;
        protected global::System.Web.UI.WebControls.TextBox txbTrans;
        protected global::System.Web.UI.WebControls.HiddenField hidPosition;
        protected global::System.Web.UI.WebControls.TextBox txbFontText;
        protected global::System.Web.UI.WebControls.DropDownList ddlFontFamily;
        protected global::System.Web.UI.WebControls.TextBox txbFontSize;
        protected global::System.Web.UI.WebControls.TextBox txbImgPath;
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
