namespace Web.Admin.User
{
    public partial class UserTypeList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal litPage;

        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
