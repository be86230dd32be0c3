namespace Web.Admin.Sys {
    /// <summary>
    /// AdminUserList.aspx 的自动生成的类。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段定义。修改字段类型和名称
    /// 请修改设计器文件。
    /// </remarks>
    public partial class AdminUserList {
        
        /// <summary>
        /// litAdd 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litAdd;
        
        /// <summary>
        /// searchForm 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm searchForm;

        
        /// <summary>
        /// ddlWebGroupLanguage 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlWebGroupLanguage;

        /// <summary>
        /// ddlgroupid 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlgroupid;
        
        /// <summary>
        /// txbusername 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbusername;
        
        /// <summary>
        /// lnbSearch 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton lnbSearch;
        
        /// <summary>
        /// litPage 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litPage;
        
        /// <summary>
        /// repAdminlist 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。修改字段类型和名称
        /// 请修改设计器文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater repAdminlist;
    }
}
