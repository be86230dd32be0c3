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
        protected bool isset = false;
        protected int id = 0;
        protected WebGroupInfo model = new WebGroupInfo();
        protected Dictionary<string,string[]> dicweb = new Dictionary<string, string[]>();
        #region Method
        protected void Page_Init(object sender, EventArgs e)
        {
            isset = CheckCreatorPowerBool();
            if (!isset)
            {
                CheckPower(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546422));
            }
            else
            {
                CheckCreatorPower();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            int groupCount = Data.WebGroup.WebGroup_SearchCount("");
            var groups = Data.WebGroup.WebGroup_Search_IList(groupCount, groupCount, 1, "",
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546450),
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546458));
            foreach (var group in groups)
            {
                dicweb.Add(group.ID.ToString(), new
                string[] { group.WebName, group.WebUrl });
            }
            if (Utils.StrIsNullOrEmpty(GetOrderBy))
            {
                GetOrderBy = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546470);
                GetOrderSort = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546478);
            }
            string strWhere = "";
            id = CMSRequest.GetQueryInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546490));
            if (id > 0)
            {
                if (ManageBasePage.Get_WebGroupId() != id && !ManageBasePage.CheckCreatorPowerBool())
                {
                    isset = false;
                }
            }
            else if (CMSRequest.GetInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546498)) > 0)
            {
                isset = false;
                id = CMSRequest.GetInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546524));
            }
            else if (CMSRequest.GetString(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546550)) == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546564))
            {
                isset = false;
            }
            else if (!ManageBasePage.CheckCreatorPowerBool())
            {
                isset = false;
            }

            if (!isset)
            {
                id = ManageBasePage.Get_WebGroupId();
            }

            if (id > 0)
            {
                strWhere = strWhere + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546576) + id;
                model = Data.WebGroup.WebGroup_GetModel(id);
                if (model == null)
                {
                    model = new WebGroupInfo();
                }
            }
            else
            {
                model.WebName = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546616);
                model.ID = 0;
            }

            pager.Itemcount = Data.Language.Language_SearchCount(strWhere);
            var r = Data.Language.Language_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, strWhere, GetOrderBy, GetOrderSort);
            replist.DataSource = r;
            replist.DataBind();
            litPage.Text = pager.AdminPageList;

            if (CMSRequest.GetInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546628)) > 0)
            {
                litAdd.Text =
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546654) + id +
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546734);
            }
            else if (CMSRequest.GetInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546902)) > 0 && ManageBasePage.CheckCreatorPowerBool())
            {
                litTopReturn.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(546910);
                litAdd.Text =
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547120) + id +
                dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547200);
            }
            else if (ManageBasePage.CheckCreatorPowerBool())
            {
                litAdd.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547368);
            }
            litLang_Id.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547586) + ManageBasePage.Get_LanguageId();
        }
        protected string WebName(string webgroupid)
        {
            if (dicweb.ContainsKey(webgroupid))
            {
                return dicweb[webgroupid][0];
            }
            else
            {
                return dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547622);
            }
        }
        protected string Url(string webgroup_id, string languagepath)
        {
            string[] array = null;
            if (dicweb.ContainsKey(webgroup_id))
            {
                array = new string[7];
                array[0] = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547640);
                array[1] = dicweb[webgroup_id][1];
                array[2] = (Utils.StrIsNullOrEmpty(languagepath) ? "" : dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547676) + languagepath);
                array[3] = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547682);
                array[4] = dicweb[webgroup_id][1];
                array[5] = (Utils.StrIsNullOrEmpty(languagepath) ? "" : dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547742) + languagepath);
                array[6] = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547748);
                return string.Concat(array);
            }
            else
            {
                return dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547760);
            }
        }


        #endregion

        #region 绑定

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item ||
                    e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var m = (LanguageInfo)e.Item.DataItem;
                Literal httop = (Literal)e.Item.FindControl(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547778));
                httop.Text = WebName(m.WebGroup_ID.ToString());
                Literal htitle = (Literal)e.Item.FindControl(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(547802));
                htitle.Text = Url
                    (m.WebGroup_ID.ToString(), m.LanguagePath);
            }
        }
        #endregion
    }
}
