#pragma warning disable 1591

namespace Web.Admin.Content {
    
    
    /// <summary>
    /// ModuleAdd clase.
    /// </summary>
    /// <remarks>
    /// Campo generado automáticamente.
    /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
    /// </remarks>
    public partial class ModuleAdd {
        
        /// <summary>
        /// Control litActionName.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litActionName;
        
        /// <summary>
        /// Control Form1.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Control txbModule_Name.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbModule_Name;
        
        /// <summary>
        /// Control txbIndex.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbIndex;
        
        /// <summary>
        /// Control rdbIsOpen.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList rdbIsOpen;
        
        /// <summary>
        /// Control rdbSinglePage.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RadioButtonList rdbSinglePage;
        
        /// <summary>
        /// Control ddlAssociateModule_ID.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlAssociateModule_ID;
        
        /// <summary>
        /// Control lnbBtn.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificarlo, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
    }
}
