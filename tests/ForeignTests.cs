using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 编入的其他产品片段：Subscribe.ashx（邮件订阅的关闭、开启、删除）
    /// </summary>
    [Collection("Database")]
    public class ForeignTests : IClassFixture<InstalledSite>
    {
        private readonly SiteFixture _site;

        public ForeignTests(InstalledSite site)
        {
            _site = site.Site;
        }

        /// <summary>
        /// 请求（form 非空时 POST），不跟随跳转；返回内容
        /// </summary>
        private string Send(CookieContainer cookies, string path, string form = null) => new AdminClient(_site, cookies) { Referer = true }.Send(path, form).Item3;

        /// <summary>
        /// 订阅列表中该邮箱所在行（编号, 是否退订），没有时 null
        /// </summary>
        private Tuple<string, string> Row(CookieContainer cookies, string email)
        {
            Match m = Regex.Match(Send(cookies, "admin/Package/EmailSubscribelist.aspx"), "<tr><td>(\\d+)</td><td>" + Regex.Escape(email) + "</td><td>[^<]*</td><td>(\\w+)</td>");
            return m.Success ? Tuple.Create(m.Groups[1].Value, m.Groups[2].Value) : null;
        }

        [Fact]
        public void Subscribe_ClosesOpensAndDeletes_OnlyForLoggedInAdmin()
        {
            var admin = new CookieContainer();
            Send(admin, "admin/Login.aspx", "username=admin&password=admin888");
            new AdminClient(_site, admin) { Referer = true }.Post("admin/Package/EmailSubscribeAdd.aspx", "txbEmail=sub12%40example.com&txbNickName=sub12");
            var row = Row(admin, "sub12@example.com");
            Assert.Equal("False", row.Item2);
            string id = row.Item1;

            Assert.Contains("Login", Send(new CookieContainer(), "admin/Subscribe.ashx?ActionsType=subscribe_delete&id=" + id));
            Assert.Contains("\"result\":\"1\"", Send(admin, "admin/Subscribe.ashx?ActionsType=subscribe_status_noshow&id=" + id));
            Assert.Equal("True", Row(admin, "sub12@example.com").Item2);
            Assert.Contains("\"result\":\"1\"", Send(admin, "admin/Subscribe.ashx?ActionsType=subscribe_status_show&id=" + id));
            Assert.Equal("False", Row(admin, "sub12@example.com").Item2);
            Assert.Contains("\"result\":\"1\"", Send(admin, "admin/Subscribe.ashx?ActionsType=subscribe_delete&id=" + id));
            Assert.Null(Row(admin, "sub12@example.com"));
            Assert.Contains("\"result\":\"0\"", Send(admin, "admin/Subscribe.ashx?ActionsType=subscribe_delete&id=" + id));
        }
    }
}
