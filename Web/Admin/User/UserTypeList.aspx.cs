using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

using Entity;
using Data;

namespace Web.Admin.User
{
    public partial class UserTypeList : ManageBasePage
    {
        protected int itemcount;

        protected void Page_Init(object sender, EventArgs e)
        {
            this.CheckPower("usertype");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                //排序条件
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "ID";
                    GetOrderSort = "desc";
                }

                //查询条件.
                string strWhere = String.Format(" 1=1 and WebGroup_Id={0}", ManageBasePage.Get_WebGroupId());

                pager.Itemcount = UserType.UserType_SearchCount(strWhere);

                IList<UserTypeInfo> lst = UserType.UserType_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);

                itemcount = lst.Count;

                UserTypeInfo model = new UserTypeInfo();
                model.ID = 0;
                model.IsUsed = true;
                model.Addtime = DateTime.Now;
                model.TypeName = "管理员";

                lst.Add(model);

                replist.DataSource = lst;
                replist.DataBind();

                litPage.Text = pager.AdminPageList;
            }
        }
    }
}
