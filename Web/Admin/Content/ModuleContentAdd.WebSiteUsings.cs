using Data;
using Entity;
using Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebSite;

namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {
    }
}
