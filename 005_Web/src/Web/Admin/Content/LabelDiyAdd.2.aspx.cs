using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLL = AlnoTo.BLL;
using Entity = AlnoTo.Model;
using DBUtility;
using AlnoTo;

namespace Web.Admin.Content
{
    /// <summary>
    /// 添加DIY实体
    /// </summary>
    public partial class LabelDiyAdd : ManageBasePage
    {
    }
}
