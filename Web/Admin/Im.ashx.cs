/*
 * Admin-only JSON endpoint for instant-messaging entries: add, update, read, show, hide and
 * delete. ProcessRequest requires an admin login and dispatches on ActionsType. Each handler
 * builds or loads an Entity.ImInfo and calls the matching Data.Im method. Show, hide and delete
 * pass group and language ids from the query string along with the entry id. Replies use result
 * "1" with an id as msg, or result "0" with "failed".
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
    public partial class Im : IHttpHandler, IRequiresSessionState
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
                    case "im_add":
                        Result = Im_Add();
                        break;
                    case "im_update":
                        Result = Im_Update();
                        break;
                    case "im_getmodel":
                        Result = Im_GetModel();
                        break;
                    case "im_status_noshow":
                        Result = Im_NoShow();
                        break;
                    case "im_status_show":
                        Result = Im_Show();
                        break;
                    case "im_delete":
                        Result = Im_Delete();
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

        #region 即时通讯编辑
        /// <summary>
        /// Group and language come from posted fields here, not from the query string. Numeric
        /// inputs go through StrToInt or StrToShort with 0 as the second argument. The row id
        /// returned by Im_Add is sent back as msg.
        /// </summary>
        private string Im_Add()
        {
            string Display_order = Utils.GetFormValue("displayOrder", 20);
            string status = Utils.GetFormValue("status", 20);
            short sourceType = Utils.StrToShort(Utils.GetFormValue("source_type"), 0);
            Entity.ImInfo info = new Entity.ImInfo();
            info.WebGroup_Id = Utils.StrToInt(Utils.GetFormValue("group"), 0);
            info.Language_Id = Utils.StrToInt(Utils.GetFormValue("lang"), 0);
            info.Im_title = Utils.GetFormValue("im_title", 100);
            info.Im_code = Utils.GetFormValue("im_code");
            info.Status = Utils.StrToInt(status, 0);
            info.Display_order = Utils.StrToInt(Display_order, 0);
            info.SourceType = sourceType;
            info.SourceUrl = Utils.GetFormValue("source_url");
            info.ProtocolName = Utils.GetFormValue("protocolName");
            info.ProtocolPass = Utils.GetFormValue("protocolPass");
            info.ProtocolUrl = Utils.GetFormValue("protocolUrl");

            int result = Data.Im.Im_Add(info);
            if (result > 0)
            {
                AddLog("添加了即时通讯:" + info.Im_title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Builds the data for the edit form as a JavaScript object literal with bare keys and
        /// single-quoted values. The ID written is the requested id, not a value read from the
        /// record. Display_order is numeric but is quoted, so the client receives a string.
        /// </summary>
        private string Im_GetModel()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Entity.ImInfo info = Data.Im.Im_GetModel(id);
            if (info != null)
            {
                string json = "";
                json = "say:false,";
                json += "error:false,";
                json += "dialogAlert:false,";
                json += "dialogRule:false,";
                json += "ruleText:'请输入*或者有效的*',";
                json += "dialogText:'请输入有效的*',";
                json += "ID:" + id + ",";
                json += "Im_title:'" + HttpUtility.JavaScriptStringEncode(info.Im_title) + "',";
                json += "Im_code:'" + HttpUtility.JavaScriptStringEncode(info.Im_code) + "',";
                json += "Display_order:'" + info.Display_order.ToString() + "',";
                json += "ProtocolName:'" + HttpUtility.JavaScriptStringEncode(info.ProtocolName) + "',";
                json += "ProtocolPass:'" + HttpUtility.JavaScriptStringEncode(info.ProtocolPass) + "',";
                json += "result:'1'";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Builds a new ImInfo from the posted values and the query id; only the properties
        /// assigned below are filled. The reply echoes the query id once Im_Update reports affected
        /// rows.
        /// </summary>
        private string Im_Update()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            string im_title = Utils.GetFormValue("im_title");
            string im_code = Utils.GetFormValue("im_code");
            string Display_order = Utils.GetFormValue("displayOrder", 20);
            string status = Utils.GetFormValue("status", 20);
            short sourceType = Utils.StrToShort(Utils.GetFormValue("source_type"), 0);
            var b = new Entity.ImInfo();
            b.ID = id;
            b.Im_title = im_title;
            b.Im_code = im_code;
            b.Display_order = Utils.StrToInt(Display_order, 0);
            b.Status = Utils.StrToInt(status, 0);
            b.SourceType = sourceType;
            b.SourceUrl = Utils.GetFormValue("source_url");
            b.ProtocolName = Utils.GetFormValue("protocolName");
            b.ProtocolPass = Utils.GetFormValue("protocolPass");
            b.ProtocolUrl = Utils.GetFormValue("protocolUrl");

            int result = Data.Im.Im_Update(b);
            if (result > 0)
            {
                AddLog("编辑了即时通讯:" + im_title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// The entry is loaded first to confirm it exists and to get its title for the log. The
        /// status change itself is keyed by group, language and id.
        /// </summary>
        private string Im_NoShow()
        {
            int group = Utils.StrToInt(Utils.GetQueryStringValue("group"), 0);
            int language = Utils.StrToInt(Utils.GetQueryStringValue("language"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Entity.ImInfo info = Data.Im.Im_GetModel(id);
            if (info != null)
            {
                if (Data.Im.Im_NoShow(group, language, id) > 0)
                {
                    AddLog("隐藏了即时通讯:" + info.Im_title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same flow as Im_NoShow, but calls Im_Show and writes a different log text.
        /// </summary>
        private string Im_Show()
        {
            int group = Utils.StrToInt(Utils.GetQueryStringValue("group"), 0);
            int language = Utils.StrToInt(Utils.GetQueryStringValue("language"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Entity.ImInfo info = Data.Im.Im_GetModel(id);
            if (info != null)
            {
                if (Data.Im.Im_Show(group, language, id) > 0)
                {
                    AddLog("发布了即时通讯:" + info.Im_title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Deletes by id first. Only when that affects rows is the Im_Delete overload that takes
        /// the title called, with the group and language ids from groupid and languageid. The title
        /// comes from the record loaded before deletion, which is why the lookup comes before both
        /// deletes. The second call's result does not change the reply.
        /// </summary>
        private string Im_Delete()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            int group = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int language = Utils.StrToInt(Utils.GetQueryStringValue("languageid"), 0);
            Entity.ImInfo info = Data.Im.Im_GetModel(id);
            if (info != null)
            {
                int n = Data.Im.Im_Delete(id);
                if (n > 0)
                {
                    Data.Im.Im_Delete(info.Im_title, group, language);
                    AddLog("删除了即时通讯:" + info.Im_title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }
        #endregion

    }
}
