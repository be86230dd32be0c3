using System;
using System.Web;
using System.Web.SessionState;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
    }
}
