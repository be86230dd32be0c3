namespace Web.Admin.Package
{
    public partial class FormFieldList
    {
        protected global::System.Web.UI.WebControls.Literal litActionName;

        protected global::System.Web.UI.WebControls.Literal litAdd;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.Literal litPage;

        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
