// 在线升级服务器的替身（stand-in for the product's online-upgrade server）：只在 127.0.0.1 上答复
// GET /Update.aspx?host=<域名>&version=<主.次.生成[.修订]>，返回该版本的升级包 zip（内含 upgrade/<版本>.txt，
// Action.ashx?action=Update 把它解压后复制到站点根目录；不是真的产品下载，不覆盖站点文件）；其他请求答复 404。
// 站点经 Web.config appSettings 的 UpdateUrl 指向它。测试在进程内启动它；单独运行：
//   mcs -r:System.IO.Compression stubs/Upgrade/UpgradeServer.cs -out:/tmp/upgrade.exe && mono /tmp/upgrade.exe 8091
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs
{
    /// <summary>
    /// 升级服务器替身：HttpListener 监听 http://127.0.0.1:端口/
    /// </summary>
    public sealed class UpgradeServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>
        /// 在 127.0.0.1 的端口上开始答复
        /// </summary>
        public UpgradeServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/Update.aspx";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 升级地址（填到站点的 UpdateUrl）
        /// </summary>
        public string Url { get; private set; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try
                {
                    c = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string version = c.Request.QueryString["version"] ?? "";
                if (c.Request.Url.AbsolutePath != "/Update.aspx" || !Regex.IsMatch(version, @"^\d+(\.\d+){2,3}$"))
                {
                    c.Response.StatusCode = 404;
                    c.Response.Close();
                    continue;
                }
                byte[] zip = Package(version, c.Request.QueryString["host"] ?? "");
                c.Response.ContentType = "application/zip";
                c.Response.OutputStream.Write(zip, 0, zip.Length);
                c.Response.Close();
            }
        }

        /// <summary>
        /// 升级包：zip 内一个文件 upgrade/版本.txt
        /// </summary>
        public static byte[] Package(string version, string host)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("upgrade/" + version + ".txt").Open(), new UTF8Encoding(false)))
            {
                w.Write("upgrade " + version + " for " + host);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// 单独运行：参数为端口（默认 8091），回车退出
        /// </summary>
        public static void Main(string[] args)
        {
            using (UpgradeServer server = new UpgradeServer(args.Length > 0 ? int.Parse(args[0]) : 8091))
            {
                Console.WriteLine(server.Url);
                Console.ReadLine();
            }
        }
    }
}
