/*
 * Edits an ad campaign. Page_Load takes the campaign id from the query string ID. For
 * action=AdPlanModify it loads that campaign, overwrites its fields from the request and saves it;
 * with no action it prepares the form through InitModify. Every other action writes a parameter
 * error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Xml.Serialization;
using Common;
using Entity;

namespace Web.Admin.WebGroup
{
    /// <summary>
    /// 广告活动修改页面
    /// </summary>
    public partial class AdPlanModify : System.Web.UI.Page
    {
        #region 全局变量
        /// <summary>
        /// The id is set by Page_Load before either branch reads it, and defaults to 0 when ID is
        /// absent.
        /// </summary>
        private int aDPlanID = 0;
        #endregion

        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing ID leaves the id at 0, so both branches then work with campaign 0.
            if (Request.QueryString["ID"] != null)
            {
                aDPlanID = Convert.ToInt32(Request.QueryString["ID"]);
            }
            if (Request.QueryString["action"] != null)
            {
                switch (Request.QueryString["action"])
                {
                    case "AdPlanModify":
                        this.Modify_AdPlan();
                        break;
                    default:
                        Response.Write("参数错误!");
                        break;
                }
                return;
            }
            else
            {
                InitModify();
            }
        }
        #endregion

        #region 自定义函数



        /// <summary>
        /// 修改广告活动
        /// </summary>
        private void Modify_AdPlan()
        {
            // The stored record is loaded first so its ID is kept; every other field below is
            // replaced.
            AdPlanInfo model= Data.AdPlan.AdPlan_GetInfo(aDPlanID);

            model.ADPlanName = Request["ADPlanName"];
            model.StartTime = Convert.ToDateTime(Request["StartTime"]);
            model.EndTime = Convert.ToDateTime(Request["EndTime"]);
            model.IsShow = Common.Utils.StrToBool(Request["IsShow"], false);
            model.Index = Request["Index"];
            model.Carousel = Request["Carousel"];
            model.Language_Id = Convert.ToInt32(Request["Language_Id"]);
            model.WebGroup_Id = Convert.ToInt32(Request["WebGroup_Id"]);
            // Addtime is taken from the posted form, so the creation time can be changed; a
            // missing value becomes DateTime.MinValue.
            model.Addtime = Convert.ToDateTime(Request["Addtime"]);

            Data.AdPlan.AdPlan_Update(model);

            Response.Write("<script language='javascript'>alert('修改完成!');window.location='AdPlanList.aspx';</script>");
        }
        #endregion
    }
}
