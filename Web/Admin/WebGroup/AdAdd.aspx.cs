/*
 * Adds an advertisement to an ad campaign. Page_Load takes the campaign id from the query string
 * ID. For action=AdAdd it calls Add_Ad, which builds the ad from request fields and stores it;
 * with no action, a missing ID sends the browser back to the campaign list. After saving, the
 * browser returns to the ad list for the same campaign.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;


namespace Web.Admin.WebGroup
{
    /// <summary>
    /// 广告增加页面
    /// </summary>
    public partial class AdAdd : System.Web.UI.Page
    {
        #region 全局成员
        /// <summary>
        /// The campaign id is set by Page_Load and read by Add_Ad for both the stored Plan_id and
        /// the redirect.
        /// </summary>
        int ADPlanID = 0;//广告活动ID
        #endregion

        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 增加广告
            if (Request.QueryString["action"] != null)
            {
                // If ID is missing here, ADPlanID stays 0 and Add_Ad looks up campaign 0.
                if (Request.QueryString["ID"] != null) ADPlanID = Convert.ToInt32(Request.QueryString["ID"]);
                switch (Request.QueryString["action"])
                {
                    case "AdAdd":
                        this.Add_Ad();
                        break;
                    default:
                        Response.Write("参数错误!");
                        break;
                }
                return;
            }
            #endregion

            #region 广告活动不能为空
            // This check runs only when no action was given; with an action, the method has
            // already returned.
            if (Request.QueryString["ID"] != null)
            {
                ADPlanID = Convert.ToInt32(Request.QueryString["ID"]);
            }
            else
            {
                Response.Write("<script language='javascript'>alert('参数错误,请选择一个活动!');window.location='AdPlanList.aspx';</script>");
                return;
            }
            #endregion
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 添加广告
        /// </summary>
        private void Add_Ad()
        {
            AdInfo model = new Entity.AdInfo();
            model.Addtime = DateTime.Now;
        
            model.AdName = Request["AdName"];
            model.FileUrl = Request["FileUrl"];
            // Width and Height go through StrToInt, while the ids use Convert.ToInt32 and throw on
            // non-numeric text.
            model.Height = Common.Utils.StrToInt(Request["Height"]);
            // A new ad starts with no hits.
            model.Hits = 0;
            model.Intro = Request["Intro"];
            model.Language_Id = Convert.ToInt32(Request["Language_Id"]);
            model.Link = Request["Link"];
            model.OpenBlank = Request["OpenBlank"];
            model.Order_id = Convert.ToInt32(Request["Order_id"]);
            // Plan_id is taken from the loaded campaign record rather than copied straight from
            // the query value.
            model.Plan_id = Data.AdPlan.AdPlan_GetInfo(ADPlanID).ID;//广告活动ID
            model.WebGroup_Id = Convert.ToInt32(Request["WebGroup_Id"]);
            model.Width = Common.Utils.StrToInt(Request["Width"]);
            
            Data.Ad.Ad_Add(model);

            // The redirect carries the same campaign id, so the list opens on the campaign just
            // used.
            Response.Write("<script language='javascript'>alert('添加完成!');window.location='AdList.aspx?ID=" + ADPlanID + "';</script>");
        }
        #endregion
    }
}
