/*
 * Handles admin requests for system modules: changing their publish and verify state, removing,
 * deleting, restoring and listing them. Each action reads a single id and an "exportid" id list
 * from the request, writes a log entry, passes the ids to the Module data layer and ends with
 * ResponseWrite. Delete and recover pass the logged-in administrator's name and role to the data
 * layer. Remove checks ownership itself and clears a module's fields and columns before removing
 * the module.
 */
using System;
using System.Web;
using System.Collections;
using Entity;
using Data;
using Common;
using Config;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        private void Module_Publish(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("");
            // The id is read from the posted form only, unlike remove, delete and recover, which
            // use GetRequestInt.
            id = PageValidate.GetFormInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            // Publish, unpublish, verify and unverify have the same body and differ only in the
            // literals passed to AddLog, Module_SetState and ResponseWrite.
            Module_SetState(id, ids, "");
            ResponseWrite("");
        }

        private void Module_UnPublish(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("");
            id = PageValidate.GetFormInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            // Both the single id and the id list go to Module_SetState, which decides how to
            // combine them.
            Module_SetState(id, ids, "");
            ResponseWrite("");
        }

        private void Module_Verify(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("");
            id = PageValidate.GetFormInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            // Same call shape as publish; the third literal is what sets this action apart.
            Module_SetState(id, ids, "");
            ResponseWrite("");
        }

        private void Module_UnVerify(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("");
            id = PageValidate.GetFormInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            // Same call shape as publish; the third literal is what sets this action apart.
            Module_SetState(id, ids, "");
            ResponseWrite("");
        }

        private void Module_Remove(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("");
            id = PageValidate.GetRequestInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            // A positive single id replaces the whole id list, so a request carrying both affects
            // only that id.
            if (id > 0)
            {
                ids = id.ToString();
            }
            // Work starts only when IsNumberIds accepts the list; otherwise nothing is removed,
            // yet the response below is still written.
            if (PageValidate.IsNumberIds(ids))
            {
                string[] idList = Regex.Split(ids, "");
                foreach (string item in idList)
                {
                    id = DataConvert.CLng(item);
                    ModuleInfo module = Module.Module_GetInfo(id);
                    // Modules whose administrator name and role do not both match the current
                    // login are skipped without any error.
                    if (module.AdministratorName == LoginAdministratorName && module.AdministratorRole == LoginAdministratorRole)
                    {
                        // The field count is fetched first and passed to the field search so that
                        // all of this module's fields are requested in one call.
                        int count = DbHelperSQL.GetCount(@"SELECT count(1) FROM Module_Field WHERE moduleId=" + id);
                        IList<Module_FieldInfo> fields = Data.Module_Field.Module_Field_Search_IList(count, count, 1, " And moduleId=" + id, "sortID", "ASC");
                        List<string> fieldIds = new List<string>();
                        foreach (Module_FieldInfo field in fields)
                        {
                            fieldIds.Add(field.Id.ToString());
                        }
                        // Field rows are deleted and their columns dropped before the module
                        // itself is removed; a module with no fields skips straight to
                        // Module_Remove.
                        if (fieldIds.Count > 0)
                        {
                            Data.Module_Field.Module_Field_Delete(PageValidate.Join(fieldIds.ToArray(), ""));
                            Data.Module_Field.Module_Field_DropColumn(PageValidate.Join(fieldIds.ToArray(), ""));
                        }
                        Module.Module_Remove(id);
                    }
                }
            }
            ResponseWrite("");
        }

        private void Module_Delete(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("系统模块：删除");
            id = PageValidate.GetRequestInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            if (id > 0)
            {
                // A positive id takes the single-module overload, and the id list is then ignored.
                Module.Module_Delete(id, LoginAdministratorName, LoginAdministratorRole);
            }
            else if (PageValidate.IsNumberIds(ids))
            {
                // Reached only when no positive id was sent and the list passes IsNumberIds; if
                // neither holds, nothing is deleted but the success message is still sent.
                Module.Module_Delete(ids, LoginAdministratorName, LoginAdministratorRole);
            }
            ResponseWrite("删除成功！");
        }

        /// <summary>
        /// 恢复模块
        /// </summary>
        /// <param name="e"></param>
        private void Module_Recover(HttpContext e)
        {
            int id = 0;
            string ids = "";
            AddLog("系统模块：恢复成出厂设置");
            id = PageValidate.GetRequestInt("id");
            ids = (string)PageValidate.GetRequest("exportid");
            if (id > 0)
            {
                // Mirrors delete: a single positive id takes precedence over the id list.
                Module.Module_Recover(id, LoginAdministratorName, LoginAdministratorRole);
            }
            else if (PageValidate.IsNumberIds(ids))
            {
                Module.Module_Recover(ids, LoginAdministratorName, LoginAdministratorRole);
            }
            ResponseWrite("恢复成功！");
        }


        /// <summary>
        /// 模块列表分页
        /// </summary>
        /// <param name="e"></param>
        private void DataBind(HttpContext e)
        {
            int Index = 0;
            int count = 0;
            Index = PageValidate.GetQueryInt("Index");
            // Fetches the page given by the "Index" query value, using Pager's default page size
            // and ordering by Id descending.
            IList<ModuleInfo> R = Data.Module.Module_Search_IList(0, new Pager().Pagesize, Index, "", "Id", "Desc");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("");
            foreach (ModuleInfo m in R)
            {
                // count lets a separator literal go between rows but not before the first one.
                if (count > 0)
                {
                    sb.Append("");
                }
                // Name and Pattern are HTML-encoded before they are written into the table cells.
                sb.Append("<tr id=\"TableTitleLink\">")
                    .Append("<td bgcolor=\"#FFFFFF\">" + HttpUtility.HtmlEncode(m.Name) + "</td>")
                    .Append("<td bgcolor=\"#FFFFFF\">" + HttpUtility.HtmlEncode(m.Pattern) + "</td>")
                    .Append("</tr> ");
                count++;
            }
            sb.Append("");
            ResponseWrite(sb.ToString());
        }
    }

}
