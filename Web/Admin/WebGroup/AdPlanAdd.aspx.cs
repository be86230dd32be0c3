/*
 * Adds an ad campaign from the admin form when action=AdPlanAdd. Add_AdPlan copies the name,
 * schedule, visibility, index and carousel settings, language and group from the request into a
 * new record. It sets Addtime to now, stores the record, and redirects to the campaign list. Any
 * other action writes a parameter error; no action just renders the form.
 */
using System;
using System.Text;
using System.Data;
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
    /// 广告活动增加页面
    /// </summary>
    public partial class AdPlanAdd : System.Web.UI.Page
    {
        #region 全局成员
        StringBuilder sb = new StringBuilder();
        LantebexDataAccess conn = new LantebexDataAccess();
        LantebexDataReader read;
        string sqlCmd;
        DataTable dt;
        #endregion

        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["action"] != null)
            {
                switch (Request.QueryString["action"])
                {
                    case "AdPlanAdd":
                        this.Add_AdPlan();
                        break;
                    default:
                        Response.Write("参数错误!");
                        break;
                }
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 添加广告活动
        /// </summary>
        private void Add_AdPlan()
        {
            AdPlanInfo model = new AdPlanInfo();
            
            model.ADPlanName = Request["ADPlanName"];
            // Convert.ToDateTime turns a missing value into DateTime.MinValue and throws
            // FormatException on text it cannot parse. The start and end dates are not compared
            // with each other.
            model.StartTime = Convert.ToDateTime(Request["StartTime"]);
            model.EndTime = Convert.ToDateTime(Request["EndTime"]);
            model.IsShow = Common.Utils.StrToBool(Request["IsShow"], false);
            model.Index = Request["Index"];
            model.Carousel = Request["Carousel"];
            // Missing Language_Id or WebGroup_Id become 0; non-numeric text throws before anything
            // is saved.
            model.Language_Id = Convert.ToInt32(Request["Language_Id"]);
            model.WebGroup_Id = Convert.ToInt32(Request["WebGroup_Id"]);
            model.Addtime = DateTime.Now;

            // The id returned by the insert is stored on the model, but the redirect below does
            // not use it.
            model.ID = Data.AdPlan.AdPlan_Add(model);

            Response.Write("<script language='javascript'>alert('添加完成!');window.location='AdPlanList.aspx';</script>");
        }
        #endregion
    }
}
