/*
 * Admin page code that creates or edits one ad within an ad plan: an ID request value of 0 means
 * add, any other value means edit. On first load, Page_Load fills the open-in-new-window list,
 * loads the plan (and, when editing, the ad), and writes the heading and return links from the
 * plan id. On postback, lnbBtn_Click rebuilds the ad from the form and works out which file paths
 * were added or dropped. It then saves the ad and records those paths as file references keyed by
 * the ad ID. Each handler reads the ID from the request on its own.
 */
namespace Web.Admin.Package
{
    using System;
    using System.Collections;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Common;
    using Data;
    using Entity;

    public class AdAdd : ManageBasePage
    {
        /// <summary>
        /// Set in Page_Load from PlanId when adding, or from the stored ad when editing. It is used
        /// only for the links, because the click handler reads PlanId again.
        /// </summary>
        protected int Plan_id;
        /// <summary>
        /// Loaded plan whose name is shown in the page heading.
        /// </summary>
        protected AdPlanInfo adplanmodel;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected TextBox txbAdName;
        protected TextBox txbLink;
        protected DropDownList ddlOpenBlank;
        protected TextBox txbFileUrl;
        protected TextBox txbWidth;
        protected TextBox txbHeight;
        protected TextBox txbIntro;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        
        /// <summary>
        /// Both branches check the same "adplan" permission, so adding and editing need the same
        /// right.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //检查非法页面请求
            if   (Common.CMSRequest.GetQueryInt("ID")>=1)
            {
                CheckPower("adplan");
            }
            else
            {
                CheckPower("adplan");
            }
        }



        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = Common.CMSRequest.GetInt("ID");//获取要修改的ID
                // These items go in before the edit branch sets SelectedValue, which needs an item
                // whose value matches the stored OpenBlank.
                this.ddlOpenBlank.Items.Add(new ListItem("是", "1"));
                this.ddlOpenBlank.Items.Add(new ListItem("否", "0"));

                if (id == 0)//添加
                {
                    Plan_id = Common.CMSRequest.GetInt("PlanId");
                    adplanmodel = AdPlan.AdPlan_GetModel(Plan_id);
                    if (adplanmodel==null)
                    {
                        PrintErrorGoBack("广告计划参数错误。", false);
                    }
                }
                else//编辑
                {
                    AdInfo model = Ad.Ad_GetModel(id);
                    if (model == null)
                    {
                        PrintError("要操作的信息项不存在或已被删除", Page.Request.UrlReferrer.ToString(),true);
                    }
                    txbAdName.Text = model.AdName;
                    txbFileUrl.Text = model.FileUrl;
                    this.txbHeight.Text = model.Height.ToString();
                    this.txbWidth.Text = model.Width.ToString();
                    this.txbLink.Text = model.Link;
                    ddlOpenBlank.SelectedValue = model.OpenBlank;
                    this.txbIntro.Text = model.Intro;
                    // Only editing changes the label; adding keeps the BtnName value inherited
                    // from the base page.
                    BtnName = BtnNameModify;
                    Plan_id = model.Plan_id;
                    adplanmodel = AdPlan.AdPlan_GetModel(Plan_id);
                    if (adplanmodel == null)
                    {
                        PrintErrorGoBack("广告计划参数错误。", false);
                    }
                }

                litActionName.Text = BtnName + "广告[<font color='#FF0000'>" + adplanmodel.ADPlanName + "</font>]";
                this.lnbBtn.Text = BtnName + "广告";
                litTopReturn.Text = "<a href='AdList.aspx?PlanId=" + Plan_id.ToString() + "'>返回广告列表</a>";
                litReturn.Text = "<a href='AdList.aspx?PlanId=" + Plan_id.ToString() + "'>返回广告列表</a>";
            }
        } 

        
        
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id, plan_id;
            AdInfo model;
            //添加文件引用
            ArrayList al_add;
            ArrayList al_del;
            id = Common.CMSRequest.GetQueryInt("ID");
            if (this.txbAdName.Text.Trim() == "")
            {
                PrintErrorGoBack("广告名称不能为空。", false);
            }
            // Only the add branch uses this value; editing keeps the plan stored on the ad.
            plan_id = Common.CMSRequest.GetInt("PlanId");

            model = new AdInfo();

            if (id == 0)//添加
            {
                if (plan_id == 0)
                {
                    PrintErrorGoBack("广告计划参数错误。", false);
                }
            }
            else//修改
            {
                model = Ad.Ad_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("广告信息不存在或已被删除。", false);
                }
            }
            al_add = new ArrayList();
            al_del = new ArrayList();
            // Addtime is set only on add, so an edit keeps the ad's first creation time.
            if (id == 0) model.Addtime = System.DateTime.Now;
            model.AdName = this.txbAdName.Text;
            // This has to run before FileUrl is overwritten on the next line, because it takes the
            // stored URL as the old list. A new ad has no stored URL to compare against.
            CheckFilesAddOrDel(GetFilePathList(model.FileUrl), GetFilePathList(this.txbFileUrl.Text), ref al_add, ref al_del);
            model.FileUrl = this.txbFileUrl.Text;
            model.Height = Utils.StrToInt(txbHeight.Text, 0);
            model.Link = this.txbLink.Text;
            model.Width = Utils.StrToInt(txbWidth.Text, 0);
            model.OpenBlank = this.ddlOpenBlank.SelectedValue;
            model.Intro = this.txbIntro.Text;

            if (id == 0)//添加
            {
                model.Plan_id = plan_id;
                model.Hits = 0;
                // The new ad goes after the others in its plan: if the highest Order_id there is
                // 5, this ad gets 6.
                model.Order_id = Ad.Ad_GetMaxOrderID("Plan_id=" + plan_id) + 1;

                model.WebGroup_Id = Get_WebGroupId();
                model.Language_Id = Get_LanguageId();

                // A non-positive ID returned by the insert is treated as a failed insert.
                model.ID = Ad.Ad_Add(model);
                if (model.ID <= 0)
                {
                    PrintErrorGoBack("获取新的ID错误，插入新记录失败。", false);
                    return;
                }

                // The reference keys end with the ad ID, so these calls have to come after the
                // insert has produced that ID.
                Files_Add(al_add, "add", "CMSMAKERADADDPROCPRE" + model.ID); //添加触发器文件引用
                Files_Add(al_del, "del", "CMSMAKERADPROCESSPRE" + model.ID); //添加模版程序文件引用
                PrintOk("广告添加成功。<br>返回广告列表页 或 <a href='?PlanId=" + plan_id + "' target='_self'>继续添加广告</a>", "AdList.aspx?PlanId=" + plan_id, false);
                return;
            }
            else
            {
                // A result of zero or less covers both a database failure and an update that
                // changed nothing.
                if (Ad.Ad_Update(model) <= 0)
                {
                    PrintErrorGoBack("数据库访问失败，或者本次操作与上次操作的内容重复。", false);
                    return;
                }
                // Same reference calls as the add path, keyed by the ad's existing ID.
                Files_Add(al_add, "add", "CMSMAKERADADDPROCPRE" + model.ID); //添加触发器文件引用
                Files_Add(al_del, "del", "CMSMAKERADPROCESSPRE" + model.ID); //添加模版程序文件引用
                PrintOk("广告修改成功。<br><a href='AdList.aspx?PlanId=" + model.Plan_id + "'>返回广告列表页</a>", "AdList.aspx?PlanId=" + model.Plan_id, false);
            }
        }

	}
}
