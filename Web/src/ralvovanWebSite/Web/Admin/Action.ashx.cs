using System;
using System.Web;
using System.Web.SessionState;
using Entity;
using Common;
namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
    }
}
