using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Web.Admin.Content
{
    /// <summary>
    /// 添加DIY实体
    /// </summary>
    public partial class LabelDiyAdd : ManageBasePage
    {
    }
}
