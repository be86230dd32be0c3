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
            WebClient webClient = new WebClient();
            byte[] value = webClient.DownloadData(address);
            webClient.Dispose();
            MemoryStream stream = new MemoryStream(value);
            EASE.Upload(WebConn.Response, stream, fileName, Globals.ManageSession(), Globals.ManageSessionString());
        }
    }
}
