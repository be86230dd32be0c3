namespace Web.Admin.Order
{
    public partial class OrderPayList
    {
        protected global::System.Web.UI.WebControls.Literal litFormIsSearch;
        protected global::System.Web.UI.WebControls.Literal litPage;
        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
