using System;
using System.Web;
using Entity;
using Common;
using Data;
using WebSite;


namespace Web.Admin
{
	public partial class Action : IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
	}
}
