using System;
using System.Web;
using System.Net;
using System.IO;
using System.Web.SessionState;
using Web;
using Config;
using Data;
using Common;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        private void _DelFile(HttpContext context)
        {
            int id = 0;
            string filename = "";
            if (WebConn.Request["id"] != null)
            {
                id = WebConn.Request["id"].StrToInt(0);
                if (id > 0)
                {
                    EAE.DelFile(id, Globals.ManageSession(), Globals.ManageSessionString());
                    return;
                }
            }
            filename = (string)WebConn.Request["filename"];
            if (WebConn.CheckStr(filename))
            {
                EASE.DelFile(filename, Globals.ManageSession(), Globals.ManageSessionString());
                return;
            }
            WebConn.ResponseEnd("-1");
        }
        private void _ShowFileSrc(HttpContext context)
        {
            int id = 0;
            string filename = "";
            if (WebConn.Request["id"] != null)
            {
                id = WebConn.Request["id"].StrToInt(0);
                if (id > 0)
                {
                    EAE.ShowFileSrc(id, Globals.ManageSession(), Globals.ManageSessionString());
                    return;
                }
            }
            filename = (string)WebConn.Request["filename"];
            if (WebConn.CheckStr(filename))
            {
                EASE.ShowFileSrc(filename, Globals.ManageSession(), Globals.ManageSessionString());
            }
            else
            {
                WebConn.ResponseEnd("-1");
            }
        }
        private void _GetPicFromUrl(HttpContext context)
        {
            string fileName = string.Concat(new string[]
			{
				DateTime.Now.ToString("yyyyMMdd"),
				"/",
				Customer.CreateGuid36(),
				".",
				WebConn.Request["filetype"]
			});
            string s = WebConn.Request["imgurl"] + "?date=" + DateTime.Now.ToString();
            Uri address = new Uri(s);
            if (!_IsPublicHttpUrl(address))
            {
                WebConn.ResponseEnd("-1");
                return;
            }
            WebClient webClient = new WebClient();
            byte[] value = webClient.DownloadData(address);
            webClient.Dispose();
            MemoryStream stream = new MemoryStream(value);
            EASE.Upload(WebConn.Response, stream, fileName, Globals.ManageSession(), Globals.ManageSessionString());
        }
        private static bool _IsPublicHttpUrl(Uri address)
        {
            if (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps)
                return false;
            IPAddress[] ips;
            try { ips = Dns.GetHostAddresses(address.DnsSafeHost); }
            catch { return false; }
            if (ips.Length == 0)
                return false;
            foreach (IPAddress ip in ips)
            {
                if (IPAddress.IsLoopback(ip) || ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal || ip.Equals(IPAddress.IPv6Any))
                    return false;
                byte[] b = ip.GetAddressBytes();
                if (b.Length == 16)
                {
                    if ((b[0] & 0xfe) == 0xfc)
                        return false;
                    bool mapped = b[10] == 0xff && b[11] == 0xff;
                    for (int i = 0; i < 10 && mapped; i++)
                        mapped = b[i] == 0;
                    if (!mapped)
                        continue;
                    b = new byte[] { b[12], b[13], b[14], b[15] };
                }
                if (b[0] == 0 || b[0] == 10 || b[0] == 127 || (b[0] == 169 && b[1] == 254)
                    || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168))
                    return false;
            }
            return true;
        }
    }
}
