using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 按 README 的方式（start.sh）启动网站，供经 HTTP 的测试共用
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string RepoRoot = FindRoot();
        public readonly string Url;

        /// <summary>
        /// 本次测试用的网站目录（start.sh 和 wwwroot 的新副本）
        /// </summary>
        public readonly string Home;
        private readonly Process _site;

        public SiteFixture()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            Home = Path.Combine(Path.GetTempPath(), "cms-site-" + port);
            Process.Start("cp", "-r " + RepoRoot + "/wwwroot " + RepoRoot + "/start.sh " + Directory.CreateDirectory(Home).FullName).WaitForExit();
            // 测试运行前已构建，标记为已构建，免得 start.sh 在测试中重新构建
            File.WriteAllText(Path.Combine(Home, "wwwroot/bin/.built"), "");
            _site = Process.Start(new ProcessStartInfo("bash", "start.sh " + port)
            {
                WorkingDirectory = Home,
                UseShellExecute = false
            });
            for (int i = 0; i < 120 && Get("Web.config") == null; i++)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// GET 一个页面，返回状态码和内容；连接不上时返回 null
        /// </summary>
        public Tuple<int, string> Get(string path)
        {
            var req = (HttpWebRequest)WebRequest.Create(Url + path);
            req.AllowAutoRedirect = false;
            req.Timeout = 60000;
            try
            {
                using (var resp = (HttpWebResponse)req.GetResponse())
                    return Tuple.Create((int)resp.StatusCode, new StreamReader(resp.GetResponseStream()).ReadToEnd());
            }
            catch (WebException e) when (e.Response is HttpWebResponse r)
            {
                return Tuple.Create((int)r.StatusCode, new StreamReader(r.GetResponseStream()).ReadToEnd());
            }
            catch (WebException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + _site.Id).WaitForExit();
            _site.WaitForExit(10000);
            Directory.Delete(Home, true);
        }

        /// <summary>
        /// 仓库中 wwwroot 下的文件
        /// </summary>
        public static string WebFile(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "wwwroot")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "wwwroot", path);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }
}
