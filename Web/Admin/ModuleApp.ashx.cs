/*
 * Admin-only JSON endpoint for system applications: show, hide, delete, add, update and read.
 * ProcessRequest requires an admin login and dispatches on ActionsType. Handlers read the id from
 * the query string and the fields from the post, then call Data.WebModule_App. Show and hide write
 * 1 or 0 to the column named "Status". Replies carry result "1" with an id, or "0" with "failed".
 */
using System;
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
    public partial class ModuleApp : IHttpHandler, IRequiresSessionState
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
                    case "moduleapp_status_noshow":
                        Result = Moduleapp_NoShow();
                        break;
                    case "moduleapp_status_show":
                        Result = Moduleapp_Show();
                        break;
                    case "moduleapp_delete":
                        Result = Moduleapp_Delete();
                        break;
                    case "moduleapp_add":
                        Result = Moduleapp_Add();
                        break;
                    case "moduleapp_update":
                        Result = Moduleapp_Update();
                        break;
                    case "moduleapp_getmodel":
                        Result = Moduleapp_GetModel();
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
        /// Loads the application to confirm it exists and to get its title for the log, then sets
        /// Status to 0.
        /// </summary>
        private string Moduleapp_NoShow()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule_App info = Data.WebModule_App.WebModule_App_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.WebModule_App.WebModule_App_UpdateStatus(Utils.StrToInt(id), "Status", 0) > 0)
                {
                    AddLog("隐藏了系统应用:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same as Moduleapp_NoShow but writes 1.
        /// </summary>
        private string Moduleapp_Show()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule_App info = Data.WebModule_App.WebModule_App_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.WebModule_App.WebModule_App_UpdateStatus(Utils.StrToInt(id), "Status", 1) > 0)
                {
                    AddLog("发布了系统应用:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";

        }

        /// <summary>
        /// Deletes by id after the lookup that supplies the log title; success needs affected rows.
        /// </summary>
        private string Moduleapp_Delete()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule_App info = Data.WebModule_App.WebModule_App_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                int n = Data.WebModule_App.WebModule_App_Delete(Utils.StrToInt(id));
                if (n > 0)
                {
                    AddLog("删除了系统应用:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Code is taken from the post here. DateTime.Now is read separately for SortTime and
        /// UpdateTime, so the two values can differ slightly. status is given 1 as StrToInt's
        /// default. The id from WebModule_App_Add is returned as msg.
        /// </summary>
        private string Moduleapp_Add()
        {
            string title = Utils.GetFormValue("title");
            string code = Utils.GetFormValue("code");
            string img = Utils.GetFormValue("img_src");
            string des = Utils.GetFormValue("des");
            string url = Utils.GetFormValue("url");
            int displayorder = Utils.StrToInt(Utils.GetFormValue("displayorder"), 0);
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);
            int parent = Utils.StrToInt(Utils.GetFormValue("parent"), 0);

            long result = Data.WebModule_App.WebModule_App_Add(new Entity.WebModule_App() { Code = code, Title = title, TitleImg = img, Des = des, WebUrl = url, Status = status, Parent = parent, SortTime = DateTime.Now, UpdateTime = DateTime.Now, DisplayOrder = displayorder });
            if (result > 0)
            {
                AddLog("添加了系统应用:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Returns the application's fields as an object literal with bare keys, including the
        /// code. Numbers are written raw, and there is no result key on success.
        /// </summary>
        private string Moduleapp_GetModel()
        {
            string id = Utils.GetQueryStringValue("id");
            WebModule_App info = Data.WebModule_App.WebModule_App_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                string json = "";
                json = "title:'" + HttpUtility.JavaScriptStringEncode(info.Title) + "',";
                json += "img_src:'" + HttpUtility.JavaScriptStringEncode(info.TitleImg) + "',";
                json += "des:'" + HttpUtility.JavaScriptStringEncode(info.Des) + "',";
                json += "url:'" + HttpUtility.JavaScriptStringEncode(info.WebUrl) + "',";
                json += "displayorder:" + info.DisplayOrder + ",";
                json += "parent:" + info.Parent + ",";
                json += "code:'" + HttpUtility.JavaScriptStringEncode(info.Code) + "',";
                json += "status:" + info.Status + "";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Unlike Module_Update, Code is part of the update, so an edit can change it. SortTime is
        /// not set; UpdateTime takes the current time.
        /// </summary>
        private string Moduleapp_Update()
        {
            string id = Utils.GetQueryStringValue("id");
            string title = Utils.GetFormValue("title");
            string code = Utils.GetFormValue("code");
            string img = Utils.GetFormValue("img_src");
            string des = Utils.GetFormValue("des");
            string url = Utils.GetFormValue("url");
            int displayorder = Utils.StrToInt(Utils.GetFormValue("displayorder"), 0);
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 1);
            int parent = Utils.StrToInt(Utils.GetFormValue("parent"), 0);

            int result = Data.WebModule_App.WebModule_App_Update(new Entity.WebModule_App() { Title = title, ID = Utils.StrToInt(id), Code = code, TitleImg = img, Des = des, WebUrl = url, Status = status, Parent = parent, UpdateTime = DateTime.Now, DisplayOrder = displayorder });
            if (result > 0)
            {
                AddLog("编辑了系统应用:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }
    }
}
