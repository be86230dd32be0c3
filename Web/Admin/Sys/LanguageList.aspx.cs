/*
 * Shows a paged admin list of languages, optionally limited to one web group, in the replist
 * repeater. Page_Init sets isset from the creator check and then runs a permission check. On first
 * load, Page_Load fills dicweb with every web group, picks the group id from the request and
 * isset, then counts and fetches one page of languages, binds it and fills the literals. Binding
 * raises replist_ItemDataBound, which reads dicweb through WebName and Url, so dicweb must be
 * filled before DataBind.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;
namespace Web.Admin.Sys
{
    public partial class LanguageList : ManageBasePage
    {
        /// <summary>
        /// Starts as the creator check result; Page_Load clears it in each case where the list must
        /// be narrowed to the caller's own web group.
        /// </summary>
        protected bool isset = false;
        protected int id = 0;
        protected WebGroupInfo model = new WebGroupInfo();
        /// <summary>
        /// Keyed by web group ID as a string, holding the site name at index 0 and the site URL at
        /// index 1; Add throws if an ID repeats.
        /// </summary>
        protected Dictionary<string,string[]> dicweb = new Dictionary<string, string[]>();
        #region Method
        protected void Page_Init(object sender, EventArgs e)
        {
            // Creators get CheckCreatorPower; everyone else gets CheckPower with a resource
            // string.
            isset = CheckCreatorPowerBool();
            if (!isset)
            {
                CheckPower(Resources.AdminStrings.Get(546422));
            }
            else
            {
                CheckCreatorPower();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks nothing is queried or rebound.
            if (IsPostBack)
                return;

            int groupCount = Data.WebGroup.WebGroup_SearchCount("");
            // The total count is passed as the page size with page 1, so every group comes back in
            // one page; with 5 groups, the page size is 5.
            var groups = Data.WebGroup.WebGroup_Search_IList(groupCount, groupCount, 1, "",
                Resources.AdminStrings.Get(546450),
                Resources.AdminStrings.Get(546458));
            foreach (var group in groups)
            {
                dicweb.Add(group.ID.ToString(), new
                string[] { group.WebName, group.WebUrl });
            }
            // The default sort applies only when no order has been set yet.
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = Resources.AdminStrings.Get(546470);
                GetOrderSort = Resources.AdminStrings.Get(546478);
            }
            string strWhere = "";
            id = CMSRequest.GetQueryInt(Resources.AdminStrings.Get(546490));
            if (id > 0)
            {
                // A requested group other than the caller's own is honoured only for creators.
                if (ManageBasePage.Get_WebGroupId() != id && !ManageBasePage.CheckCreatorPowerBool())
                {
                    isset = false;
                }
            }
            else if (CMSRequest.GetInt(Resources.AdminStrings.Get(546498)) > 0)
            {
                isset = false;
                id = CMSRequest.GetInt(Resources.AdminStrings.Get(546524));
            }
            else if (CMSRequest.GetString(Resources.AdminStrings.Get(546550)) == Resources.AdminStrings.Get(546564))
            {
                isset = false;
            }
            else if (!ManageBasePage.CheckCreatorPowerBool())
            {
                isset = false;
            }

            // Any branch that cleared isset makes id the caller's own group. For example, a
            // non-creator in group 3 who asks for group 7 is shown group 3.
            if (!isset)
            {
                id = ManageBasePage.Get_WebGroupId();
            }

            // An id of 0 applies no filter, and model gets a placeholder name with ID 0.
            if (id > 0)
            {
                strWhere = strWhere + Resources.AdminStrings.Get(546576) + id;
                model = Data.WebGroup.WebGroup_GetModel(id);
                // If the group lookup fails, an empty model is used so that model is never null.
                if (model == null)
                {
                    model = new WebGroupInfo();
                }
            }
            else
            {
                model.WebName = Resources.AdminStrings.Get(546616);
                model.ID = 0;
            }

            // The item count is set before the page query so the pager can work out the page
            // bounds for Pageno.
            pager.Itemcount = Data.Language.Language_SearchCount(strWhere);
            var r = Data.Language.Language_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
            replist.DataSource = r;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;

            // The first request flag that matches chooses the add link, and the last two branches
            // need creator rights. If no branch matches, litAdd stays empty.
            if (CMSRequest.GetInt(Resources.AdminStrings.Get(546628)) > 0)
            {
                litAdd.Text =
                Resources.AdminStrings.Get(546654) + id +
                Resources.AdminStrings.Get(546734);
            }
            else if (CMSRequest.GetInt(Resources.AdminStrings.Get(546902)) > 0 && ManageBasePage.CheckCreatorPowerBool())
            {
                litTopReturn.Text = Resources.AdminStrings.Get(546910);
                litAdd.Text =
                Resources.AdminStrings.Get(547120) + id +
                Resources.AdminStrings.Get(547200);
            }
            else if (ManageBasePage.CheckCreatorPowerBool())
            {
                litAdd.Text = Resources.AdminStrings.Get(547368);
            }
            litLang_Id.Text = Resources.AdminStrings.Get(547586) + ManageBasePage.Get_LanguageId();
        }
        /// <summary>
        /// Returns a fallback resource string for groups that are missing from dicweb.
        /// </summary>
        protected string WebName(string webgroupid)
        {
            if (dicweb.ContainsKey(webgroupid))
            {
                return dicweb[webgroupid][0];
            }
            else
            {
                return Resources.AdminStrings.Get(547622);
            }
        }
        /// <summary>
        /// Joins seven pieces and uses the group's site URL twice. A language path segment is added
        /// after each URL only when languagepath is not empty.
        /// </summary>
        protected string Url(string webgroup_id, string languagepath)
        {
            string[] array = null;
            if (dicweb.ContainsKey(webgroup_id))
            {
                array = new string[7];
                array[0] = Resources.AdminStrings.Get(547640);
                array[1] = dicweb[webgroup_id][1];
                array[2] = (Utils.StrIsNullOrEmpty(languagepath) ? "" : Resources.AdminStrings.Get(547676) + languagepath);
                array[3] = Resources.AdminStrings.Get(547682);
                array[4] = dicweb[webgroup_id][1];
                array[5] = (Utils.StrIsNullOrEmpty(languagepath) ? "" : Resources.AdminStrings.Get(547742) + languagepath);
                array[6] = Resources.AdminStrings.Get(547748);
                return string.Concat(array);
            }
            else
            {
                return Resources.AdminStrings.Get(547760);
            }
        }


        #endregion

        #region 绑定

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a LanguageInfo; header, footer and separator rows are skipped.
            if (e.Item.ItemType == ListItemType.Item ||
                    e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var m = (LanguageInfo)e.Item.DataItem;
                Literal httop = (Literal)e.Item.FindControl(Resources.AdminStrings.Get(547778));
                httop.Text = WebName(m.WebGroup_ID.ToString());
                Literal htitle = (Literal)e.Item.FindControl(Resources.AdminStrings.Get(547802));
                htitle.Text = Url
                    (m.WebGroup_ID.ToString(), m.LanguagePath);
            }
        }
        #endregion
    }
}
