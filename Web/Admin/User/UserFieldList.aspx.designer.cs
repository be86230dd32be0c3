namespace Web.Admin.User
{
    public partial class UserFieldList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
