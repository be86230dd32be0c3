/*
 * Admin-only JSON endpoint for menu items: add, update, read, show, hide and delete.
 * ProcessRequest requires an admin login and dispatches on ActionsType to handlers that call the
 * item methods of Data.Menus_Web. Items carry a pid, a gid, an order, a type, a title and an
 * English name. Replies carry result "1" with an id, or "0" with "failed".
 */
using System;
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
    public partial class Menus_Web_Item : IHttpHandler, IRequiresSessionState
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
                    case "menuitem_add":
                        Result = MenusItem_Add();
                        break;
                    case "menuitem_update":
                        Result = MenusItem_Update();
                        break;
                    case "menuitem_getmodel":
                        Result = MenusItem_GetModel();
                        break;
                    case "menuitem_status_noshow":
                        Result = MenusItem_NoShow();
                        break;
                    case "menuitem_status_show":
                        Result = MenusItem_Show();
                        break;
                    case "menuitem_delete":
                        Result = MenusItem_Delete();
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
        /// New items get Depth 0 whatever pid is posted. gid is given 1 as StrToInt's default,
        /// while orders and status are given 0. The id returned by Menus_Web_Item_Add is sent back
        /// as msg.
        /// </summary>
        private string MenusItem_Add()
        {
            string type = Utils.GetFormValue("type");
            int pid = Utils.StrToInt(Utils.GetFormValue("pid"), 0);
            int gid = Utils.StrToInt(Utils.GetFormValue("gid"), 1);
            int orders = Utils.StrToInt(Utils.GetFormValue("orders"), 0);
            string title = Utils.GetFormValue("title");
            string english = Utils.GetFormValue("english");
            int status = Utils.StrToInt(Utils.GetFormValue("status"), 0);

            long result = Data.Menus_Web.Menus_Web_Item_Add(new Menus_ItemInfo() { PID = pid, WebGroup = gid, Depth = 0, Orders = orders, Title = title, English = english, Status = status, Type = type });
            if (result > 0)
            {
                AddLog("添加了菜单:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Returns title, group, order and English name as an object literal with bare keys.
        /// webgroup is quoted, so the client receives it as a string. There is no result key on
        /// success.
        /// </summary>
        private string MenusItem_GetModel()
        {
            string id = Utils.GetQueryStringValue("id");
            Menus_ItemInfo info = Data.Menus_Web.Menus_Web_Item_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                string json = "";
                json = "title:'" + HttpUtility.JavaScriptStringEncode(info.Title) + "',";
                json += "webgroup:'" + info.WebGroup + "',";
                json += "orders:" + info.Orders + ",";
                json += "english:'" + HttpUtility.JavaScriptStringEncode(info.English) + "',";
                json += "status:1";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Only the title, English name and order are sent. Parent, group, type and status are not
        /// part of the update object, so an edit cannot change them.
        /// </summary>
        private string MenusItem_Update()
        {
            string id = Utils.GetQueryStringValue("id");
            string title = Utils.GetFormValue("title");
            string english = Utils.GetFormValue("english");
            int orders = Utils.StrToInt(Utils.GetFormValue("orders"), 0);

            int result = Data.Menus_Web.Menus_Web_Item_Update(new Menus_ItemInfo() { ID = Utils.StrToInt(id), Title = title, English = english, Orders = orders });
            if (result > 0)
            {
                AddLog("编辑了菜单:" + title);
                return "{\"result\":\"1\",\"msg\":\"" + id.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Sets status 0 after confirming the item exists, and uses the title from that lookup in
        /// the log.
        /// </summary>
        private string MenusItem_NoShow()
        {
            string id = Utils.GetQueryStringValue("id");
            Menus_ItemInfo info = Data.Menus_Web.Menus_Web_Item_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.Menus_Web.Menus_Web_Item_UpdateStatus(Utils.StrToInt(id), 0) > 0)
                {
                    AddLog("隐藏了菜单:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same as MenusItem_NoShow but writes status 1.
        /// </summary>
        private string MenusItem_Show()
        {
            string id = Utils.GetQueryStringValue("id");
            Menus_ItemInfo info = Data.Menus_Web.Menus_Web_Item_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                if (Data.Menus_Web.Menus_Web_Item_UpdateStatus(Utils.StrToInt(id), 1) > 0)
                {
                    AddLog("发布了菜单:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Deletes through Menus_Web_Item_DeleteChildren, keyed by the item id; success needs at
        /// least one affected row.
        /// </summary>
        private string MenusItem_Delete()
        {
            string id = Utils.GetQueryStringValue("id");
            Menus_ItemInfo info = Data.Menus_Web.Menus_Web_Item_GetModel(Utils.StrToInt(id));
            if (info != null)
            {
                int n = Data.Menus_Web.Menus_Web_Item_DeleteChildren(Utils.StrToInt(id));
                if (n > 0)
                {
                    AddLog("删除了菜单:" + info.Title);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }
    }
}
