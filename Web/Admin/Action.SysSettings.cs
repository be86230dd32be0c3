/*
 * Admin request handlers for site settings, each reading its inputs through RequestHelper and
 * answering with plain text or JSON through ResponseWrite. The first sends a test email using SMTP
 * settings taken from the request. The second rebuilds the stored authorization code list and
 * clears its cache. The last two write and read the comma-separated list of field names a module
 * shows in its list view, both scoped to the current site and language.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common;
using Entity;
using WebSite;
using Data;
using Config;
using System.Collections.Generic;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Builds the SMTP settings only from request parameters, with the port defaulting to 25,
        /// and reports success or failure from the boolean that SendEmail returns.
        /// </summary>
        private void emailTest(HttpContext context)
        {
            EmailInfo emailInfo = new EmailInfo();
            emailInfo.SmtpServer = RequestHelper.GetString("smtpserver");
            emailInfo.UserName = RequestHelper.GetString("username");
            emailInfo.Password = RequestHelper.GetString("password");
            // This assignment runs after the one from "smtpserver", so the "smtp" parameter's
            // value is the one left in SmtpServer.
            emailInfo.SmtpServer = RequestHelper.GetString("smtp");
            emailInfo.Port = RequestHelper.GetInt("port", 25);
            emailInfo.FromEmail = RequestHelper.GetString("fromemail");

            if (EmailHelper.SendEmail(emailInfo, RequestHelper.GetString("toemail"), "测试邮件", "这是一封测试邮件。"))
            {
                ResponseWrite("邮件发送成功！");
                return;
            }
            ResponseWrite("邮件发送失败！");
        }

        /// <summary>
        /// Keeps each configured code whose admin WebAuthorize row has an EntityID equal to id as a
        /// string. For example, with codes A (EntityID 5) and B (EntityID 7) and id "5", the saved
        /// list is [A]. The result replaces Authorizelist entirely.
        /// </summary>
        private void authorizeSave(HttpContext context)
        {
            CheckLogin();
            List<AuthorizeCodeInfo> list = new List<AuthorizeCodeInfo>();
            string id = context.Request.Params["id"];
            if (string.IsNullOrEmpty(id)) id = "";
            if (id == "") ResponseWrite("参数错误！");

            foreach (AuthorizeCodeInfo info in Config.AuthorizeConfig.GetAuthorizelist)
            {
                // Any failure for one code, including a missing row that leaves model null, skips
                // that code instead of stopping the save.
                try
                {
                    WebAuthorize model = (WebAuthorize)DataFactory.GetDataAccess(typeof(WebAuthorize)).GetModel("AuthorizeCode='" + SqlFilter(info.CodeText) + "' and EntityType='admin'");
                    if (Convert.ToString(model.EntityID) == id) list.Add(info);
                }
                catch
                {
                }
            }
            AuthorizeConfigInfo config = Config.AuthorizeConfig.GetConfig();
            // With no stored config, a new one is created so Save still writes the list.
            if (config == null) config = new AuthorizeConfigInfo();
            config.Authorizelist = list;
            config.Save();
            // Cleared after Save so later reads of GetAuthorizelist load the new list.
            Config.AuthorizeConfig.ClearCache();
            ResponseWrite("保存成功！");
        }

        private void editModel(HttpContext context)
        {
            CheckAuthorize("module_edit");
            int moduleID = RequestHelper.GetInt("moduleid");
            if (moduleID < 1) ResponseWrite("参数错误！");
            // Wrapping the list in commas makes IndexOf match whole names only. For "Title,Date",
            // the field "Tit" is searched as ",Tit," and is not found.
            string fields = "," + RequestHelper.GetString("fields") + ",";
            ModuleInfo moduleInfo = ModuleManager.LoadModuleByID(moduleID);
            if (moduleInfo == null)
            {
                ResponseWrite("模块不存在！");
                return;
            }
            if (moduleInfo.SiteID != WebSiteDictionary.CurrentSiteID || moduleInfo.LanguageID != WebSiteDictionary.CurrentLanguageID) ResponseWrite("没有权限！");

            ArrayList list = new ArrayList();
            IList<Entity.Module_FieldInfo> fieldList = WebSite.WebSiteDictionary.GetModuleFieldsList(moduleID);
            foreach (Entity.Module_FieldInfo fieldInfo in fieldList)
            {
                // The stored order follows the module's field list, not the request, and names
                // that are not fields of the module are dropped.
                if (fields.IndexOf("," + fieldInfo.FieldName + ",") > -1) list.Add(fieldInfo.FieldName);
            }
            // When nothing matches, ID is stored so ListFields is never empty.
            if (list.Count < 1) list.Add("ID");

            moduleInfo.ListFields = string.Join(",", list.ToArray());
            if (ModuleManager.UpdateModule(moduleInfo) > 0) ResponseWrite("保存成功！");
            else ResponseWrite("保存失败！");
        }

        private void modulelist(HttpContext context)
        {
            CheckAuthorize("module_edit");
            int moduleID = RequestHelper.GetInt("moduleid");
            if (moduleID < 1) ResponseWrite("参数错误！");
            ModuleInfo moduleInfo = ModuleManager.LoadModuleByID(moduleID);
            if (moduleInfo == null)
            {
                ResponseWrite("模块不存在！");
                return;
            }
            if (moduleInfo.SiteID != WebSiteDictionary.CurrentSiteID || moduleInfo.LanguageID != WebSiteDictionary.CurrentLanguageID) ResponseWrite("没有权限！");

            // An empty ListFields stays "", so every field reports Checked false.
            string listFields = string.IsNullOrEmpty(moduleInfo.ListFields) ? "" : "," + moduleInfo.ListFields + ",";
            IList<Entity.Module_FieldInfo> fieldList = WebSite.WebSiteDictionary.GetModuleFieldsList(moduleID);
            StringBuilder strJson = new StringBuilder();
            strJson.Append("[");
            int index = 1;
            foreach (Entity.Module_FieldInfo fieldInfo in fieldList)
            {
                // Double quotes in Caption are escaped with a backslash. Checked uses the same
                // comma-wrapped whole-name match as editModel.
                strJson.Append("{\"FieldName\":\"" + fieldInfo.FieldName + "\",\"Caption\":\"" + fieldInfo.Caption.Replace("\"", "\\\"") + "\",\"Checked\":" + (listFields.IndexOf("," + fieldInfo.FieldName + ",") > -1 ? "true" : "false") + "}");
                // index counts from 1, so a comma follows every item except the last.
                if (index < fieldList.Count) strJson.Append(",");
                index++;
            }
            strJson.Append("]");
            ResponseWrite(strJson.ToString());
        }
    }
}
