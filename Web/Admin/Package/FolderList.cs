/*
 * Lists the current web group's folders in an admin page, paged and sorted. Page_Init checks a
 * permission before any data is read. On first load, the folder count and one page of folders are
 * fetched with the same group filter. A top-level entry with ID 0 is put at the front, and the
 * repeater's item handler fills ID labels for real folders only.
 */
namespace Web.Admin.Package;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Label = System.Web.UI.WebControls.Label;
/// <summary>
///FolderList 的摘要说明
/// </summary>
public class FolderList : ManageBasePage
{
    protected Literal litPage;
    protected Repeater replist;

    protected void Page_Init(object sender, EventArgs e)
    {
        this.CheckPower("768");
    }

    public FolderList()
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Defaults to ascending order by ID only when no order is set; an existing order and
            // direction are kept.
            if (Common.Utils.StrIsNullOrEmpty(this.GetOrderBy))
            {
                this.GetOrderBy = "ID";
                this.GetOrderSort = "asc";
            }

            string strwhere = string.Empty;

            strwhere += "and WebGroup_Id=" + Get_WebGroupId();

            // The total is set first, because the page query takes it as its first argument.
            this.pager.Itemcount = Data.Folder.Folder_SearchCount(strwhere);
            IList<FolderInfo> listFolder = Data.Folder.Folder_Search_IList(this.pager.Itemcount, this.pager.Pagesize, this.pager.Pageno, strwhere, this.GetOrderBy, this.GetOrderSort);

            // This entry is added after paging, so every page shows one row more than the page
            // size.
            FolderInfo f = new FolderInfo();
            f.Addtime = DateTime.Now;
            f.FolderName = "顶级文件夹";
            f.ID = 0;
            listFolder.Insert(0, f);

            replist.DataSource = listFolder;
            replist.DataBind();

            this.litPage.Text = this.pager.AdminPageList;
        }
    }
    protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
        {
            return;
        }
        FolderInfo f= (FolderInfo)e.Item.DataItem;
        // Rows with ID below 1, such as the top-level entry, keep their template labels unset.
        if (f.ID < 1)
        {
            return;
        }
        Label lblorderby = (Label)e.Item.FindControl("lblorderby");
        Label l = (Label)e.Item.FindControl("lblfolderid");
        l.Text = "<b><font color=\"blue\">" + f.ID.ToString()+ "</font></b>";

        Label l2 =(Label) e.Item.FindControl("lblfoldercolor");
        l2.Text = "";
        l2.Text += "" + f.ID + "";
        l2.Text += "";
    }
}
