using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    public class ExpressTemplateList : Web.UI.ManageBasePage
    {
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower(Entity.Sys_FunctionPriv.para.ExpressTemplate + (int)Entity.FunctionPrivType.List);
        }

        //加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "eee_id";
                    GetOrderSort = "desc";
                }
                string where = "webgroup_id=" + Get_WebGroupId() + " And language_id=" + Get_LanguageId();
                pager.Itemcount = ExpressTemplate.ExpressTemplate_SearchCount(where);

                IList<ExpressTemplateInfo> list =
                    ExpressTemplate.ExpressTemplate_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);

                replist.DataSource = list;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }
    }
}
