/*
 * Edits an existing advertisement. Page_Load requires ID, loads the ad and its campaign, and then
 * either applies the posted form for action=AdModify or prepares the edit form through InitModify.
 * Modify_Ad overwrites the editable fields on the loaded record, so fields it does not set, such
 * as Addtime, keep their stored values. After the update, the browser returns to the ad list for
 * the campaign posted with the form.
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
    /// 广告修改页面
    /// </summary>
    public partial class AdModify : ManageBasePage
    {
        #region 全局变量
        private int ID = 0;
        private int aDPlanID = 0;
        /// <summary>
        /// This initial object is replaced by the stored ad once Page_Load has an ID.
        /// </summary>
        AdInfo model = new AdInfo();
        #endregion

        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ID"] != null)
            {
                ID = Convert.ToInt32(Request.QueryString["ID"]);
            }
            else
            {
                Response.Write("参数呢？");return;
            }
            // The ad is loaded before the action check because both the update and the form setup
            // need it.
            model = Data.Ad.Ad_GetInfo(ID);

            // The campaign is looked up from the stored ad's Plan_id and is passed only to
            // InitModify.
            Entity.AdPlanInfo adplanInfo = Data.AdPlan.AdPlan_GetInfo(model.Plan_id);

            if (Request.QueryString["action"] != null)
            {
                switch (Request.QueryString["action"])
                {
                    case "AdModify":
                        this.Modify_Ad(model);
                        break;
                    default:
                        Response.Write("参数错误!");
                        break;
                }
                return;
            }
            else
            {
                InitModify(model, adplanInfo);
            }
        }
        #endregion

        #region 自定义函数

        /// <summary>
        /// 修改广告
        /// </summary>
        private void Modify_Ad(Entity.AdInfo model)
        {
            // Fields are written onto the loaded record, so ID and Addtime survive the update.
            model.AdName = Request["AdName"];
            model.FileUrl = Request["FileUrl"];
            model.Height = Common.Utils.StrToInt(Request["Height"], 0);
            // Hits is taken from the form and can be reset or edited there; a missing value
            // becomes 0.
            model.Hits = Convert.ToInt32(Request["Hits"]);
            model.Intro = Request["Intro"];
            model.Language_Id = Convert.ToInt32(Request["Language_Id"]);
            model.Link = Request["Link"];
            model.OpenBlank = Request["OpenBlank"];
            model.Order_id = Convert.ToInt32(Request["Order_id"]);
            // A different posted Plan_id moves the ad to that campaign.
            model.Plan_id = Convert.ToInt32(Request["Plan_id"]);
            model.WebGroup_Id = Convert.ToInt32(Request["WebGroup_Id"]);
            model.Width = Common.Utils.StrToInt(Request["Width"], 0);

            Data.Ad.Ad_Update(model);

            // The redirect uses the posted Plan_id, so after a move it opens the new campaign's
            // list.
            Response.Write("<script language='javascript'>alert('修改完成!');window.location='AdList.aspx?ID="+model.Plan_id+"';</script>");
        }
        #endregion
    }
}
