/*
 * Lists web groups for an admin, newest first by Addtime, one page at a time. Page_Init checks
 * creator permission before Page_Load runs; on first load only, the count sets the pager, that
 * page's rows bind to the repeater, and the literals get pager links and the current group's URL.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;


namespace Web.Admin.Sys
{
    public class WebGroupList : ManageBasePage
    {
        protected Literal litWebGroup_Id;
        protected Literal litPage;
        protected Repeater replist;

        public WebGroupList()
        {
        }

        #region 重载函数

        protected void Page_Init(object sender, EventArgs e)
        {
            // 操作权限
            CheckCreatorPower();

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //分页查询
                pager.Itemcount = Data.WebGroup.WebGroup_SearchCount("");
                // The count from the line above is passed in with page size and number, so
                // Itemcount has to be set first.
                System.Collections.Generic.IList<Entity.WebGroupInfo> list = Data.WebGroup.WebGroup_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, "", "Addtime", "Desc");
                //绑定数据
                replist.DataSource = list;
                replist.DataBind();
                litPage.Text = pager.AdminPageList;
                litWebGroup_Id.Text = "http://" + Data.WebGroup.WebGroup_GetModel(Get_WebGroupId()).WebUrl;
            }
        }

        #endregion

        /// <summary>
        /// Any code other than the two known page types, null included, falls to default and shows
        /// as empty text.
        /// </summary>
        protected string PageType(string type)
        {
            switch (type)
            {
                case ConstValue.WebGroupPageType.Static:
                    return ConstValue.WebGroupPageTypeText.StaticHTML;
                case ConstValue.WebGroupPageType.Dynamic:
                    return ConstValue.WebGroupPageTypeText.Dynamic;
                default:
                    return "";
            }
        }

         protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no data item, so only item rows are cast and
            // filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Entity.WebGroupInfo Item = (Entity.WebGroupInfo)e.Item.DataItem;
                Literal litType = (Literal)e.Item.FindControl("litType");
                litType.Text = PageType(Item.PageType);
            }
        }

       
    }
}
