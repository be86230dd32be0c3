using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 分页基类：生成指定地址的分页链接（方法形式的 AdminPageList）
    /// </summary>
    public class PagerBase
    {
        private int pagesize;
        private int pageno;

        /// <summary>
        /// 记录总数
        /// </summary>
        public int Itemcount { get; set; }

        /// <summary>
        /// 客户端请求的页码（查询串 pageno）
        /// </summary>
        public int ClientCurrentPage { get; set; }

        /// <summary>
        /// 客户端设定的每页条数（Cookie）
        /// </summary>
        public int ClientPageSize { get; set; }

        /// <summary>
        /// 每页条数：显式设置的值，否则客户端设定，否则 20
        /// </summary>
        public int Pagesize
        {
            get { return pagesize > 0 ? pagesize : (ClientPageSize > 0 ? ClientPageSize : 20); }
            set { pagesize = value; }
        }

        /// <summary>
        /// 总页数（至少 1）
        /// </summary>
        public int Pagecount
        {
            get { return Itemcount <= 0 || Pagesize <= 0 ? 1 : (Itemcount + Pagesize - 1) / Pagesize; }
        }

        /// <summary>
        /// 当前页码：显式设置的值，否则客户端请求的页码，限定在 1..Pagecount
        /// </summary>
        public int Pageno
        {
            get { return Math.Max(1, Math.Min(pageno > 0 ? pageno : ClientCurrentPage, Pagecount)); }
            set { pageno = value; }
        }

        /// <summary>
        /// 以 url 为基础生成分页链接 HTML（页码参数 pageno）
        /// </summary>
        public string AdminPageList(string url)
        {
            string baseUrl = PageUrlPrefix(url);
            int count = Pagecount, no = Pageno;
            StringBuilder sb = new StringBuilder("<div class=\"pager\">");
            sb.AppendFormat("<span>共 {0} 条记录 页次 {1}/{2} 每页 {3} 条</span> ", Itemcount, no, count, Pagesize);
            AppendLink(sb, baseUrl, 1, "首页", no > 1);
            AppendLink(sb, baseUrl, no - 1, "上一页", no > 1);
            for (int i = Math.Max(1, no - 4); i <= Math.Min(count, no + 4); i++)
            {
                AppendLink(sb, baseUrl, i, i.ToString(), i != no);
            }
            AppendLink(sb, baseUrl, no + 1, "下一页", no < count);
            AppendLink(sb, baseUrl, count, "尾页", no < count);
            return sb.Append("</div>").ToString();
        }

        /// <summary>
        /// 去掉地址中原有的 pageno 参数，返回可直接接页码的前缀
        /// </summary>
        private static string PageUrlPrefix(string url)
        {
            string u = Regex.Replace(url ?? "", @"([?&])pageno=[^&#]*&?", "$1", RegexOptions.IgnoreCase).TrimEnd('&', '?');
            return u + (u.Contains("?") ? "&" : "?") + "pageno=";
        }

        /// <summary>
        /// 追加一个链接（不可用时为无链接的 span）
        /// </summary>
        private static void AppendLink(StringBuilder sb, string baseUrl, int page, string text, bool enabled)
        {
            if (enabled)
            {
                sb.AppendFormat("<a href=\"{0}{1}\">{2}</a> ", baseUrl, page, text);
            }
            else
            {
                sb.AppendFormat("<span class=\"current\">{0}</span> ", text);
            }
        }
    }

    /// <summary>
    /// 后台列表分页
    /// </summary>
    public class Pager : PagerBase
    {
        /// <summary>
        /// 当前请求地址的分页链接 HTML
        /// </summary>
        public new string AdminPageList
        {
            get { return base.AdminPageList(Utils.GetCurrentPageUrl()); }
        }
    }
}
