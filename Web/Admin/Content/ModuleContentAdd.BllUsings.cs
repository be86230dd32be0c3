using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Entity;
using BLL;

namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {
    }

}
