namespace Web.Admin
{
    using System.Web;
    using System.Web.SessionState;

    public partial class Action : IHttpHandler, IRequiresSessionState
    {
    }
}
