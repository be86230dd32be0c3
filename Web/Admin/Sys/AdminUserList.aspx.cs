/*
 * Lists admin users in a paged repeater, filtered by web group, language and admin group taken
 * from the query string. Page_Init sets isset from whether the current admin has a web group, and
 * uses it to choose between the creator check and the group permission check. On first load only,
 * Page_Load binds the filter drop-downs, may clear isset depending on which query parameters are
 * present, and builds a SQL condition string from the chosen ids. That condition goes to the count
 * query and then to the page query. repAdminlist_ItemDataBound then builds each row's action
 * links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common;
using Entity;
using Data;
using Label = System.Web.UI.WebControls.Label;
using Config;

namespace Web.Admin.Sys
{
    public partial class AdminUserList : ManageBasePage
    {
        /// <summary>
        /// True when the admin has no web group (id below 1); Page_Load may set it false, which
        /// forces the list to the admin's own web group.
        /// </summary>
        protected bool isset = false;
        protected string searchstr;

        protected void Page_Init(object sender, EventArgs e)
        {
            // For example, Get_WebGroupId returning 0 gives isset true and a creator check, while
            // 3 gives a group permission check.
            isset = Get_WebGroupId() < 1;
            if (isset)
                CheckCreatorPower();
            else
                CheckPower(Power.网站人员组权限管理);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    // With no sort given, the list sorts by Id descending.
                    GetOrderBy = "Id";
                    GetOrderSort = "Desc";
                }

                // 绑定到用户班组下拉列表
                ddlgroupid.DataSource = AdminGroup.AdminGroup_Search_IList(1000, 1000, 1, "", "Id", "Desc");
                ddlgroupid.DataTextField = "GroupName";
                ddlgroupid.DataValueField = "Id";
                ddlgroupid.DataBind();
                // The empty-valued entry is inserted after DataBind, because binding replaces
                // existing items; its empty value means no filter.
                ddlgroupid.Items.Insert(0, new ListItem("不限", ""));

                // 绑定到网站班组下拉列表
                BindWebGroupLang(ddlWebGroupLanguage);
                ddlWebGroupLanguage.Items.Insert(0, new ListItem("不限", ""));

                int GroupID = CMSRequest.GetQueryInt("gid");
                int WebGroupID = 0;
                int LanguageId = 0;

                // Only the first matching branch applies. wgid is accepted only for the admin's
                // own web group or a creator. A langid, a gid from a non-creator, action=search,
                // or a non-creator with none of these all clear isset.
                int wgid = CMSRequest.GetInt("wgid");
                if (wgid > 0)
                {
                    if (Get_WebGroupId() == wgid || CheckCreatorPowerBool())
                        WebGroupID = wgid;
                    else
                        isset = false;
                }
                else if (CMSRequest.GetInt("langid") > 0)
                {
                    isset = false;
                    LanguageId = CMSRequest.GetInt("langid");
                }
                else if (GroupID > 0 && !CheckCreatorPowerBool())
                {
                    isset = false;
                }
                else if (CMSRequest.GetString("action") == "search")
                {
                    isset = false;
                }
                else if (!CheckCreatorPowerBool())
                {
                    isset = false;
                }

                // weblang carries a web group and a language joined by a dot, e.g. "5.2" gives
                // WebGroupID 5 and LanguageId 2, replacing earlier values.
                if (CMSRequest.GetQueryString("weblang").IndexOf(".") > -1)
                {
                    string[] webLang = Utils.SplitString(CMSRequest.GetQueryString("weblang"), ".");
                    WebGroupID = Utils.StrToInt(webLang[0]);
                    LanguageId = Utils.StrToInt(webLang[1]);
                }

                // With isset false, WebGroupID is reset to the admin's own web group, dropping any
                // wgid or weblang web group; an admin whose group record is missing gets
                // PrintError.
                if (!isset)
                {
                    WebGroupID = Get_WebGroupId();
                    AdminGroupInfo adminGroup = AdminGroup.AdminGroup_GetModel(AdminUser.AdminUser_GetModel(ManageBasePage.AdminID).GroupId);
                    if (adminGroup == null)
                        PrintError("您没有访问该页面的权限！", Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "", true);
                }

                string condition = "1=1";

                if (WebGroupID > 0)
                {
                    // The column holds comma-separated ids, and the four patterns match the id
                    // alone, first, last or in the middle. For example, 5 matches "5", "5,8",
                    // "3,5" and "3,5,8" but not "15".
                    condition = condition + " and (g.[WebGroup_Id]='" + WebGroupID + "' or g.[WebGroup_Id] like '" + WebGroupID + ",%' or g.[WebGroup_Id] like '%," + WebGroupID + "' or g.[WebGroup_Id] like '%," + WebGroupID + ",%')";

                    WebGroupInfo webGroupInfo = WebGroup.WebGroup_GetModel(WebGroupID);
                    if (webGroupInfo != null)
                        searchstr = searchstr + webGroupInfo.WebName + " > ";

                    litAdd.Text = "<a href='AdminUserAdd.aspx?xuanjie=" + WebGroupID + "'>添加人员</a>";
                }

                if (LanguageId > 0)
                {
                    // Same four-position match as the web group filter, applied to the
                    // comma-separated language ids.
                    condition = condition + " and (g.[Language_Id]='" + LanguageId + "' or g.[Language_Id] like '" + LanguageId + ",%' or g.[Language_Id] like '%," + LanguageId + "' or g.[Language_Id] like '%," + LanguageId + ",%')";

                    LanguageInfo langinfo = Data.Language.Language_GetModel(LanguageId);
                    if (langinfo != null)
                        searchstr = searchstr + langinfo.LanguageName + " > ";
                }

                if (GroupID > 0)
                {
                    condition = condition + " and u.GroupId=" + GroupID;

                    AdminGroupInfo groupInfo = AdminGroup.AdminGroup_GetModel(GroupID);
                    if (groupInfo != null)
                        searchstr = searchstr + groupInfo.GroupName;

                    // Replaces the add link set above whenever an admin group filter is present.
                    litAdd.Text = "<span>网站人员管理</span>";
                }

                // 绑定页码
                pager.Itemcount = AdminUser.AdminUser_SearchCount_JoinGroup(condition);

                // Because the name is appended after "u.", only letters, digits and underscores
                // are kept; anything else falls back to Id.
                string orderBy = IsColumnName(GetOrderBy) ? GetOrderBy : "Id";
                string orderSort = GetOrderSort;
                // The direction is kept if empty, Asc or Desc in any case; any other value becomes
                // Desc.
                if (!Utils.StrIsNullOrEmpty(orderSort)
                    && !string.Equals(orderSort, "Asc", StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(orderSort, "Desc", StringComparison.OrdinalIgnoreCase))
                    orderSort = "Desc";

                // Itemcount is set above before this call, so the pager's size and page number
                // apply to the counted total.
                IList<AdminUserInfo> model = AdminUser.AdminUser_Search_JoinGroup_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, condition, "u." + orderBy, orderSort);

                // 绑定到页面数据列表
                repAdminlist.DataSource = model;

                // 刷新列表
                repAdminlist.DataBind();

                // Rendered after Itemcount is set, so the page links reflect the filtered total.
                litPage.Text = pager.AdminPageList;
            }
        }
        /// <summary>
        /// Null or empty gives false. "Id" gives true, but "Id desc" gives false because of the
        /// space; char.IsLetterOrDigit also accepts non-ASCII letters.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }
        protected void lnbSearch_Click(object sender, EventArgs e)
        {

        }
        protected void BindList(string condition)
        {
            IList<AdminUserInfo> model;

            // 绑定页码
            pager.Itemcount = AdminUser.AdminUser_SearchCount_JoinGroup(condition);

            // Uses a fixed u.UserID descending order and ignores GetOrderBy.
            model = AdminUser.AdminUser_Search_JoinGroup_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, condition, "u.UserID", "Desc");  //查询网站管理员

            // 绑定到页面数据列表
            repAdminlist.DataSource = model;

            // 刷新列表
            repAdminlist.DataBind();
        }
        protected void repAdminlist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no DataItem, so only item rows are handled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                AdminUserInfo model = (AdminUserInfo)e.Item.DataItem;

                Label lbOperate = (Label)e.Item.FindControl("lbOperate");
                lbOperate.Text = "<a href='AdminGroupAdd.aspx?id=" + model.GroupId
                    + "'>权限</a>&nbsp;|&nbsp;<a href='SysLogList.aspx?uid=" + model.Id
                    + "'>日志</a>&nbsp;|&nbsp;<a href='AdminUserAdd.aspx?action=modify&uid=" + model.Id
                    + "'>密码</a>";

                Label lbData = (Label)e.Item.FindControl("lbData");
                // Compared case-insensitively with the configured admin name; that account's row
                // shows no edit or delete links.
                if (model.Username.ToLower() == Config.WebSiteConfig.GetAdminName.ToLower())
                {
                    lbData.Visible = false;
                }
                else
                {
                    lbData.Text = "<a href='AdminUserAdd.aspx?action=modify&uid=" + model.Id
                        + "'>编辑</a>&nbsp;|&nbsp;<a href='../Action.ashx?action=DeleteAdmin&uin=" + model.Id + "'>删除</a>";
                }
            }
        }
    }
}
