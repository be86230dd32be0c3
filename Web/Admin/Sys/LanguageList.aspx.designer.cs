namespace Web.Admin.Sys
{
    public partial class LanguageList
    {
        protected global::System.Web.UI.WebControls.Literal litLang_Id;

        protected global::System.Web.UI.WebControls.Literal litTopReturn;

        protected global::System.Web.UI.WebControls.Literal litAdd;

        protected global::System.Web.UI.WebControls.Literal litPage;

        protected global::System.Web.UI.WebControls.Repeater replist;
    }
}
