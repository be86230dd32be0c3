/*
 * Admin-only JSON endpoint for application modules: show, hide, delete, add, update and read.
 * ProcessRequest requires an admin login and dispatches on ActionsType. Handlers read the id from
 * the query string and the fields from the post, then call Data.WebModule. Show and hide write 1
 * or 0 to the column named "Status" through WebModule_UpdateStatus. Replies carry result "1" with
 * an id, or "0" with "failed".
 */
using System;
using System.Data;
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
    public partial class Module : IHttpHandler, IRequiresSessionState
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
                    case "module_status_noshow":
                        Result = Module_NoShow();
                        break;
                    case "module_status_show":
                        Result = Module_Show();
                        break;
                    case "module_delete":
                        Result = Module_Delete();
                        break;
                    case "module_add":
                        Result = Module_Add();
                        break;
                    case "module_update":
                        Result = Module_Update();
                        break;
                    case "module_getmodel":
                        Result = Module_GetModel();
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
        /// Loads the module to confirm it exists and to get its title for the log, then sets Status
        /// to 0. A missing module or zero affected rows gives "failed".
        /// </summary>
        private string Module_NoShow()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule info = Data.WebModule.WebModule_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.WebModule.WebModule_UpdateStatus(Utils.StrToInt(id), "Status", 0) > 0)
                {
                    AddLog("隐藏了应用模块:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";


        }
        /// <summary>
        /// Same as Module_NoShow but writes 1.
        /// </summary>
        private string Module_Show()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule info = Data.WebModule.WebModule_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.WebModule.WebModule_UpdateStatus(Utils.StrToInt(id), "Status", 1) > 0)
                {
                    AddLog("发布了应用模块:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";

        }
        /// <summary>
        /// The lookup before the delete supplies the title for the log; success needs affected rows
        /// from WebModule_Delete.
        /// </summary>
        private string Module_Delete()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule info = Data.WebModule.WebModule_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                int n = Data.WebModule.WebModule_Delete(Utils.StrToInt(id));
                if (n > 0)
                {
                    AddLog("删除了应用模块:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Guid is generated by Utils.PagerGuid and Code by Utils.GetGuid, so neither is taken from
        /// the post. A single DateTime.Now is captured so SortTime and UpdateTime are equal on the
        /// new row. status is given 1 as StrToInt's default and the other integers 0. The id from
        /// WebModule_Add comes back as msg.
        /// </summary>
        private string Module_Add()
        {
            DateTime now = DateTime.Now;
            string title = Utils.GetFormValue("title");
            string img = Utils.GetFormValue("img_src");
            string des = Utils.GetFormValue("des");
            string url = Utils.GetFormValue("url");
            int isadmin = Utils.StrToInt(Utils.GetFormValue("isadmin"), 0);
            int issystem = Utils.StrToInt(Utils.GetFormValue("issystem"), 0);
            int displayorder = Utils.StrToInt(Utils.GetFormValue("displayorder"), 0);
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);
            int parent = Utils.StrToInt(Utils.GetFormValue("parent"), 0);

            long result = Data.WebModule.WebModule_Add(new Entity.WebModule() { Guid=Utils.PagerGuid(), Code = Utils.GetGuid(), Title = title, TitleImg = img, Des = des, WebUrl = url, IsAdmin = isadmin, IsSystem = issystem, Status = status, Parent = parent, SortTime = now, UpdateTime = now, DisplayOrder = displayorder });
            if (result > 0)
            {
                AddLog("添加了应用模块:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Returns the editable module fields as an object literal with bare keys. Strings are
        /// escaped with JavaScriptStringEncode, and the flags, order and parent are written as raw
        /// numbers. There is no result key on success.
        /// </summary>
        private string Module_GetModel()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule info = Data.WebModule.WebModule_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                string json = "";
                json = "title:'" + HttpUtility.JavaScriptStringEncode(info.Title) + "',";
                json += "img_src:'" + HttpUtility.JavaScriptStringEncode(info.TitleImg) + "',";
                json += "des:'" + HttpUtility.JavaScriptStringEncode(info.Des) + "',";
                json += "url:'" + HttpUtility.JavaScriptStringEncode(info.WebUrl) + "',";
                json += "isadmin:" + info.IsAdmin + ",";
                json += "issystem:" + info.IsSystem + ",";
                json += "displayorder:" + info.DisplayOrder + ",";
                json += "parent:" + info.Parent + ",";
                json += "status:" + info.Status + "";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Guid, Code and SortTime are not set on the update object, so an edit sends the editable
        /// fields plus a fresh UpdateTime. The reply echoes the raw id string.
        /// </summary>
        private string Module_Update()
        {
            DateTime now = DateTime.Now;
            string id = Utils.GetQueryStringValue("id");
            string title = Utils.GetFormValue("title");
            string img = Utils.GetFormValue("img_src");
            string des = Utils.GetFormValue("des");
            string url = Utils.GetFormValue("url");
            int isadmin = Utils.StrToInt(Utils.GetFormValue("isadmin"), 0);
            int issystem = Utils.StrToInt(Utils.GetFormValue("issystem"), 0);
            int displayorder = Utils.StrToInt(Utils.GetFormValue("displayorder"), 0);
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);
            int parent = Utils.StrToInt(Utils.GetFormValue("parent"), 0);

            int result = Data.WebModule.WebModule_Update(new Entity.WebModule() { Title = title,ID=Utils.StrToInt(id), TitleImg = img, Des = des, WebUrl = url, IsAdmin = isadmin, IsSystem = issystem, Status = status, Parent = parent, UpdateTime = now, DisplayOrder = displayorder });
            if (result > 0)
            {
                AddLog("编辑了应用模块:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }
    }
}
