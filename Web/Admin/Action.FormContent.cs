/*
 * Handles admin requests for form content: listing and searching, creating content from form
 * lists, and resetting news flags and answer points. Each handler reads posted fields. Those that
 * change data first call CheckPower, then act on either one numeric id or a comma-separated key
 * list checked by Validate, scoped to the current user and site. Every handler ends with
 * WriteResponse.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using EVDEFEN.Common;
using Entity;
using Data;

namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        private void Action_Page(HttpContext e)
        {
            // The posted page index and key go straight to Action_GetList as its first two
            // arguments.
            int pageIndex = DataConvert.ToInt(e.Request.Form["pageIndex"]);

            string key = e.Request.Form["key"];

            Action_GetList(pageIndex, key, "", "");

            WriteResponse("");
        }

        private void Action_Create(HttpContext e)
        {
            CheckPower("");
            int single = DataConvert.ToInt(e.Request.Form["single"]);
            string key = e.Request.Form["key"];

            // A positive single id takes precedence, and the key list is used only when single is
            // zero or below.
            if (single > 0)
            {
                Form_Content_Create_Single(single, GetUserID(), GetSiteID());
                AddLog("" + single + "");
            }
            else if (Validate(key))
            {
                string[] ids = key.Split(',');
                // Each part is rebuilt as the text of an int, so the IN clause below holds only
                // integer text.
                string safeKey = string.Join(",", Array.ConvertAll(ids, id => DataConvert.ToInt(id).ToString()));

                // Rows are limited to the given list ids and to the current user and site, sorted
                // by isNew descending.
                IList<Form_ContentInfo> model = Data.Form_Content.Form_Content_Search_IList(ids.Length, ids.Length, 1, "  Form_ListID in(" + safeKey + ")  And UserID=" + GetUserID() + " And SiteID=" + GetSiteID() + "", " isNew Desc", " Form_ContentID,Form_Content,Form_ListID ");


                string logText = "";
                string contentIds = "";
                // This is overwritten for each row, so after the loop it holds the list id of the
                // last row returned.
                int Form_ListID = 0;
                foreach (var item in model)
                {
                    Form_ListID = DataConvert.ToInt(item.Form_ListID);
                    // A comma goes before every id after the first, so rows 5 and 9 give "5,9" in
                    // both strings.
                    if (logText != "")
                    {
                        logText += ",";
                        contentIds += ",";
                    }
                    contentIds += item.Form_ContentID;
                    logText += "" + item.Form_ContentID + "";

                }
                AddLog(logText);

                // When no rows match, nothing is updated or created.
                if (contentIds != "")
                {
                    Form_List_Update(Form_ListID, contentIds);
                    Form_Content_Create_info(contentIds, GetUserID(), GetSiteID());
                }

            }
            WriteResponse("");

        }

        private void Action_ResetNews(HttpContext e)
        {
            CheckPower("");
            int single = DataConvert.ToInt(e.Request.Form["single"]);
            string key = e.Request.Form["key"];

            if (single > 0)
            {

                Form_Content_Reset_News(single, GetUserID(), GetSiteID());

            }
            else if (Validate(key))
            {
                Form_Content_Reset_News(key, GetUserID(), GetSiteID());
            }

            WriteResponse("");

        }

        private void Action_ResetPoint(HttpContext e)
        {
            CheckPower("");

            int newsPoint = DataConvert.ToInt(e.Request.Form["newsPoint"]);
            string key = e.Request.Form["key"];

            // A positive newsPoint selects the single reset, and otherwise the key list is used.
            if (newsPoint > 0)
            {
                Form_Answer_Reset_Point_Single(newsPoint, GetUserID(), GetSiteID());
            }
            else if (Validate(key))
            {
                Form_Answer_Reset_Point(key, GetUserID(), GetSiteID());
            }
            WriteResponse("");

        }

        private void Action_Search( HttpContext e)
        {
            //分类ID

            int Form_ListID = DataConvert.ToInt(e.Request.Form["Form_ListID"]);
            string key = e.Request.Form["userKeyWord"];


            // The category id and the keyword are passed as Action_GetList's first two arguments.
            Action_GetList(Form_ListID, key, "", "");

            WriteResponse("");

        }
    }
}
