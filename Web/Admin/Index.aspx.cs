/*
 * Admin landing page that redirects visitors with no admin session to login, then shows the menu
 * and plugin list and runs an optional Action from the query string.
 */
using System;
using System.Web.UI;

namespace Web.Admin
{
    public partial class Index : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string value;
            if (Session["AdminUserId"] == null)
            {
                Response.Redirect("Login.aspx?ActionUrl=" + Page.Request.ServerVariables["SCRIPT_NAME"]);
                // Returning here keeps the menu, plugin list and actions from running without a
                // session.
                return;
            }
            ShowMenu();
            LoadPluginList();
            value = Request.QueryString["Action"];
            if (value != null)
            {
                // RemoveCache flushes the cache service, ClearCookie calls CleanCookie, and any
                // other value does nothing.
                if (value != "RemoveCache")
                {
                    if (value == "ClearCookie")
                    {
                        CleanCookie();
                    }
                }
                else
                {
                    global::Cache.CMSCache.GetCacheService().FlushAll();
                }
            }
        }

        /// <summary>
        /// Gives the admin id as text, or an empty string when AdminId is null.
        /// </summary>
        protected string AdminID()
        {
            var dataRow = AdminId;
            if (dataRow != null)
            {
                return dataRow.Value.ToString();
            }

            return "";
        }
    }
}
