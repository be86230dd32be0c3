using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        private void RegisterScript()
        { 
            Entity.VisitWebInfo info = (Entity.VisitWebInfo)Web.Public.WebInfo.GetVisitInfo();
            string name = Config.AuthorizeConfig.GetClientInfo;
            if (name.StartsWith("www."))
            {
                name = name.Substring(4);
            }
            Entity.WebAuthorize authorizeInfo = new Entity.WebAuthorize();
            // Starts true, and each failed check below only ever sets it false, so a single
            // failure decides the result.
            bool isprd = true;
            if (Config.AuthorizeConfig.GetAuthorizeDic.ContainsKey(name))
            {
                try
                {
                    string authorize = DecryptAuthorize(Config.AuthorizeConfig.GetAuthorizeDic[name]);
                    authorizeInfo = Common.Tool.XmlHelper.Deserialize(typeof(Entity.WebAuthorize), authorize) as Entity.WebAuthorize;
                    if (authorizeInfo.ProductKey != Config.AuthorizeConfig.GetProductKey)
                    {
                        isprd = false;
                    }
                    else if (authorizeInfo.Domain != name)
                    {
                        isprd = false;
                    }
                    else if (authorizeInfo.StartDate > DateTime.Now)
                    {
                        isprd = false;
                    }
                    else if (authorizeInfo.ExpirationDate < DateTime.Now)
                    {
                        isprd = false;
                    }
                    else if (authorizeInfo.LanguageCount < 1)
                    {
                        isprd = false;
                    }
                    else
                    {
                        // The site's total configured languages may not exceed the licensed total,
                        // even if the client language passes the loop below.
                        if (info.LanguageCount > authorizeInfo.LanguageCount)
                        {
                            isprd = false;
                        }
                        // Walks the site's languages in order until it reaches the client
                        // language, whose position must fall within AuthorizeLanguageCount.
                        // Example: with a count of 2 and the client language third in the list, i
                        // reaches 2, 3 > 2, and the check fails.
                        for (int i = 0; i < info.LanguageList.Length; i++)
                        {
                            if (i + 1 > authorizeInfo.AuthorizeLanguageCount)
                            {
                                isprd = false;
                                break;
                            }
                            if (info.LanguageList[i].ToString() == Config.Common.GetClientLanguage.ToString())
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    // A failed decryption or deserialization, or a null record whose properties
                    // are then read, all land here and count as unauthorized.
                    isprd = false;
                }
            }
            else
            {
                isprd = false;
            }
            string title = "Admin";
            if (isprd)
            {
                Entity.VisitWebInfo siteInfo = (Entity.VisitWebInfo)Web.Public.WebInfo.GetVisitInfo();
                if (siteInfo != null)
                {
                    title = string.Concat(siteInfo.WebName, " - Admin");
                }
            }
            StringBuilder script = new StringBuilder();
            // Unauthorized sites get the vendor credit appended to the title.
            script.Append("<title>" + title + (isprd ? "" : " - Power By TALDETRO|www.taldetro.example") + "</title>");
            script.Append("<script src=\"../js/publish.js\" type=\"text/javascript\"><");
            script.Append("/script>");
            script.Append("<script src=\"../js/adminmenu.js\" type=\"text/javascript\"><");
            script.Append("/script>");
            script.Append("<script src=\"../js/artDialog/jquery-1.4.4.min.js\" type=\"text/javascript\"><");
            script.Append("/script>");
            script.Append("<script src=\"../js/artDialog/artDialog.js?skin=aero\" type=\"text/javascript\"><");
            script.Append("/script>");
            script.Append("<script src=\"../js/artDialog/plugins/iframeTools.js\" type=\"text/javascript\"><");
            script.Append("/script>");
            script.Append("<link href=\"../js/artdialog/skins/aero.css\" rel=\"stylesheet\" type=\"text/css\" />");
            if (isprd == false)
            {
                // The AssemblyVersion and NowYear tokens are placeholders replaced just below with
                // the running assembly's version and the current year.
                string footer = "<div style=\"text-align:center;text-align: center;font-size: 12px;color: #666;\">Powered by <a href=\"http://www.taldetro.example\" target=\"_blank\" style=\"color: #666;\">TALDETRO AssemblyVersion</a> \u00a92011-NowYear&nbsp;<a href=\"http://cn.taldetro.example\" target=\"_blank\" style=\"color: #666;\">TALDETRO Inc.</a></div>";
                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                script.Append(footer.Replace("AssemblyVersion", version).Replace("NowYear", DateTime.Now.Year.ToString()));
            }
            this.Response.Write(script.ToString());
            // Ending the response stops the rest of the page's processing, so this markup is
            // everything the client receives for the request.
            this.Response.End();
        }
    }
}
