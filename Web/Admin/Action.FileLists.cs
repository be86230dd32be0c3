/*
 * Three admin handlers on the partial Action class serve list data as JSON. Each one calls
 * CheckPowerBool and builds a where clause limited to the site from Web.WebSite.ImageUrlSite(). It
 * then counts the matching rows, fetches them through the data layer's search method and writes a
 * hand-built JSON string to the response. FolderList and KeywordGroupList pass the count as the
 * page size so that one page holds every row, while FilesList pages ten rows at a time. Each
 * record comes out as an array of single-key objects, not as one object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Data;
using Entity;
using Config;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        private void FolderList(HttpContext e)
        {
            if (!CheckPowerBool())
            {
                Utils.ResponseWrite("no permission");
            }
            string strWhere = "SiteID=" + Web.WebSite.ImageUrlSite();
            int id = Folder.Folder_Count(strWhere);
            // The count goes in as both the total and the page size, with page 1, so the one page
            // returned holds all matching folders.
            IList<FolderInfo> list = Folder.Folder_Search_IList(id, id, 1, strWhere, "Sort", "DESC");
            System.Text.StringBuilder strJson = new System.Text.StringBuilder();
            strJson.Append("[");
            // The leading true is the first array element. The comma after it is added only when
            // folders follow, so an empty result is [true].
            strJson.Append("true");
            if (list.Count > 0)
                strJson.Append(",");
            // Each folder becomes [{"name":...},{"no":...},{"str":...}], with a comma between
            // entries but none after the last.
            for (int i = 0; i < list.Count; i++)
            {
                strJson.Append("[");
                strJson.Append("{\"name\":\"" + list[i].Name + "\"},");
                strJson.Append("{\"no\":\"" + list[i].No + "\"},");
                strJson.Append("{\"str\":\"" + list[i].Str.ToString("C9") + "\"}");
                strJson.Append("]");
                if (i < list.Count - 1)
                    strJson.Append(",");
            }
            strJson.Append("]");
            Utils.ResponseWrite(strJson.ToString());
        }

        private void KeywordGroupList(HttpContext e)
        {
            if (!CheckPowerBool())
            {
                Utils.ResponseWrite("no permission");
            }
            object[] s = new object[4];
            s[0] = "SiteID=";
            s[1] = Web.WebSite.ImageUrlSite();
            s[2] = " and name='";
            s[3] = Web.WebSite.WebUrl() + "'";
            // The joined parts give SiteID=<site> and name='<WebUrl()>', so only groups whose name
            // equals the current web URL match.
            string strWhere = string.Concat(s);
            int id = KeywordGroup.KeywordGroup_Count(strWhere);
            IList<KeywordGroupInfo> list = KeywordGroup.KeywordGroup_Search_IList(id, id, 1, strWhere, "Sort", "DESC");
            System.Text.StringBuilder strJson = new System.Text.StringBuilder();
            strJson.Append("[");
            for (int i = 0; i < list.Count; i++)
            {
                strJson.Append("[");
                strJson.Append("{\"name\":\"" + list[i].Name + "\"},");
                // Double quotes in img, easyurl, easyaddress and line are escaped with a backslash
                // so that each value stays inside its JSON string.
                strJson.Append("{\"img\":\"" + list[i].Img.Replace("\"", "\\\"") + "\"},");
                strJson.Append("{\"easyurl\":\"" + list[i].EasyUrl.Replace("\"", "\\\"") + "\"},");
                strJson.Append("{\"easyaddress\":\"" + list[i].EasyAddress.Replace("\"", "\\\"") + "\"},");
                strJson.Append("{\"line\":\"" + list[i].Line.Replace("\"", "\\\"") + "\"}");
                strJson.Append("]");
                if (i < list.Count - 1)
                    strJson.Append(",");
            }
            strJson.Append("]");
            Utils.ResponseWrite(strJson.ToString());
        }

        private void FilesList(HttpContext e)
        {
            if (!CheckPowerBool())
            {
                Utils.ResponseWrite("no permission");
            }
            int folderId = Utils.Int32TryParse(Utils.GetFormValue("folderid"));
            // A folderid of -1 selects the unfiltered branch below, which lists files from every
            // folder.
            if (folderId < -1)
            {
                Utils.ResponseWrite("folder error");
            }
            int page = Utils.Int32TryParse(Utils.GetFormValue("page"));
            // A page below 1 is clamped to 1, so the search always asks for a valid first page.
            if (page < 1)
                page = 1;
            string type = Utils.GetFormValue("type");
            int id;
            int pageSize = 10;
            // A type of "image" adds IsImage=1, which the count and the search both inherit.
            string strWhere = "SiteID=" + Web.WebSite.ImageUrlSite() + (type == "image" ? " and IsImage=1" : "");
            IList<FilesInfo> list;
            // The FolderID filter is added to the count and to the search alike, so the reported
            // total matches the rows being paged.
            if (folderId >= 0)
            {
                id = Files.Files_Count(strWhere + " and FolderID=" + folderId);
                list = Files.Files_Search_IList(id, pageSize, page, strWhere + " and FolderID=" + folderId, "times", "DESC");
            }
            else
            {
                id = Files.Files_Count(strWhere);
                list = Files.Files_Search_IList(id, pageSize, page, strWhere, "times", "DESC");
            }
            System.Text.StringBuilder strJson = new System.Text.StringBuilder();
            strJson.Append("{\"list\":[");
            for (int i = 0; i < list.Count; i++)
            {
                strJson.Append("[");
                strJson.Append("{\"name\":\"" + list[i].Name + "\"},");
                strJson.Append("{\"img\":\"" + list[i].Img + "\"},");
                // Double quotes in alt are removed rather than escaped.
                strJson.Append("{\"alt\":\"" + list[i].Alt.Replace("\"", "") + "\"},");
                strJson.Append("{\"id\":\"" + list[i].ID + "\"},");
                strJson.Append("{\"copy\":\"" + list[i].Copy + "\"}");
                strJson.Append("]");
                if (i < list.Count - 1)
                    strJson.Append(",");
            }
            // The count field is the total number of matching rows, not the length of this page.
            // For example, 25 files let the client work out three pages of ten.
            strJson.Append("],\"count\":\"" + id + "\",\"page\":\"" + page + "\"}");
            Utils.ResponseWrite(strJson.ToString());
        }
    }
}
