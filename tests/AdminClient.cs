using System;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Config;
using Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 经 HTTP 访问站点（带 Cookie 容器，不跟随跳转），各测试共用：请求、登录、WebForms 回发、上传
    /// </summary>
    public class AdminClient
    {
        public readonly SiteFixture Site;
        public readonly CookieContainer Cookies;
        public int Timeout = 60000;

        /// <summary>
        /// POST 时带上页面自身地址为 Referer
        /// </summary>
        public bool Referer;

        /// <summary>
        /// 回发前打开的页面须答 200
        /// </summary>
        public bool PageMustLoad;

        public AdminClient(SiteFixture site, CookieContainer cookies = null)
        {
            Site = site;
            Cookies = cookies ?? new CookieContainer();
        }

        /// <summary>
        /// 请求（form 非空时以 UTF-8 表单 POST），不跟随跳转；返回状态码、Location 与内容
        /// </summary>
        public Tuple<int, string, string> Send(string path, string form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            req.AllowAutoRedirect = false;
            req.CookieContainer = Cookies;
            req.Timeout = Timeout;
            if (form != null)
            {
                req.Method = "POST";
                if (Referer)
                    req.Referer = Site.Url + path;
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse r)
            {
                resp = r;
            }
            using (resp)
                return Tuple.Create((int)resp.StatusCode, resp.Headers["Location"] ?? "", new StreamReader(resp.GetResponseStream(), Encoding.UTF8).ReadToEnd());
        }

        public string Get(string path) => Send(path).Item3;

        /// <summary>
        /// 提交后台登录表单
        /// </summary>
        public Tuple<int, string, string> Login(string name = "admin", string password = "admin888") => Send("admin/Login.aspx", "username=" + name + "&password=" + password);

        /// <summary>
        /// 打开页面，带上它的视图状态等隐藏字段点按钮 button，fields 为 名=值&amp;… 的表单内容
        /// </summary>
        public string Post(string path, string fields, string button = "lnbBtn")
        {
            var page = Send(path);
            if (PageMustLoad)
                Assert.True(page.Item1 == 200, path + ": " + page.Item3);
            var sb = new StringBuilder("__EVENTTARGET=" + button + "&__EVENTARGUMENT=");
            foreach (Match m in Regex.Matches(page.Item3, "<input[^>]*type=\"hidden\"[^>]*name=\"(__VIEW\\w+|__EVENTVALIDATION)\"[^>]*value=\"([^\"]*)\""))
                sb.Append("&" + m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)));
            return Send(path, sb + "&" + fields).Item3;
        }

        /// <summary>
        /// 同 Post，表单值按 名, 值, 名, 值… 给出
        /// </summary>
        public string PostBack(string path, string button, params string[] pairs) => Post(path, Pairs(pairs), button);

        /// <summary>
        /// 名, 值, 名, 值… 编成 名=值&amp;…（值经 URL 编码）
        /// </summary>
        public static string Pairs(params string[] pairs)
        {
            var sb = new StringBuilder();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                sb.Append((i > 0 ? "&" : "") + pairs[i] + "=" + Uri.EscapeDataString(pairs[i + 1]));
            return sb.ToString();
        }

        /// <summary>
        /// multipart 上传一个文件（字段名 file），返回内容
        /// </summary>
        public string Upload(string path, string fileName, string contentType, byte[] content)
        {
            string boundary = "----b" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(head, 0, head.Length);
            body.Write(content, 0, content.Length);
            body.Write(tail, 0, tail.Length);
            var req = (HttpWebRequest)WebRequest.Create(Site.Url + path);
            req.Method = "POST";
            req.CookieContainer = Cookies;
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            using (Stream s = req.GetRequestStream())
                body.WriteTo(s);
            using (var resp = req.GetResponse())
                return new StreamReader(resp.GetResponseStream()).ReadToEnd();
        }

        /// <summary>
        /// 打开站点的 SQLite 数据库文件
        /// </summary>
        public static DbConnection OpenSqlite(string file)
        {
            var t = Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756", true);
            var conn = (DbConnection)Activator.CreateInstance(t);
            conn.ConnectionString = "Data Source=" + file;
            conn.Open();
            return conn;
        }
    }

    /// <summary>
    /// 以创始人登录已安装站点的后台页测试：GET/POST、带隐藏字段点按钮、调 Action.ashx
    /// </summary>
    public abstract class AdminPages
    {
        protected readonly SiteFixture _site;
        protected readonly AdminClient _client;

        protected AdminPages(InstalledSite site)
        {
            _site = site.Site;
            _client = new AdminClient(_site);
            Assert.Equal(302, _client.Login().Item1);
        }

        protected Tuple<int, string, string> Send(string path, string form = null) => _client.Send(path, form);

        protected string Get(string path) => _client.Get(path);

        /// <summary>
        /// 打开页面，带上隐藏字段点按钮（或回发 button 控件），fields 为 名=值&amp;… 的表单内容
        /// </summary>
        protected string Post(string path, string fields, string button = "lnbBtn") => _client.Post(path, fields, button);

        /// <summary>
        /// 在站点副本的数据库上执行（测试进程临时改连接串）
        /// </summary>
        protected T OnSiteDb<T>(Func<T> f)
        {
            BaseConfigInfo info = BaseConfig.GetConfig();
            string conn = info.Dbconnectstring;
            info.Dbconnectstring = "Data Source=" + Directory.GetFiles(Path.Combine(_site.Home, "wwwroot", "data"), "shell*.mdb")[0];
            BaseConfig.SaveConfig(info);
            DbHelper.ResetDbProvider();
            try
            {
                return f();
            }
            finally
            {
                info.Dbconnectstring = conn;
                BaseConfig.SaveConfig(info);
                DbHelper.ResetDbProvider();
            }
        }

        protected string Act(string query) => Get("admin/Action.ashx?action=" + query);

        protected static string E(string s) => WebUtility.UrlEncode(s);

        /// <summary>
        /// 列表页中名称所在行的编号（行以 &lt;tr class=…&gt;&lt;td&gt;编号&lt;/td&gt; 开头）
        /// </summary>
        protected int IdOf(string list, string name)
        {
            Match m = Regex.Match(list, "<tr class=\"\\w+\"><td>(?:<a>)?(\\d+)(?:</a>)?</td>(?:(?!</tr>).)*" + Regex.Escape(name), RegexOptions.Singleline);
            Assert.True(m.Success, name + " 不在列表中");
            return int.Parse(m.Groups[1].Value);
        }
    }

    /// <summary>
    /// 本机上的简易 SMTP 服务：逐个接受连接、应答命令，记下收到的每一行
    /// </summary>
    public class SmtpListener : IDisposable
    {
        private readonly TcpListener _server = new TcpListener(IPAddress.Loopback, 0);
        private readonly StringBuilder _received = new StringBuilder();
        private readonly TaskCompletionSource<bool> _first = new TaskCompletionSource<bool>();
        public readonly int Port;

        public SmtpListener()
        {
            _server.Start();
            Port = ((IPEndPoint)_server.LocalEndpoint).Port;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    while (true)
                        try
                        {
                            Serve();
                        }
                        finally
                        {
                            _first.TrySetResult(true);
                        }
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// 第一个连接结束时完成
        /// </summary>
        public System.Threading.Tasks.Task FirstMail => _first.Task;

        public string Received
        {
            get { lock (_received) return _received.ToString(); }
        }

        private void Serve()
        {
            using (TcpClient c = _server.AcceptTcpClient())
            using (var r = new StreamReader(c.GetStream()))
            using (var w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                w.WriteLine("220 test");
                string line;
                bool data = false;
                while ((line = r.ReadLine()) != null)
                {
                    lock (_received) _received.AppendLine(line);
                    if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } continue; }
                    string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpper() : line.ToUpper();
                    if (cmd == "DATA") { data = true; w.WriteLine("354 go"); }
                    else if (cmd == "QUIT") { w.WriteLine("221 bye"); break; }
                    else w.WriteLine("250 ok");
                }
            }
        }

        public void Dispose()
        {
            _server.Stop();
        }
    }
}
