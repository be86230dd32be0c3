/*
 * Lists the users of the current web group for an admin, filtered by query-string values and shown
 * one page at a time. Page_Init checks the "user" permission before Page_Load runs. Page_Load
 * loads user groups and user types, builds dropdown option HTML from them and fills the two lookup
 * dictionaries. It then adds one condition to the WHERE string for each valid filter, writes the
 * search state into client script and binds a page of users to the repeater. replist_ItemDataBound
 * uses those dictionaries to show each row's group and type names, so they must be filled before
 * DataBind.
 */
namespace Web.Admin.User
{
    using Common;
    using Entity;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI.WebControls;

    public class UserList : ManageBasePage
    {
        /// <summary>
        /// Maps each group's minimum Integral to its group name, added in ascending Integral order.
        /// If two groups share an Integral, the indexer keeps the one added later.
        /// </summary>
        protected Dictionary<int, string> usergroup = new Dictionary<int, string>();
        /// <summary>
        /// Maps type ID to type name. Add throws on a duplicate key, so an existing type with ID 0
        /// would clash with the entry added after the loop.
        /// </summary>
        protected Dictionary<int, string> usertype = new Dictionary<int, string>();

        protected Literal litFormIsSearch;
        protected Literal litPage;
        protected Repeater replist;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs during Init, so the permission check happens before any query in Page_Load.
            base.CheckPower("user");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            string whereSql = "WebGroup_Id=" + ManageBasePage.Get_WebGroupId();
            string keyword = Utils.CutString(CMSRequest.GetString("keyword"), 0, 100);
            int groupid = CMSRequest.GetInt("groupid");
            int integralGroupId = CMSRequest.GetInt("groupidint");
            string islock = CMSRequest.GetString("islock");
            string isverify = CMSRequest.GetString("isverify");
            string starttime = CMSRequest.GetString("starttime");
            string endtime = CMSRequest.GetString("endtime");
            bool flag = false;
            List<string> list = new List<string>();
            // Fetches at most 100 groups that are in use, sorted by Integral ascending. Both the
            // integral-range search and GetGroupName depend on this order.
            IList<UserGroupInfo> list2 = Data.UserGroup.UserGroup_Search_IList(100, 100, 1, "IsUsed=" + Data.DbHelper.Provider.SqlTrue() + " and Language_Id=" + ManageBasePage.Get_LanguageId() + " and WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "Integral", "asc");
            List<string> list4 = new List<string>();
            foreach (UserGroupInfo info in list2)
            {
                list.Add("<option value=\"" + info.ID + "\">" + HttpUtility.HtmlEncode(info.GroupName) + "</option>");
                this.usergroup[info.Integral] = info.GroupName;
            }
            IList<UserTypeInfo> list5 = Data.UserType.UserType_Search_IList(100, 100, 1, "WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "TypeName", "desc");
            foreach (UserTypeInfo info2 in list5)
            {
                list4.Add("<option value=\"" + info2.ID + "\">" + HttpUtility.HtmlEncode(info2.TypeName) + "</option>");
                this.usertype.Add(info2.ID, info2.TypeName);
            }
            // Lets users with TypeID 0 show a name. It matches the dropdown value 0 added on the
            // next line.
            this.usertype.Add(0, "无类型");
            list4.Add("<option value=\"0\">无类型</option>");

            if (!Utils.StrIsNullOrEmpty(keyword))
            {
                // The keyword was already cut to 100 characters; doubling single quotes keeps it
                // inside the SQL literal.
                whereSql = whereSql + " AND (UserName like '%" + keyword.Replace("'", "''") + "%')";
                flag = true;
            }
            // Treats the chosen group as an integral band that runs from its own Integral up to
            // the next group's Integral. With groups at 0, 100 and 500, choosing the 100 group
            // gives Integral>=100 AND Integral<500. For the last group, or an unknown ID, there is
            // no upper bound, and an unknown ID gives Integral>=0.
            if (integralGroupId > 0)
            {
                int minIntegral = 0;
                int maxIntegral = 0;
                bool found = false;
                foreach (UserGroupInfo info3 in list2)
                {
                    if (found && info3.IsUsed)
                    {
                        maxIntegral = info3.Integral;
                        break;
                    }
                    if (info3.ID == integralGroupId)
                    {
                        found = true;
                        minIntegral = info3.Integral;
                    }
                }
                whereSql = whereSql + " AND Integral>=" + minIntegral;
                if (maxIntegral > 0)
                {
                    whereSql = whereSql + " AND Integral<" + maxIntegral;
                }
                flag = true;
            }
            // A positive groupid filters on TypeID, and -1 selects users with no type (TypeID=0).
            // Zero and other negatives add no filter.
            if (groupid > 0)
            {
                whereSql = whereSql + " AND TypeID=" + groupid;
                flag = true;
            }
            else if (groupid == -1)
            {
                whereSql = whereSql + " AND TypeID=0";
                flag = true;
            }

            // Only "", "1" or "0" are kept; anything else is cleared and adds no filter. For
            // Access, 1 and 0 are swapped for the provider's boolean literals, while other
            // databases use the digit as it is.
            if (!Utils.InArray(islock, new string[] { "", "1", "0" }))
            {
                islock = "";
            }
            else if (islock == "1")
            {
                if (Config.BaseConfig.GetDbType == "access")
                {
                    islock = Data.DbHelper.Provider.SqlTrue();
                }
            }
            else if (islock == "0")
            {
                if (Config.BaseConfig.GetDbType == "access")
                {
                    islock = Data.DbHelper.Provider.SqlFalse();
                }
            }
            if (!Utils.StrIsNullOrEmpty(islock))
            {
                whereSql = whereSql + " AND IsClose=" + islock;
                flag = true;
            }

            if (!Utils.InArray(isverify, new string[] { "", "1", "0" }))
            {
                isverify = "";
            }
            else if (isverify == "1")
            {
                if (Config.BaseConfig.GetDbType == "access")
                {
                    isverify = Data.DbHelper.Provider.SqlTrue();
                }
            }
            else if (isverify == "0")
            {
                if (Config.BaseConfig.GetDbType == "access")
                {
                    isverify = Data.DbHelper.Provider.SqlFalse();
                }
            }
            if (!Utils.StrIsNullOrEmpty(isverify))
            {
                whereSql = whereSql + " AND IsAct=" + isverify;
                flag = true;
            }

            // Each date goes into the SQL only after Utils.IsDateTime accepts it.
            if (Utils.IsDateTime(starttime))
            {
                whereSql = whereSql + " AND (Addtime>='" + starttime + "')";
                flag = true;
            }
            if (Utils.IsDateTime(endtime))
            {
                whereSql = whereSql + " AND (Addtime<='" + endtime + "')";
                flag = true;
            }
            // The flag is set by every filter above. When it is set, the script tells the client
            // that a search is active.
            if (flag)
            {
                litFormIsSearch.Text = "\r\n<script>\r\nvar FormIsSearch = true;\r\n</script>\r\n";
            }

            // Appends to any FormIsSearch script already set. The variable names are kept as they
            // stand: SearchKeyName carries islock, SearchKeyText isverify, SearchTypeID starttime
            // and SearchRegTime endtime.
            litFormIsSearch.Text = litFormIsSearch.Text + "\r\n<script>\r\nvar SearchIcc = '" + HttpUtility.JavaScriptStringEncode(keyword) + "';\r\nvar SearchGroupID = '" + groupid + "';\r\nvar SearchGroupIDInt = '" + integralGroupId + "';\r\nvar SearchKeyName = '" + HttpUtility.JavaScriptStringEncode(islock) + "';\r\nvar SearchKeyText = '" + HttpUtility.JavaScriptStringEncode(isverify) + "';\r\nvar SearchTypeID = '" + HttpUtility.JavaScriptStringEncode(starttime) + "';\r\nvar SearchRegTime = '" + HttpUtility.JavaScriptStringEncode(endtime) + "';\r\nvar SearchGroupHtml = '" + HttpUtility.JavaScriptStringEncode(Utils.ConvertArrayToString(list.ToArray(), "")) + "';\r\nvar SearchTypeHtml = '" + HttpUtility.JavaScriptStringEncode(Utils.ConvertArrayToString(list4.ToArray(), "")) + "';\r\n</script>\r\n";
            // With no requested order, the newest IDs are listed first.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = "ID";
                GetOrderSort = "desc";
            }
            // The count must be set before the page query, because that query takes
            // pager.Itemcount as its first argument.
            pager.Itemcount = Data.User.User_SearchCount(whereSql);
            System.Collections.Generic.IList<UserInfo> list3 = Data.User.User_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, whereSql, GetOrderBy, GetOrderSort);
            this.replist.DataSource = list3;
            this.replist.DataBind();
            litPage.Text = pager.AdminPageList;
        }

        /// <summary>
        /// Returns the name of the highest group threshold that does not exceed integral. With
        /// thresholds 0→A, 100→B and 500→C, an integral of 250 returns B. A value below every
        /// threshold returns "".
        /// </summary>
        protected string GetGroupName(int integral)
        {
            var str = "";
            foreach (KeyValuePair<int, string> info in usergroup)
            {
                if (integral < info.Key)
                {
                    break;
                }
                str = info.Value;
            }
            return str;
        }

        /// <summary>
        /// Falls back to the default text for a type ID not found in usertype.
        /// </summary>
        protected string GetTypeName(int typeid)
        {
            string text = "未分类";
            if (usertype.ContainsKey(typeid))
            {
                text = usertype[typeid];
            }
            return text;
        }

        /// <summary>
        /// Fills the group and type literals only for Item and AlternatingItem rows, so header,
        /// footer and separator rows are skipped. Both row kinds are handled the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            UserInfo info;
            Literal literal;
            if (e.Item.ItemType == ListItemType.Item)
            {
                info = (UserInfo)e.Item.DataItem;
                literal = (Literal)e.Item.FindControl("litGroup");
                Literal ltType = (Literal)e.Item.FindControl("litType");
                literal.Text = GetGroupName(info.Integral);
                ltType.Text = GetTypeName(info.TypeID);
            }
            if (e.Item.ItemType == ListItemType.AlternatingItem)
            {
                info = (UserInfo)e.Item.DataItem;
                literal = (Literal)e.Item.FindControl("litGroup");
                Literal lt = (Literal)e.Item.FindControl("litType");
                literal.Text = GetGroupName(info.Integral);
                lt.Text = GetTypeName(info.TypeID);
            }
        }
    }
}
