using System.Web;
using System.Web.SessionState;

namespace Web.Admin
{
    /// <summary>
    /// Subscribe.ashx（邮件订阅的开启、关闭、删除）的其余部分：日志与 IHttpHandler.IsReusable
    /// </summary>
    public partial class Subscribe : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 写系统日志
        /// </summary>
        private static void AddLog(string message)
        {
            ManageBasePage.SysLogAdd("EmailSubscribe", message);
        }

        /// <summary>
        /// 不可重用
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
