using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.SessionState;
using System.Drawing.Imaging;
using System.Web;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using Config;
using Entity;
using Common;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
    }
}
