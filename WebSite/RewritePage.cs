using System;
using System.Web;
using System.Web.UI;
using Entity;

namespace WebSite
{
    /// <summary>
    /// 页面基类：当前请求的站点与语言
    /// </summary>
    public class RewritePage : Page
    {
        /// <summary>
        /// 站点页面首次使用时启动计划任务
        /// </summary>
        static RewritePage()
        {
            Schedule.EventManager.Start();
        }

        /// <summary>
        /// 响应头带上字符集（Mono 不自动加上），提示信息页不乱码
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            Response.Charset = "utf-8";
            base.OnInit(e);
        }

        /// <summary>
        /// 输出不缩进：Mono 在服务器控件（如 Panel）内按层级加制表符，多行文本框的内容因此多出前导制表符，每次保存累加
        /// </summary>
        protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
        {
            return new HtmlTextWriter(tw, "");
        }

        /// <summary>
        /// "http://" + 当前访问的域名（含非默认端口）
        /// </summary>
        public string HTTPRUSH
        {
            get { return "http://" + Request.Url.Authority.ToLower(); }
        }

        /// <summary>
        /// 文本转成可放进 HTML 与 JS 字符串（alert('…')）的形式
        /// </summary>
        public string HTMLEncode(string text)
        {
            return HttpUtility.HtmlEncode(text ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }

        /// <summary>
        /// 把站点设为后台当前站点（语言为其默认语言）；matched 为 false 时只在尚未设置时设置
        /// </summary>
        public void SetVisitWebLanguage(VisitWebInfo web, bool matched)
        {
            if (web == null)
            {
                return;
            }
            if (matched || CallChannel.WebGroupID < 1)
            {
                CallChannel.SetWebLanguage(web.WebId, web.DefaultLanguageId);
            }
        }
    }
}
