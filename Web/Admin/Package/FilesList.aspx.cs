/*
 * Lists the current web group's files in the admin area, filtered by request parameters and split
 * into pages. Page_Init checks the permission. Page_Load builds a filter string from the request
 * and records the filter in a literal. It then loads the group's folders into folderlist and
 * fetches the count and current page of files. Last, it binds them to replist.
 * replist_ItemDataBound reads folderlist while binding runs, so the folders must be loaded before
 * DataBind.
 */
using System;
using System.Collections.Generic;
using Entity;
using Data;

namespace Web.Admin.Package
{
    public class FilesList : ManageBasePage
    {
        protected int id;
        protected FolderInfo model;
        /// <summary>
        /// Maps a folder ID as text to its name, with key "0" for no folder; FolderName looks
        /// values up here.
        /// </summary>
        protected IDictionary<string, string> folderlist = new Dictionary<string, string>();
        protected System.Web.UI.WebControls.Literal litActionName;
        protected System.Web.UI.WebControls.HyperLink hylAdd;
        protected System.Web.UI.WebControls.Literal litFormIsSearch;
        protected System.Web.UI.WebControls.Literal litPage;
        protected System.Web.UI.WebControls.Repeater replist;
        
		protected void Page_Init(object sender, EventArgs e)
        {
            // Checks the "Package_FilesList" permission before Page_Load runs.
            base.CheckPower("Package_FilesList");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string keywords = string.Empty;
            string fn = string.Empty;
            string includeListHtml = string.Empty;
            float fromSize = 0;
            float endSize = 0;
            string fromDate = string.Empty;
            string endDate = string.Empty;
            bool search = false;

            IList<Entity.FilesInfo> ls = null;
            id = Common.CMSRequest.GetInt("id");
            // The filter always starts with the web group condition, and each active criterion
            // below is appended with " and ".
            includeListHtml = "WebGroup_Id=" + ManageBasePage.Get_WebGroupId();
            // Input is cut to at most 100 characters for fn and 10 for keywords.
            fn = Common.Utils.CutString(Common.CMSRequest.GetString("fn"), 0, 100);
            keywords = Common.Utils.CutString(Common.CMSRequest.GetString("keywords"), 0, 10);
            fromSize = Common.CMSRequest.GetFloat("fromsize", 0);
            endSize = Common.CMSRequest.GetFloat("endsize", 0);
            fromDate = Common.CMSRequest.GetString("fromdate");
            endDate = Common.CMSRequest.GetString("enddate");
            search = false;
            if (!Common.Utils.StrIsNullOrEmpty(fn))
            {
                // Single quotes are doubled inside the LIKE pattern, so fn "o'k" gives FileName
                // like '%o''k%'.
                includeListHtml += " and FileName like '%" + fn.Replace("'", "''") + "%'";
                search = true;
            }
            if (!Common.Utils.StrIsNullOrEmpty(keywords))
            {
                includeListHtml += " and (OldName like '%" + keywords.Replace("'", "''") + "%' or Alt like '%" + keywords.Replace("'", "''") + "%')";
                search = true;
            }
            // Sizes are entered in KB and a value of 0 or less adds no bound; fromsize 1.5 gives
            // FileSize>=1536.
            if (fromSize > 0)
            {
                includeListHtml += " and FileSize>=" + (fromSize*1024);
                search = true;
            }
            if (endSize > 0)
            {
                includeListHtml += " and FileSize<=" + endSize * 1024;
                search = true;
            }
            // Only text that parses as a date is used, and it is rewritten as yyyy-MM-dd HH:mm:ss.
            if (Common.Utils.IsDateTime(fromDate))
            {
                includeListHtml += " and Addtime>='" + Common.Utils.StrToDateTime(fromDate).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                search = true;
            }
            if (Common.Utils.IsDateTime(endDate))
            {
                includeListHtml += " and Addtime<='" + Common.Utils.StrToDateTime(endDate).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                search = true;
            }

            if (search)
            {
                // The search marker is added only when at least one criterion was applied.
                litFormIsSearch.Text = "&isSearch=search";
            }
            // Appends every filter parameter, with the text values URL-encoded, so the page links
            // can carry the same filter.
            litFormIsSearch.Text = litFormIsSearch.Text + "&id=" + id + "&fn=" + System.Web.HttpUtility.UrlEncode(fn) + "&keywords=" + System.Web.HttpUtility.UrlEncode(keywords) + "&fromsize=" + fromSize + "&endsize=" + endSize + "&fromdate=" + System.Web.HttpUtility.UrlEncode(fromDate) + "&enddate=" + System.Web.HttpUtility.UrlEncode(endDate);

            if (Common.Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                // With no order given, the newest IDs come first.
                GetOrderBy = "Id";
                GetOrderSort = "Desc";
            }
            #region 文件夹类型
            int folderCount = Data.Folder.Folder_SearchCount("WebGroup_Id=" + ManageBasePage.Get_WebGroupId());
            // The folder count is passed as both the total and the page size with page 1, so all
            // folders come back in one page.
            IList<FolderInfo> folderlist_ls = Data.Folder.Folder_Search_IList(folderCount, folderCount, 1, "WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "ID", "Asc");
            foreach (FolderInfo Folder_model in folderlist_ls)
            {
                folderlist.Add(Folder_model.ID.ToString(), Folder_model.FolderName);
            }
		     folderlist.Add("0", "-无文件夹-");
            #endregion
            // A positive id limits the list to that folder and loads its record.
            if (id > 0)
            {
                 includeListHtml += " and Folder_Id=" + id;
                 model = Data.Folder.Folder_GetModel(id);
            }
            // With no id or an unknown folder, a placeholder named "全部" keeps the caller's id for
            // the title and the add link.
            if (model == null)
            {
                model = new FolderInfo();
                model.FolderName = "全部";
                model.ID = id;
            }
            // The total is set on the pager before the page is fetched and before AdminPageList is
            // read.
            pager.Itemcount = Data.Files.Files_SearchCount(includeListHtml);
            ls = Data.Files.Files_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, includeListHtml, GetOrderBy, GetOrderSort);
            replist.DataSource = ls;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
            litActionName.Text = "[" + model.FolderName + "] 文件列表";
            hylAdd.Text = "添加文件";
            hylAdd.NavigateUrl = "#upload";
            // The add link carries the folder ID in a FolderId attribute next to the "#upload"
            // anchor.
            hylAdd.Attributes.Add("FolderId", model.ID.ToString());
            hylAdd.CssClass = "add_06";
        }

        protected string Size(float filesize)
        {
            // The float is cast to long, which drops any fraction, and then formatted with 2
            // decimals.
            return Common.Utils.GetAutoSizeString((long)filesize, 2);
        }
        protected string FolderName(string folderid)
        {
            if (folderlist.ContainsKey(folderid))
            {
                return folderlist[folderid];
            }
            // Returns the no-folder label for IDs that are not in folderlist.
            return "-无文件夹-";
        }

        protected void replist_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Only data rows carry a DataItem, so header, footer and separator rows are skipped.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                Entity.FilesInfo model = (Entity.FilesInfo)e.Item.DataItem;
                System.Web.UI.WebControls.Literal litfilesize = (System.Web.UI.WebControls.Literal)e.Item.FindControl("litfilesize");
                System.Web.UI.WebControls.Literal litFolerName = (System.Web.UI.WebControls.Literal)e.Item.FindControl("litFolerName");
                litfilesize.Text = Size(model.FileSize);
                litFolerName.Text = FolderName(model.Folder_Id.ToString());
            }
        }
    }
}
