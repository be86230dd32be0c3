
namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
    }
}
