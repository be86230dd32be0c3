/*
 * Shows a paged list of the fields of one form in the admin area and lets them be reordered.
 * Page_Init checks the general "form" permission before any loading happens. On a first GET,
 * Page_Load first runs a reorder action if the query string asks for one ("setsort" to a given
 * position, or "up"/"down" by a step) and reports the result. It then checks the per-form
 * permission, loads the form, fetches the current page of its fields and binds them to the
 * repeater. The row count it stores is read back in ItemDataBound to disable the move buttons at
 * the two ends of the whole list, and ItemCommand handles those buttons on postback.
 */
using System;
using System.Collections.Generic;

using System.Web;

using System.Web.UI.WebControls;

using Config;

using Data;

using Entity;



using Common;



namespace Web.Admin.Package
{
    public partial class FormFieldList : ManageBasePage
    {
        protected FormInfo model;
        /// <summary>
        /// Number of rows on the current page, set before DataBind so replist_ItemDataBound can
        /// find the last row.
        /// </summary>
        protected int itemcount;
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("form");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = Common.CMSRequest.GetInt("id");
                string action = Common.CMSRequest.GetString("action");
                if (action == "setsort")
                {
                    int sort = Common.CMSRequest.GetInt("sort");
                    if (id < 1 || sort < 1)
                    {
                        PrintError("参数传入不全", true);
                    }
                    // Moves the field to the absolute position given by sort; the last flag is
                    // true only when the "type" query value is "up".
                    Data.Form_Field.Form_Field_MoveSort(id, sort, Get_LanguageId(), Common.CMSRequest.GetString("type") == "up");
                    string returnpath = CMSRequest.GetUrlReferrer();
                    // A missing referrer leaves both the link and the redirect path empty.
                    PrintOk("操作成功，<a href='" + HttpUtility.HtmlAttributeEncode(returnpath) + "'>返回</a>", returnpath ?? "", false);
                }
                else if (action == "up")
                {
                    int step = Common.CMSRequest.GetInt("step");
                    if (id < 1 || step < 1)
                    {
                        PrintError("参数传入不全", true);
                    }
                    // With a descending sort setting the direction is swapped, so a request to go
                    // "up" calls the move with "down"; "down" below mirrors this.
                    if (GetOrderSort == "desc")
                    {
                        Data.Form_Field.Form_Field_MoveSort(id, "down", step, Get_LanguageId());
                    }
                    else
                    {
                        Data.Form_Field.Form_Field_MoveSort(id, action, step, Get_LanguageId());
                    }
                    string returnpath = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，<a href='" + HttpUtility.HtmlAttributeEncode(returnpath) + "'>返回</a>", returnpath ?? "", false);
                }
                else if (action == "down")
                {
                    int step = Common.CMSRequest.GetInt("step");
                    if (id < 1 || step < 1)
                    {
                        PrintError("参数传入不全", true);
                    }
                    if (GetOrderSort == "desc")
                    {
                        Data.Form_Field.Form_Field_MoveSort(id, "up", step, Get_LanguageId());
                    }
                    else
                    {
                        Data.Form_Field.Form_Field_MoveSort(id, action, step, Get_LanguageId());
                    }
                    string returnpath = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，<a href='" + HttpUtility.HtmlAttributeEncode(returnpath) + "'>返回</a>", returnpath ?? "", false);
                }

                int form_id = Common.CMSRequest.GetQueryInt("form_id");
                if (form_id > 0)
                {
                    // Per-form permission is checked only when a positive form_id is present;
                    // otherwise the page reports missing parameters.
                    CheckPowerForm(form_id.ToString());
                    model = Data.FormDiy.Form_GetModel(form_id);
                }
                else
                {
                    PrintError("参数传入不全", Convert.ToString(Request.UrlReferrer), true);
                }

                // Rows are filtered by form, current web group and current language; for example,
                // form 5, group 1 and language 2 give " form_id=5 and
                // <prefix>Form_Field.webgroup_id=1 and language_id=2 ".
                string sqlwhere = string.Concat(" form_id=", form_id, " and ", Config.BaseConfig.GetTablePrefix, "Form_Field.webgroup_id=", Get_WebGroupId(), " and language_id=", Get_LanguageId(), " ");

                #region 分页

                // The total count must be set on the pager before the page query, since the
                // pager's number of pages and page list come from it.
                int totalCount = Data.Form_Field.Form_Field_SearchCount(sqlwhere);

                pager.Itemcount = totalCount;
                #endregion
                IList<Entity.Form_FieldInfo> dt = Data.Form_Field.Form_Field_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, sqlwhere, "Order_ID", "asc");
                itemcount = dt.Count;
                replist.DataSource = dt;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;

                litActionName.Text = string.Format("{0}-表单填写顺序设置", model.Form_name);

                litAdd.Text = string.Concat("<a href=FormFieldAdd.aspx?mid=", model.ID, " ><button type='button' class='btn btn-success' onserverclick='AddBtnClick' runat='server'><i class='fa fa-plus'></i> 添加</button></a>");

            }
        }
        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            #region 操作
            switch (e.CommandName)
            {
                case "up":
                case "down":
                    // Moves the row by one place, since no step is passed; the command argument
                    // holds the field id.
                    Form_Field.Form_Field_MoveSort(Common.Utils.ObjectToInt(e.CommandArgument), e.CommandName.ToLower(), Get_LanguageId());
                    string returnpath = CMSRequest.GetUrlReferrer();
                    PrintOk("操作成功，<a href='" + HttpUtility.HtmlAttributeEncode(returnpath) + "'>返回</a>", returnpath ?? "", false);
                    break;
            }
            #endregion
        }
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.AlternatingItem:
                case ListItemType.Item:
                    LinkButton btnUP = (LinkButton)e.Item.FindControl("btnUP");
                    //第一页的第一行不可向上移动
                    if (e.Item.ItemIndex == 0 && pager.Pageno == 1)
                    {
                        btnUP.CssClass = "LinkBtnCursor DisabledBtn";
                        btnUP.Enabled = false;
                    }
                    else
                    {
                        btnUP.CssClass = "LinkBtnCursor";
                        btnUP.Enabled = true;
                        btnUP.ToolTip = "向上移动一行";
                    }

                    LinkButton btnDown = (LinkButton)e.Item.FindControl("btnDown");
                    // For example, with 12 fields and 10 per page, page 2 holds 2 rows, so
                    // itemcount is 2 and row index 1 is the last; its down button is disabled only
                    // because page 2 is also the last page.
                    if (e.Item.ItemIndex >= itemcount - 1 && pager.Pageno == pager.Pagecount)
                    {
                        btnDown.CssClass = "LinkBtnCursor DisabledBtn";
                        btnDown.Enabled = false;
                    }
                    else
                    {
                        btnDown.CssClass = "LinkBtnCursor";
                        btnDown.Enabled = true;
                        btnDown.ToolTip = "向下移动一行";
                    }
                    break;
            }
        }
    }
}
