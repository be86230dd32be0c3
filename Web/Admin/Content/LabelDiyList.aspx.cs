using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    /**
     * 自定义标签管理
     **/
    public class LabelDiyList : ManageBasePage
    {
        protected Literal litHead;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e) {
            CheckPower("SystemData");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (false == IsPostBack)
            {
                string sType = "";

                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "Id";
                    GetOrderSort = "Desc";
                }

                //取得当前分类
                sType = CMSRequest.GetString("type");
                string[] type_list = new string[] { "listdiy", "nodediy", "Contentdiy", "all" };
                int i = Array.IndexOf(type_list, sType);

                if (i > -1 && i <= 2)
                {
                    sType = type_list[i];
                }
                else
                {
                    sType = "";
                }

                int WebGroup_Id = Get_WebGroupId();
                int Language_Id = Get_LanguageId();

                string sWhere = " 1=1 AND WebGroup_Id=" + WebGroup_Id + " AND Language_Id=" + Language_Id + " AND LblType LIKE '" + sType + "%'";

                pager.Itemcount = Data.Label.Label_SearchCount(sWhere);

                IList<LabelInfo> list = Data.Label.Label_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, sWhere, GetOrderBy, GetOrderSort);

                replist.DataSource = list;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
                litHead.Text = "<span class=\"cur\">" + sType + "</span> <a href=\"LabelDiyList.aspx?type=" + Server.UrlEncode(sType) + "\" class=\"btn btn-sm\">" + sType + "</a>";
            }
        }
    }
}
