/*
 * Lists the links for the current web group and language and lets an administrator reorder them.
 * Reordering arrives in two ways: query-string actions handled on the first load, and repeater
 * commands raised on postback. Both call Link.Link_MoveSort and then report success with the
 * referring URL. On the first load, Page_Load counts and fetches one page of rows, stores the row
 * count in itemcount and then binds the repeater. Row binding reads that count and the pager to
 * decide which up and down buttons each row gets.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Common;
using Data;
using Entity;

namespace Web.Admin.Package
{
    public partial class LinkList : ManageBasePage
    {
        /// <summary>
        /// Number of rows on the page being shown. It is set before the repeater is bound, so
        /// replist_ItemDataBound can tell which row is the last one.
        /// </summary>
        protected int itemcount;

        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Init, before any of the reorder or listing work in Page_Load.
            this.CheckPower("LinkList");
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The reorder actions and the listing run only on a non-postback request. The Arg
            // query value picks the action.
            if (!IsPostBack)
            {
                //移动排序
                int moveId = CMSRequest.GetInt("Id");
                string moveArgument = CMSRequest.GetString("Arg");

                // Moves the item to the page number in Pageno. The last argument is true when the
                // OrderSort query value is "Desc".
                if (moveArgument == "MovePage")
                {
                    int movePage = CMSRequest.GetInt("Pageno");
                    if (moveId < 1 || movePage < 1)
                    {
                        PrintError("参数错误", true);
                    }
                    Link.Link_MoveSort(moveId, movePage, ManageBasePage.Get_LanguageId(), CMSRequest.GetString("OrderSort") == "Desc");

                    string referrer = CMSRequest.GetUrlReferrer();
                    PrintOk(string.Concat("操作成功", referrer, ""), referrer ?? "", false);
                }
                else if (moveArgument == "SortUp")
                {
                    int pageNo = CMSRequest.GetInt("pageNo");
                    if (moveId < 1 || pageNo < 1)
                    {
                        PrintError("参数错误", true);
                    }
                    // When the list is shown in descending order, the on-screen direction is the
                    // opposite of the stored order. A visual move up is therefore sent as
                    // "SortDown", and the SortDown branch below mirrors this.
                    if (this.GetOrderSort == "Desc")
                    {
                        Link.Link_MoveSort(moveId, "SortDown", pageNo, ManageBasePage.Get_LanguageId());
                    }
                    else
                    {
                        Link.Link_MoveSort(moveId, moveArgument, pageNo, ManageBasePage.Get_LanguageId());
                    }

                    // A null referrer is passed on as an empty string.
                    string referrer = CMSRequest.GetUrlReferrer();
                    PrintOk(string.Concat("操作成功", referrer, ""), referrer ?? "", false);
                }
                else if (moveArgument == "SortDown")
                {
                    int pageNo = CMSRequest.GetInt("pageNo");
                    if (moveId < 1 || pageNo < 1)
                    {
                        PrintError("参数错误", true);
                    }
                    if (this.GetOrderSort == "Desc")
                    {
                        Link.Link_MoveSort(moveId, "SortUp", pageNo, ManageBasePage.Get_LanguageId());
                    }
                    else
                    {
                        Link.Link_MoveSort(moveId, moveArgument, pageNo, ManageBasePage.Get_LanguageId());
                    }

                    string referrer = CMSRequest.GetUrlReferrer();
                    PrintOk(string.Concat("操作成功", referrer, ""), referrer ?? "", false);
                }

                //分页
                if (Utils.StrIsNullOrEmpty(this.GetOrderBy))
                {
                    this.GetOrderBy = "Order_Id";
                    this.GetOrderSort = "Desc";
                }

                // Restricts both the count and the page query to the current web group and
                // language, e.g. "WebGroup_Id=1 and Language_Id=2".
                string where = string.Concat("WebGroup_Id=", ManageBasePage.Get_WebGroupId(), " and Language_Id=", ManageBasePage.Get_LanguageId());

                // The total is taken first because the page query takes pager.Itemcount as its
                // first argument.
                pager.Itemcount = Link.Link_SearchCount(where);

                IList<LinkInfo> ls = Link.Link_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
                // Must come before DataBind, because row binding compares each index against this
                // count.
                itemcount = ls.Count;

                replist.DataSource = ls;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }

        /// <summary>
        /// 命令
        /// </summary>
        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "SortUp" || e.CommandName == "SortDown")
            {
                string commandName = e.CommandName.ToLower();
                int Id = Utils.ObjectToInt(e.CommandArgument);
                // An empty GetOrderBy counts as descending here, since Page_Load defaults it to
                // Order_Id Desc. The visual direction is swapped for the same reason as in
                // Page_Load.
                if (this.GetOrderSort == "Desc" || Utils.StrIsNullOrEmpty(this.GetOrderBy))
                {
                    if (commandName == "sortup")
                    {
                        Link.Link_MoveSort(Id, "SortDown", ManageBasePage.Get_LanguageId());
                    }
                    else
                    {
                        Link.Link_MoveSort(Id, "SortUp", ManageBasePage.Get_LanguageId());
                    }
                }
                else
                {
                    // In ascending order the command name is passed through lowercased ("sortup"
                    // or "sortdown"), using the overload that takes no page number.
                    Link.Link_MoveSort(Id, commandName, ManageBasePage.Get_LanguageId());
                }

                string referrer = CMSRequest.GetUrlReferrer();
                PrintOk(string.Concat("操作成功", referrer, ""), referrer ?? "", false);
            }
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            LinkButton btnUp, btnDown;
            // Header, footer and separator items are skipped; only data rows have the buttons and
            // a LinkInfo data item.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                btnUp = (LinkButton)e.Item.FindControl("btnPreview");
                // The first row can only move up to the previous page, so on page 1 its button is
                // disabled.
                if (e.Item.ItemIndex == 0)
                {
                    if (this.pager.Pageno == 1)
                    {
                        btnUp.CssClass = "order_off";
                        btnUp.Enabled = false;
                    }
                    else
                    {
                        btnUp.CssClass = "order_up1";
                        btnUp.Enabled = true;
                        btnUp.ToolTip = "移到上一页";
                    }
                }
                else
                {
                    btnUp.CssClass = "order_up";
                    btnUp.Enabled = true;
                    btnUp.ToolTip = "上移";
                }

                btnDown = (LinkButton)e.Item.FindControl("btnNext");
                // For example, with 10 rows the row at index 9 is treated as the last. On the last
                // page its down button is disabled; on any other page it moves the row to the next
                // page.
                if (e.Item.ItemIndex >= this.itemcount - 1)
                {
                    if (this.pager.Pageno == this.pager.Pagecount)
                    {
                        btnDown.CssClass = "order_off";
                        btnDown.Enabled = false;
                    }
                    else
                    {
                        btnDown.CssClass = "order_down1";
                        btnDown.Enabled = true;
                        btnDown.ToolTip = "移到下一页";
                    }
                }
                else
                {
                    btnDown.CssClass = "order_down";
                    btnDown.Enabled = true;
                    btnDown.ToolTip = "下移";
                }

                Literal litRepPicture = (Literal)e.Item.FindControl("litRepPicture");
                LinkInfo info = (LinkInfo)e.Item.DataItem;
                // Text links show the label "文字". Any other type shows a LOGO anchor whose alt
                // holds the first "|"-separated part of Logo, so "a.jpg|b.jpg" gives "a.jpg".
                if (info.Type == "文字")
                {
                    litRepPicture.Text = "文字";
                }
                else
                {
                    string pic = Utils.SplitString(info.Logo, "|")[0];
                    litRepPicture.Text = string.Concat("<a class=\"imgSelect\" alt=\"", pic, "\">LOGO</a>");
                }
            }
        }
    }
}
