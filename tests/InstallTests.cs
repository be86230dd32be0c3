using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 安装向导：每个测试用一份新的站点副本（SiteFixture），经 HTTP 走安装步骤
    /// </summary>
    public class InstallTests
    {
        private readonly CookieContainer _cookies = new CookieContainer();

        /// <summary>
        /// 发送请求（不跟随转向），返回状态码、Location 和内容
        /// </summary>
        private Tuple<int, string, string> Send(SiteFixture site, string path, string form) => new AdminClient(site, _cookies) { Timeout = 120000 }.Send(path, form);

        private static string Form(params string[] pairs) => AdminClient.Pairs(pairs);

        /// <summary>
        /// 第二步选 Access，第三步轮询到全部表建好
        /// </summary>
        private void CreateAccessDb(SiteFixture site)
        {
            var r = Send(site, "Install/Setup2.aspx", Form("dbtype", "2", "accessfile", "cms.mdb", "prefix", "cms_"));
            Assert.True(r.Item1 == 302, r.Item3);
            Assert.EndsWith("/Install/Setup3.aspx", r.Item2);
            Match m = null;
            for (int i = 1; i <= 60; i++)
            {
                string press = Send(site, "Install/Setup3.aspx", "step=" + i).Item3;
                m = Regex.Match(press, @"^进度：正在创建(\d+)/(\d+)(,tables,\((.*?)\))?,error,(.*),end$");
                Assert.True(m.Success, press);
                Assert.Equal("", m.Groups[5].Value);
                if (m.Groups[1].Value == m.Groups[2].Value)
                    break;
                Thread.Sleep(500);
            }
            Assert.Equal(m.Groups[1].Value, m.Groups[2].Value);
            Assert.True(int.Parse(m.Groups[2].Value) > 40);
            // 表建完后线程接着写数据库配置
            for (int i = 0; i < 20 && !File.Exists(Path.Combine(site.Home, "wwwroot/Config/DB.config")); i++)
                Thread.Sleep(500);
        }

        private static object Scalar(DbConnection conn, string sql)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void AccessInstall_FromSetup1ToFinalStep_CreatesAdminAndMenu()
        {
            using (var site = new SiteFixture())
            {
                string www = Path.Combine(site.Home, "wwwroot");
                string host = new Uri(site.Url).Authority;

                var s1 = Send(site, "Install/Setup1.aspx", null);
                Assert.Equal(200, s1.Item1);
                Assert.Contains("系统环境检测 : <font style=\"color:green\">通过", s1.Item3);
                Assert.Contains("Setup2.aspx", s1.Item3);

                Assert.Contains("name=\"accessfile\"", Send(site, "Install/Setup2.aspx", null).Item3);
                CreateAccessDb(site);
                Assert.Contains("<Dbtype>Access</Dbtype>", File.ReadAllText(Path.Combine(www, "Config/DB.config")));

                var get4 = Send(site, "Install/Setup4.aspx", null);
                Assert.Equal(200, get4.Item1);
                Assert.Contains("value=\"" + host + "\"", get4.Item3);

                var s4 = Send(site, "Install/Setup4.aspx", Form("webname", "测试网站", "weburl", host, "webmanage", "admin", "webicp", "ICP-1",
                    "username", "boss", "password", "secret1", "password_two", "secret1", "email", "boss@example.com", "addtest", "1"));
                Assert.True(s4.Item1 == 302, s4.Item3);
                Assert.EndsWith("/Install/Setup5.aspx", s4.Item2);

                var s5 = Send(site, "Install/Setup5.aspx", null);
                Assert.Equal(200, s5.Item1);
                Assert.Contains("测试网站", s5.Item3);
                Assert.Contains("http://" + host + "/admin/", s5.Item3);
                Assert.Contains("boss@example.com", s5.Item3);

                using (DbConnection conn = AdminClient.OpenSqlite(Path.Combine(www, "data/cms.mdb")))
                {
                    Assert.Equal("e52d98c459819a11775936d8dfbb7929", Scalar(conn, "SELECT Password FROM cms_AdminUser WHERE Username='boss'"));
                    Assert.Equal("测试网站", Scalar(conn, "SELECT WebName FROM cms_WebGroup"));
                    Assert.Equal(2L, Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM cms_Channel")));
                }
                // 测试数据的单页栏目随安装生成页面（文件名同导航链接）
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(www, "about/about.html")), 10000));
                string menu = File.ReadAllText(Path.Combine(www, "Config/MenuConfig.xml"));
                Assert.Contains("<LanguageId>1</LanguageId>", menu);
                Assert.Contains("Content/ChannelList.aspx", menu);
                Assert.Contains("<Installation>true</Installation>", File.ReadAllText(Path.Combine(www, "data/WebSite.config")));

                // 安装后第一步、第四步转到网站，第二步转回第一步
                var again = Send(site, "Install/Setup1.aspx", null);
                Assert.Equal(302, again.Item1);
                Assert.Equal("http://" + host + "/", again.Item2.TrimEnd('/') + "/");
                Assert.Equal(302, Send(site, "Install/Setup4.aspx", null).Item1);

                // 以安装的管理员登录，逐个打开首页上的链接（Setup4 写的菜单等）：无 404/500，也不掉回登录页
                Assert.Equal(302, Send(site, "admin/Login.aspx", "username=boss&password=secret1").Item1);
                string home = Send(site, "admin/Index.aspx", null).Item3;
                var links = Regex.Matches(home, "href=\"([^\"#]+)\"").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value))
                    .Where(l => !l.Contains("logout")).ToList();
                Assert.True(links.Count > 60, home);
                Assert.Contains("Sys/TemplateFileList.aspx", links);
                var failed = links.Select(l => Tuple.Create(l, Send(site, "admin/" + l, null)))
                    .Where(r => r.Item2.Item1 == 404 || r.Item2.Item1 >= 500 || r.Item2.Item2.Contains("Login.aspx")).Select(r => r.Item1 + " " + r.Item2.Item1).ToList();
                Assert.Empty(failed);
            }
        }

        [Fact]
        public void Setup4_RefusesMismatchedPasswords()
        {
            using (var site = new SiteFixture())
            {
                CreateAccessDb(site);
                var r = Send(site, "Install/Setup4.aspx", Form("webname", "站", "weburl", "127.0.0.1", "webmanage", "admin", "webicp", "",
                    "username", "admin", "password", "one", "password_two", "two", "email", ""));
                Assert.Equal(200, r.Item1);
                Assert.Contains("两次输入的管理员密码不一致", r.Item3);
                string www = Path.Combine(site.Home, "wwwroot");
                using (DbConnection conn = AdminClient.OpenSqlite(Path.Combine(www, "data/cms.mdb")))
                    Assert.Equal(0L, Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM cms_AdminUser")));
                Assert.Contains("<Installation>false</Installation>", File.ReadAllText(Path.Combine(www, "data/WebSite.config")));
            }
        }

        [Fact]
        public void Setup2_SqlServerNotAnswering_ShowsConnectionError()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int closed = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var site = new SiteFixture())
            {
                var r = Send(site, "Install/Setup2.aspx", Form("dbtype", "1", "server", "127.0.0.1," + closed, "userid", "sa",
                    "password", "x", "dbname", "cms", "prefix", "cms_"));
                Assert.Equal(200, r.Item1);
                Assert.Contains("连接数据库失败：127.0.0.1," + closed, r.Item3);
                Assert.False(File.Exists(Path.Combine(site.Home, "wwwroot/Config/DB.config")));
            }
        }
    }
}
