using Pritenex.Entity;
using Pritenex.Common;
using Pritenex.Data;

namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
    }
}
