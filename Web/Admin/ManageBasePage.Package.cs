using System;

namespace Web.Admin
{
    /// <summary>
    /// 功能包页面（广告、链接、表单、邮件、计划任务）用到的基类成员
    /// </summary>
    public partial class ManageBasePage
    {
        /// <summary>
        /// 修改模式的按钮文字
        /// </summary>
        protected string BtnNameModify = "修改";
    }
}
