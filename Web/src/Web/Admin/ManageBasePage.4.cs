namespace Web.Admin
{
    using WebSite;

    public partial class ManageBasePage : RewritePage
    {
    }
}
