/*
 * Lists the "Im" records of the current web group and language, one page at a time in ascending
 * Order_id, and reorders them. On a first load, an "action" query value of move, up or down
 * repositions a record before the list is built. Repeater up and down commands reorder by row.
 * Page_Load stores the row count in itemcount before binding, so ItemDataBound can find the last
 * row. With the pager's page number, it disables the up button on the first row of page one and
 * the down button on the last row of the last page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Entity;

namespace Web.Admin.Package
{
    public class ImList : ManageBasePage
    {
        protected ImInfo model;
        protected int itemcount;
        protected HtmlForm Form1;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Page_Init, so the "im" permission check happens before Page_Load acts on any
            // action parameter.
            CheckPower("im");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 循环数据
            if (!IsPostBack)
            {
                // The "moveid" parameter names the record being moved; every action branch uses
                // it.
                int imid = CMSRequest.GetInt("moveid");
                string action = CMSRequest.GetString("action");
                string backurl;

                if (action == "move")
                {
                    //执行排序
                    int moveid = CMSRequest.GetInt("movepostion");
                    // Ids below 1 stop the move with an error message.
                    if (imid < 1 || moveid < 1)
                    {
                        PrintError("未与采取有效的操作，或者您没有足够的权限执行该操作。", true);
                    }
                    // The movebefore flag counts only when its value is exactly the string "true".
                    Data.Im.Im_MoveSort(imid, moveid, Get_LanguageId(), CMSRequest.GetString("movebefore") == "true");
                    backurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，返回刚才操作的页面：“ " + backurl + " ”。", backurl ?? "", false);
                }
                else if (action == "down")
                {
                    int movenum = CMSRequest.GetInt("movenum");
                    if (imid < 1 || movenum < 1)
                    {
                        PrintError("未与采取有效的操作，或者您没有足够的权限执行该操作。", true);
                    }
                    // When GetOrderSort is "desc", the direction is swapped, so a "down" request
                    // is stored as "up".
                    if (GetOrderSort == "desc")
                    {
                        Data.Im.Im_MoveSort(imid, "up", movenum, Get_LanguageId());
                    }
                    else
                    {
                        Data.Im.Im_MoveSort(imid, action, movenum, Get_LanguageId());
                    }
                    backurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，返回刚才操作的页面：“ " + backurl + " ”。", backurl ?? "", false);
                }
                else if (action == "up")
                {
                    int movenum = CMSRequest.GetInt("movenum");
                    if (imid < 1 || movenum < 1)
                    {
                        PrintError("未与采取有效的操作，或者您没有足够的权限执行该操作。", true);
                    }
                    // Same swap as the down branch: under "desc", a requested "up" is passed on as
                    // "down".
                    if (GetOrderSort == "desc")
                    {
                        Data.Im.Im_MoveSort(imid, "down", movenum, Get_LanguageId());
                    }
                    else
                    {
                        Data.Im.Im_MoveSort(imid, action, movenum, Get_LanguageId());
                    }
                    backurl = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，返回刚才操作的页面：“ " + backurl + " ”。", backurl ?? "", false);
                }

                // The filter is built by joining the group and language ids into a SQL fragment,
                // and the count and page queries share it.
                string SearchString = " AND WebGroup_Id= " + Get_WebGroupId() + " AND Language_Id= " + Get_LanguageId();
                // The total count is set on the pager before the page is fetched, since the fetch
                // takes Itemcount, Pagesize and Pageno.
                pager.Itemcount = Data.Im.Im_SearchCount(SearchString);
                IList<ImInfo> tmp = Data.Im.Im_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, SearchString, "Order_id", "Asc");

                // This must be set before DataBind, because ItemDataBound reads it to spot the
                // last row on the page.
                itemcount = tmp.Count;
                replist.DataSource = tmp;
                replist.DataBind();
                litPage.Text = pager.AdminPageList;
            }
            #endregion
        }

        protected void replist_ItemCommand(Object source, RepeaterCommandEventArgs e)
        {
            #region 判断页面操作
            string backurl;//操作后返回的页面
            //解析页面传递的参数
            int tempid;

            if (e.CommandName == "up" || e.CommandName == "down")
            {
                // The command argument carries the row's record id.
                tempid = Utils.ObjectToInt(e.CommandArgument);
                // Applies the same direction swap as the query-string actions when GetOrderSort is
                // "desc".
                if (GetOrderSort == "desc")
                {
                    if (e.CommandName.ToLower() == "up")
                    {
                        Data.Im.Im_MoveSort(tempid, "down", Get_LanguageId());
                    }
                    else
                    {
                        Data.Im.Im_MoveSort(tempid, "up", Get_LanguageId());
                    }
                }
                else
                {
                    Data.Im.Im_MoveSort(tempid, e.CommandName.ToLower(), Get_LanguageId());
                }
                backurl = CMSRequest.GetUrlReferrer();
                PrintOk("操作成功，返回刚才操作的页面：“ " + backurl + " ”。", backurl ?? "", false);
            }
            #endregion
        }

        protected void replist_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            #region 行绑定

            // Only data rows have the move buttons; header, footer and separator items are
            // skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton moveup = (LinkButton)e.Item.FindControl("moveup");
                // The first row can still move up when it is not on page one, since there is a
                // record on the page before; for example, row 0 on page 2 stays enabled.
                if (e.Item.ItemIndex == 0)
                {
                    if (pager.Pageno == 1)
                    {
                        moveup.CssClass = "disabled";
                        moveup.Enabled = false;
                    }
                    else
                    {
                        moveup.CssClass = "moveup";
                        moveup.Enabled = true;
                        moveup.ToolTip = "上移";
                    }
                }
                else
                {
                    moveup.CssClass = "moveup";
                    moveup.Enabled = true;
                    moveup.ToolTip = "上移";
                }

                LinkButton movedown = (LinkButton)e.Item.FindControl("movedown");
                // With 10 rows, itemcount - 1 is 9, so row 9 is last. Its down button is disabled
                // only when the pager is on its last page.
                if (e.Item.ItemIndex >= itemcount - 1)
                {
                    if (pager.Pageno == pager.Pagecount)
                    {
                        movedown.CssClass = "disabled";
                        movedown.Enabled = false;
                    }
                    else
                    {
                        movedown.CssClass = "movedown";
                        movedown.Enabled = true;
                        movedown.ToolTip = "下移";
                    }
                }
                else
                {
                    movedown.CssClass = "movedown";
                    movedown.Enabled = true;
                    movedown.ToolTip = "下移";
                }
            }

            #endregion
        }
    }
}
