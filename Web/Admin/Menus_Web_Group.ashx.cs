/*
 * Admin-only JSON endpoint for menu groups: show, hide, delete, add, update and read.
 * ProcessRequest requires an admin login and dispatches on ActionsType. Each handler calls
 * Data.Menus_Web with the id from the query string. Show and hide write status 1 or 0 through
 * Menus_Web_UpdateStatus. The id is kept as the raw query string and echoed back unchanged in msg.
 */
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using WebSite.Admin;

namespace Web.Admin
{
    /// <summary>
    /// Ajax请求动作地址，验证层
    /// </summary>
    public partial class Menus_Web_Group : IHttpHandler, IRequiresSessionState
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
                    case "webgroup_status_noshow":
                        Result = Webgroup_NoShow();
                        break;
                    case "webgroup_status_show":
                        Result = Webgroup_Show();
                        break;
                    case "webgroup_delete":
                        Result = Webgroup_Delete();
                        break;
                    case "webgroup_add":
                        Result = Webgroup_Add();
                        break;
                    case "webgroup_update":
                        Result = Webgroup_Update();
                        break;
                    case "webgroup_getmodel":
                        Result = Webgroup_GetModel();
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
        /// Existence is checked first so the log can name the group. A missing group or zero
        /// affected rows gives "failed".
        /// </summary>
        private string Webgroup_NoShow()
        {
            string id = Utils.GetQueryStringValue("id");
            var info = Data.Menus_Web.Menus_Web_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.Menus_Web.Menus_Web_UpdateStatus(Utils.StrToInt(id,0), 0) > 0)
                {
                    AddLog("隐藏了菜单分组:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";

        }

        /// <summary>
        /// Same as Webgroup_NoShow but writes status 1.
        /// </summary>
        private string Webgroup_Show()
        {
            string id = Utils.GetQueryStringValue("id");
            var info = Data.Menus_Web.Menus_Web_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.Menus_Web.Menus_Web_UpdateStatus(Utils.StrToInt(id, 0), 1) > 0)
                {
                    AddLog("发布了菜单分组:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Deletes through Menus_Web_DeleteByGroup with the group id; success needs at least one
        /// affected row.
        /// </summary>
        private string Webgroup_Delete()
        {
            string id = Utils.GetQueryStringValue("id");
            Entity.Menus_WebInfo info = Data.Menus_Web.Menus_Web_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                int n = Data.Menus_Web.Menus_Web_DeleteByGroup(Utils.StrToInt(id));
                if (n > 0)
                {
                    AddLog("删除了菜单分组:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";

        }

        /// <summary>
        /// 1 is given to StrToInt as the default for status, while the title is taken as posted.
        /// The new id comes back as a long and is returned as msg.
        /// </summary>
        private string Webgroup_Add()
        {
            string title = Utils.GetFormValue("title");
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);

            long result = Data.Menus_Web.Menus_Web_Add(new Menus_WebInfo() { Title = title, Status = status });
            if (result > 0)
            {
                AddLog("添加了菜单分组:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// The update object carries only ID, Title and Status. The reply echoes the raw id string.
        /// </summary>
        private string Webgroup_Update()
        {
            string id = Utils.GetQueryStringValue("id");
            string title = Utils.GetFormValue("title");
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);

            int result = Data.Menus_Web.Menus_Web_Update(new Menus_WebInfo() { ID = Utils.StrToInt(id), Title = title, Status = status });
            if (result > 0)
            {
                AddLog("编辑了菜单分组:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Returns only title and status, as an object literal with bare keys. There is no result
        /// key on success, so the client tells success from failure by whether result is present.
        /// </summary>
        private string Webgroup_GetModel()
        {
            string id = Utils.GetQueryStringValue("id");
            Menus_WebInfo info = Data.Menus_Web.Menus_Web_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                string json = "";
                json = "title:'" + HttpUtility.JavaScriptStringEncode(info.Title) + "',";
                json += "status:" + info.Status + "";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }


    }
            
}
