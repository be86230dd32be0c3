/*
 * Renders a paged admin list of tags for the current web group and language, and handles
 * reordering requests. Reorders come in two ways: query-string actions (move, up, down) on the
 * first GET, and "up"/"down" commands from each row's link buttons on postback. Each reorder calls
 * Data.Tag.Tag_MoveSort, then resets the cached tag list for the language with
 * WebSiteDictionary.Reset_TagList, then reports success with a link back to the referrer.
 * Page_Load fills itemcount and canorder before binding, and replist_ItemDataBound reads both for
 * each row.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Common;
using Entity;
using Data;
using WebSite;


namespace Web.Admin.Package
{
    public class TagList : ManageBasePage
    {
        /// <summary>
        /// Number of tags on the current page, not the total. It is set before DataBind so the row
        /// handler can find the last row.
        /// </summary>
        protected int itemcount;
        /// <summary>
        /// True only when the list is sorted by Order_Id. Reorder buttons are enabled only then.
        /// </summary>
        protected bool canorder = false;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal litPage;
        protected System.Web.UI.WebControls.Repeater replist;


        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Init, so the "Tag_List" permission check happens before any load or postback
            // handling.
            CheckPower("Tag_List");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            int tagId;
            int targetId;
            int step;
            string action;
            string urlReferrer;
            string where;
            IList<TagInfo> tags;

            // On postback, the row commands do the work in replist_ItemCommand, so the list is not
            // rebuilt here.
            if (IsPostBack == true)
            {
                return;
            }

            tagId = CMSRequest.GetInt("Tag_Id");
            action = CMSRequest.GetString("Action");
            if (action == "move")
            {
                targetId = CMSRequest.GetInt("TargetId");
                if (tagId < 1 || targetId < 1)
                {
                    PrintError("参数错误", true);
                }
                // The "Position" value "after" places the tag after TargetId. Any other value,
                // including a missing one, passes false.
                Data.Tag.Tag_MoveSort(tagId, targetId, Get_LanguageId(), CMSRequest.GetString("Position") == "after");
                // Clears the cached tag list for this language so the new order shows up in later
                // reads.
                WebSiteDictionary.Reset_TagList(Get_LanguageId());
                urlReferrer = CMSRequest.GetUrlReferrer();
                PrintOk("标签排序成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(urlReferrer) + "\">返回</a>", urlReferrer ?? "", false);
            }
            else if (action == "up")
            {
                step = CMSRequest.GetInt("Step");
                if (tagId < 1 || step < 1)
                {
                    PrintError("参数错误", true);
                }
                // In a descending listing the direction is swapped before the move, so "up" moves
                // the tag up as displayed.
                if (GetOrderSort == "desc")
                {
                    Data.Tag.Tag_MoveSort(tagId, "down", step, Get_LanguageId());
                }
                else
                {
                    Data.Tag.Tag_MoveSort(tagId, action, step, Get_LanguageId());
                }
                WebSiteDictionary.Reset_TagList(Get_LanguageId());
                urlReferrer = CMSRequest.GetUrlReferrer();
                PrintOk("标签上移成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(urlReferrer) + "\">返回</a>", urlReferrer ?? "", false);
            }
            else if (action == "down")
            {
                step = CMSRequest.GetInt("Step");
                if (tagId < 1 || step < 1)
                {
                    PrintError("参数错误", true);
                }
                if (GetOrderSort == "desc")
                {
                    Data.Tag.Tag_MoveSort(tagId, "up", step, Get_LanguageId());
                }
                else
                {
                    Data.Tag.Tag_MoveSort(tagId, action, step, Get_LanguageId());
                }
                WebSiteDictionary.Reset_TagList(Get_LanguageId());
                urlReferrer = CMSRequest.GetUrlReferrer();
                PrintOk("标签下移成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(urlReferrer) + "\">返回</a>", urlReferrer ?? "", false);
            }

            // With no sort given, the list defaults to Addtime descending, so canorder stays false
            // until Order_Id is chosen.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "Addtime";
                GetOrderSort = "desc";
            }
            canorder = GetOrderBy == "Order_Id";

            where = " WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId();
            // The total count is set on the pager first, because Tag_Search_IList takes it to page
            // the results.
            pager.Itemcount = Data.Tag.Tag_SearchCount(where);
            tags = Data.Tag.Tag_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
            itemcount = tags.Count;
            replist.DataSource = tags;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }



        /// <summary>
        /// Handles the per-row "up"/"down" buttons. CommandArgument holds the value passed to
        /// Tag_MoveSort, and no step count is given. Other command names are ignored.
        /// </summary>
        protected void replist_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            int myorder;
            string urlReferrer;
            if (e.CommandName == "down" || e.CommandName == "up")
            {
                myorder = Utils.ObjectToInt(e.CommandArgument);
                // Same swap as the query-string path. For example, pressing "down" while sorted
                // descending sends "up".
                if (GetOrderSort == "desc")
                {
                    if (e.CommandName.ToLower() == "down")
                    {
                        Data.Tag.Tag_MoveSort(myorder, "up", Get_LanguageId());
                    }
                    else
                    {
                        Data.Tag.Tag_MoveSort(myorder, "down", Get_LanguageId());
                    }
                }
                else
                {
                    Data.Tag.Tag_MoveSort(myorder, e.CommandName.ToLower(), Get_LanguageId());
                }
                // The cache is reset after every row move, just as in the query-string path.
                WebSiteDictionary.Reset_TagList(Get_LanguageId());
                urlReferrer = CMSRequest.GetUrlReferrer();
                PrintOk("标签排序成功，<a href=\"" + HttpUtility.HtmlAttributeEncode(urlReferrer) + "\">返回</a>", urlReferrer ?? "", false);
            }
        }
        /// <summary>
        /// Sets the state of each row's two sort buttons. Header and footer rows are skipped.
        /// </summary>
        protected void replist_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            System.Web.UI.WebControls.LinkButton lbtnDown;
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                // The variable first holds the "lbtnup" button and is later reused for "lbtndown".
                lbtnDown = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lbtnup");
                if (canorder == true)
                {
                    //设置排序按钮的值
                    if (e.Item.ItemIndex == 0)
                    {
                        lbtnDown.CssClass = "YINGCss";
                        lbtnDown.Enabled = false;
                    }
                    else
                    {
                        lbtnDown.CssClass = "lbtnupcss";
                        lbtnDown.Enabled = true;
                        lbtnDown.ToolTip = "上移";
                    }

                    lbtnDown = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lbtndown");
                    // Compares against this page's item count. With 3 rows, index 2 meets 2 >=
                    // 3-1, so its down button is disabled, while index 1 keeps both buttons.
                    if (e.Item.ItemIndex >= itemcount - 1)
                    {
                        lbtnDown.CssClass = "YINGCss";
                        lbtnDown.Enabled = false;
                    }
                    else
                    {
                        lbtnDown.CssClass = "lbtndowncss";
                        lbtnDown.Enabled = true;
                        lbtnDown.ToolTip = "下移";
                    }
                }
                else
                {
                    // When the list isn't sorted by Order_Id, both buttons are disabled and their
                    // tooltip explains that sorting isn't allowed.
                    lbtnDown.CssClass = "YINGCss";
                    lbtnDown.Enabled = false;
                    lbtnDown.ToolTip = "无权排序";

                    lbtnDown = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lbtndown");
                    lbtnDown.CssClass = "YINGCss";
                    lbtnDown.Enabled = false;
                    lbtnDown.ToolTip = "无权排序";
                }
            }
        }

    }
}
