using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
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
        private string Send(CookieContainer cookies, string path, string form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(_site.Url + path);
            req.AllowAutoRedirect = false;
            req.CookieContainer = cookies;
            req.Timeout = 60000;
            if (form != null)
            {
                req.Method = "POST";
                req.Referer = _site.Url + path;
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            try
            {
                using (var resp = req.GetResponse())
                    return new StreamReader(resp.GetResponseStream()).ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                return new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
            }
        }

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
            string page = Send(admin, "admin/Package/EmailSubscribeAdd.aspx");
            var form = new List<string> { "__EVENTTARGET=lnbBtn", "__EVENTARGUMENT=", "txbEmail=sub12%40example.com", "txbNickName=sub12" };
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"(__VIEWSTATE\\w*|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form.Add(m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)));
            Send(admin, "admin/Package/EmailSubscribeAdd.aspx", string.Join("&", form));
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
