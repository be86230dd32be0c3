/*
 * Serves an admin form that creates a new ad plan or edits an existing one picked by an id in the
 * request. Page_Init checks the "adplan" permission, and Page_Load fills the form on the first
 * request only. lnbBtn_Click then checks the posted fields, copies them onto an AdPlanInfo and
 * saves it with AdPlan_Update or AdPlan_Add. When the time window is off, both start and end are
 * stored as DateTime.MinValue. Page_Load reads that same value back to decide whether the window
 * checkbox starts ticked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Data;
using Entity;

namespace Web.Admin.Package
{
    public class AdPlanAdd: ManageBasePage
    {
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbADPlanName;
        protected TextBox txbPlanIndex;
        protected DropDownList ddlCarousel;
        protected CheckBox chbIsShow;
        protected CheckBox chbTime;
        protected TextBox txbStartTime;
        protected TextBox txbEndTime;
        protected LinkButton lnbBtn;
        
        protected void Page_Init(object sender, EventArgs e)
        {
            // The same "adplan" permission is required whether the id is zero (add) or not (edit).
            if(CMSRequest.GetQueryInt("id") == 0 && CMSRequest.GetInt("id") == 0)
            {
                CheckPower("adplan");
                return;
            }
            CheckPower("adplan");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int Id;
            AdPlanInfo model;
            // On postback the posted values must survive. Refilling here would add the two
            // carousel items again and overwrite the user's edits before lnbBtn_Click reads them.
            if(IsPostBack)
            {
                return;
            }
            Id = CMSRequest.GetInt("id");
            ddlCarousel.Items.Add(new ListItem("首页方案", "ShowIndex"));
            ddlCarousel.Items.Add(new ListItem("手机页方案", "ShowMobileIndex"));
            if(Id == 0)
            {
                // A new plan is prefilled with a window from now to one month ahead. AddMonths
                // clamps the day, so a start on the 31st ends on the last day of a shorter next
                // month.
                txbStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                txbEndTime.Text = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                model = AdPlan.AdPlan_GetModel(Id);
                if(model == null)
                {
                    PrintError("该广告方案不存在！", "AdPlanList.aspx", true);
                }
                txbADPlanName.Text = model.ADPlanName;
                txbPlanIndex.Text = model.Index;
                ddlCarousel.SelectedValue = model.Carousel;
                chbIsShow.Checked = model.IsShow;
                // The window counts as set if either bound, formatted as text, differs from
                // DateTime.MinValue. lnbBtn_Click stores that value when the checkbox is off.
                chbTime.Checked = model.StartTime.ToString("yyyy-MM-dd HH:mm:ss") != "0001-01-01 00:00:00" || model.EndTime.ToString("yyyy-MM-dd HH:mm:ss") != "0001-01-01 00:00:00";
                if(!chbTime.Checked)
                {
                    txbStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    txbEndTime.Text = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    txbStartTime.Text = model.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txbEndTime.Text = model.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // BtnName is set only for edits. For adds, the inherited value fills the heading
                // and the button.
                BtnName = "修改";
            }
            litActionName.Text = BtnName + "新广告方案";
            lnbBtn.Text = "<em>" + BtnName + "</em>";
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int Id;
            AdPlanInfo model;
            // The id comes from GetQueryInt here, while Page_Load uses GetInt. A non-zero value
            // selects the update path below.
            Id = CMSRequest.GetQueryInt("id");
            if("" == txbADPlanName.Text.Trim())
            {
                PrintErrorGoBack("广告方案名称不能为空", false);
            }
            if("" == txbPlanIndex.Text.Trim())
            {
                PrintErrorGoBack("方案索引不能为空", false);
            }
            model = new AdPlanInfo();
            if(Id != 0)
            {
                model = AdPlan.AdPlan_GetModel(Id);
                if(model == null)
                {
                    PrintErrorGoBack("对不起，该广告方案不存在！", false);
                }
            }
            // Addtime is set only for new plans, so an edit keeps the creation time of the loaded
            // model.
            if(Id == 0) model.Addtime = DateTime.Now;
            model.ADPlanName = txbADPlanName.Text;
            model.Index = txbPlanIndex.Text;
            model.Carousel = ddlCarousel.SelectedValue;
            model.IsShow = chbIsShow.Checked;
            if(chbTime.Checked)
            {
                // Text that fails to parse falls back to DateTime.MinValue. If both bounds fall
                // back, the next Page_Load shows the window unticked.
                model.StartTime = Utils.ObjectToDateTime(txbStartTime.Text, Convert.ToDateTime("0001-01-01 00:00:00"));
                model.EndTime = Utils.ObjectToDateTime(txbEndTime.Text, Convert.ToDateTime("0001-01-01 00:00:00"));
            }
            else
            {
                model.StartTime = Convert.ToDateTime("0001-01-01 00:00:00");
                model.EndTime = Convert.ToDateTime("0001-01-01 00:00:00");
            }
            if(Id != 0)
            {
                if(Data.AdPlan.AdPlan_Update(model) > 0)
                {
                    PrintOk("修改成功！", "AdPlanList.aspx", false);
                    return;
                }
                PrintErrorGoBack("对不起，修改失败！", false);
                return;
            }
            // Site group and language come from the base page only when adding. Updates keep the
            // values already on the loaded model.
            model.WebGroup_Id = ManageBasePage.Get_WebGroupId();
            model.Language_Id = ManageBasePage.Get_LanguageId();
            if(Data.AdPlan.AdPlan_Add(model) > 0)
            {
                PrintOk("添加成功！", "AdPlanAdd.aspx?added=1", false);
                return;
            }
            PrintErrorGoBack("对不起，添加失败！", false);
        }
    }
}
