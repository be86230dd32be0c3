/*
 * Admin-only JSON endpoint for scheduled tasks: show, hide, delete, add, update and run on demand.
 * It implements IReadOnlySessionState, so ASP.NET gives it read-only session access without the
 * exclusive session lock, and its handlers must not write to the session. Handlers read ids from
 * the query string and fields from the post, then call Data.Task. Running tasks also goes through
 * EventManager.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using WebSite.Admin;
using WebSite.Schedule;

namespace Web.Admin
{
    /// <summary>
    /// Ajax请求动作地址，验证层
    /// </summary>
    public partial class Schedule : IHttpHandler, IReadOnlySessionState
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
                    case "schedule_status_noshow":
                        Result = Schedule_NoShow();
                        break;
                    case "schedule_status_show":
                        Result = Schedule_Show();
                        break;
                    case "schedule_delete":
                        Result = Schedule_Delete();
                        break;
                    case "schedule_add":
                        Result = Schedule_Add();
                        break;
                    case "schedule_update":
                        Result = Schedule_Update();
                        break;
                    case "schedule_execute":
                        Result = Schedule_Execute();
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
        /// Loads the task to confirm it exists and to get its title, then hides it by id, groupid
        /// and lang. A missing task or zero affected rows gives "failed".
        /// </summary>
        private string Schedule_NoShow()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            Entity.Task_PlanInfo info = Data.Task.Task_GetModel(id);
            if (info != null)
            {
                if (Data.Task.Task_NoShow(id, groupid, lang) > 0)
                {
                    AddLog("隐藏了计划任务:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same as Schedule_NoShow but calls Task_Show.
        /// </summary>
        private string Schedule_Show()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            Entity.Task_PlanInfo info = Data.Task.Task_GetModel(id);
            if (info != null)
            {
                if (Data.Task.Task_Show(id, groupid, lang) > 0)
                {
                    AddLog("发布了计划任务:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same lookup as Schedule_NoShow, then Task_Delete with id, groupid and lang.
        /// </summary>
        private string Schedule_Delete()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            Entity.Task_PlanInfo info = Data.Task.Task_GetModel(id);
            if (info != null)
            {
                int n = Data.Task.Task_Delete(id, groupid, lang);
                if (n > 0)
                {
                    AddLog("删除了计划任务:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Group and language come from the wid and lang query values, not from the post. The
        /// posted submit_btn_url is stored as Cron after every lowercase "%2b" becomes "+": "0%2b5"
        /// turns into "0+5". "%2B" is left as it is because Replace is case-sensitive. All three
        /// timestamps take the current time, and the new id is returned as msg.
        /// </summary>
        private string Schedule_Add()
        {
            string title = Utils.GetFormValue("title");
            string code = Utils.GetFormValue("code");
            string lx = Utils.GetFormValue("lx");
            string status = Utils.GetFormValue("status");
            string submit_btn_url = Utils.GetFormValue("submit_btn_url");
            submit_btn_url = submit_btn_url.Replace("%2b", "+");
            var taskInfo = new Task_PlanInfo();
            taskInfo.Webgroup_Id = Utils.StrToInt(Utils.GetQueryStringValue("wid"));
            taskInfo.Language_Id = Utils.StrToInt(Utils.GetQueryStringValue("lang"));
            taskInfo.Title = title;
            taskInfo.Code = code;
            taskInfo.LastExecuteTime = DateTime.Now;
            taskInfo.AddTime = DateTime.Now;
            taskInfo.UpdateTime = DateTime.Now;
            taskInfo.Status = Utils.StrToInt(status, 0);
            taskInfo.Cron = submit_btn_url;
            taskInfo.Biaoshi = Utils.GetFormValue("biaoshi");
            taskInfo.Shuoming = Utils.GetFormValue("shuoming");
            taskInfo.TaskType = lx;

            int result = Data.Task.Task_Add(taskInfo);
            if (result > 0)
            {
                AddLog("添加了计划任务:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Applies the same "%2b" replacement as Schedule_Add. Code, Biaoshi and the group and
        /// language ids are not part of the update object.
        /// </summary>
        private string Schedule_Update()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            string title = Utils.GetFormValue("title");
            string lx = Utils.GetFormValue("lx");
            string status = Utils.GetFormValue("status");
            string submit_btn_url = Utils.GetFormValue("submit_btn_url");
            string shuoming = Utils.GetFormValue("shuoming");
            submit_btn_url = submit_btn_url.Replace("%2b", "+");

            int result = Data.Task.Task_Update(new Entity.Task_PlanInfo() { ID = id, Title = title, UpdateTime = DateTime.Now, Status = Utils.StrToInt(status, 0), Cron = submit_btn_url, Shuoming = shuoming, TaskType = lx });
            if (result > 0)
            {
                AddLog("编辑了计划任务:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Runs tasks from a comma-separated list of codes in the query string, for example "a,b".
        /// Task_AdminFunction receives the whole string. Only if it affects rows is
        /// EventManager.SaveTaskToConfig called, followed by EventManager.Execute with the split
        /// codes ["a","b"]. A blank codes value or zero affected rows gives "failed" without
        /// calling EventManager.
        /// </summary>
        private string Schedule_Execute()
        {
            string codes = Utils.GetQueryStringValue("codes");
            if (!string.IsNullOrWhiteSpace(codes))
            {

                int result = Data.Task.Task_AdminFunction(codes);
                if (result > 0)
                {
                    EventManager.SaveTaskToConfig();
                    string[] c = codes.Split(',');
                    EventManager.Execute(c);
                    AddLog("执行了计划任务(" + codes + ")");
                    return "{\"result\":\"1\",\"msg\":\"ok\"}";
                }
                else
                {
                    return "{\"result\":\"0\",\"msg\":\"failed\"}";
                }
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }
    }
}
