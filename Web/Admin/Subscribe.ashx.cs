/*
 * Admin-only JSON endpoint that closes, reopens or deletes an email push timer entry in
 * Data.EmailSubscribe, keyed by id, groupid and lang from the query string. ProcessRequest
 * requires an admin login and dispatches on ActionsType. No record is loaded first, so success
 * depends only on the data call reporting affected rows, and the log text has no title.
 */
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using WebSite;

namespace Web.Admin
{
    public partial class Subscribe : IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            ManageBasePage adminAction = new ManageBasePage();
            var ActionsType = Utils.GetQueryStringValue("ActionsType");
            string Result = string.Empty;
            if (adminAction.CheckAdminLogin() == true)
            {
                switch (ActionsType)
                {
                    case "subscribe_status_noshow":
                        Result = Subscribe_NoShow();
                        break;
                    case "subscribe_status_show":
                        Result = Subscribe_Show();
                        break;
                    case "subscribe_delete":
                        Result = Subscribe_Delete();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                Result = "{\"result\":\"0\",\"msg\":\"Login\"}";
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(Result);
        }

        /// <summary>
        /// Closes the entry through EmailSubscribe_Close; the reply echoes the id.
        /// </summary>
        private string Subscribe_NoShow()
        {
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);

            if (Data.EmailSubscribe.EmailSubscribe_Close(id, groupid, lang) > 0)
            {
                AddLog("关闭了邮件推送定时器");
                return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Reverses Subscribe_NoShow through EmailSubscribe_NoClose.
        /// </summary>
        private string Subscribe_Show()
        {
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);

            if (Data.EmailSubscribe.EmailSubscribe_NoClose(id, groupid, lang) > 0)
            {
                AddLog("发布了邮件推送定时器");
                return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Removes the entry. Zero affected rows, as with an unknown id, gives "failed".
        /// </summary>
        private string Subscribe_Delete()
        {
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);

            if (Data.EmailSubscribe.EmailSubscribe_Delete(id, groupid, lang) > 0)
            {
                AddLog("删除了邮件推送定时器");
                return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

    }
}
