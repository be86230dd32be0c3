namespace Web.Admin.Sys {
    
    
    public partial class BoxTemplate {
        /// <summary>
        /// upfile control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm upfile;
    }
}
