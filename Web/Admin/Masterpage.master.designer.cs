namespace Web.Admin
{
    public partial class MasterPage
    {
        protected global::System.Web.UI.WebControls.Literal litMangePath;

        protected global::System.Web.UI.WebControls.Literal litRemotimg;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
