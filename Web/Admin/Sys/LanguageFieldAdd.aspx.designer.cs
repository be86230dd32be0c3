namespace Web.Admin.Sys {
    
    
    public partial class LanguageFieldAdd {
        /// <summary>
        /// litActionName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litActionName;
        
        /// <summary>
        /// litTopReturn 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litTopReturn;
        
        /// <summary>
        /// Form1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// txbMark 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbMark;
        
        /// <summary>
        /// txbTip 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbTip;
        
        /// <summary>
        /// txbValues 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txbValues;
        
        /// <summary>
        /// lnbBtn 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.LinkButton lnbBtn;
        
        /// <summary>
        /// litReturn 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 如果需要修改，请将
        /// 声明从设计器文件移动到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Literal litReturn;
    }
}
