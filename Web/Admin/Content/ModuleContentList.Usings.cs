using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Extensions;
using Entity;
using System.Security.Cryptography;

namespace Web.Admin.Content
{
    public partial class ModuleContentList : ManageBasePage
    {
    }
}
