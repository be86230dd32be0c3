using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Entity;
using WebSite;

namespace Web.Admin.Sys
{
    public class CreatHtml : ManageBasePage
    {
        protected string SiteMapUrl;
        protected HtmlForm form1;
        protected Panel panHome;
        protected LinkButton lnbHome;
        protected Panel panChannel;
        protected ListBox lsbChannel;
        protected DropDownList ddlTime;
        protected TextBox txbStartTime;
        protected TextBox txbEndTime;
        protected LinkButton lbtChannel;
        protected LinkButton lbtChannel_Del;
        protected Panel panDetail;
        protected ListBox lsbChannel_1;
        protected DropDownList ddlTime_1;
        protected TextBox txbStartTime_1;
        protected TextBox txbEndTime_1;
        protected LinkButton lbtDetail;
        protected LinkButton lbtDetail_Del;
        protected Panel panMap;
        protected LinkButton lbtMap;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower(EnumPower.CMSSysHtml);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string strAction = CMSRequest.GetString("action");
                string strNoChannelID = CMSRequest.GetString("channelid");

                panHome.Visible = false;
                panChannel.Visible = false;
                panDetail.Visible = false;
                panMap.Visible = false;

                switch (strAction)
                {
                    case "home":
                        panHome.Visible = true;
                        break;

                    case "channel":
                        #region 栏目列表

                        if (WebAction.WorkOnLine.ContainsKey("CreatHtml_channel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
                        {
                            WorkInfo model_1 = WebAction.WorkOnLine["CreatHtml_channel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                            int Percentage = 0;
                            if (model_1 != null)
                            {
                                Percentage = model_1.Percentage;
                            }
                            PrintPress("savePress", "正在重建栏目HTML", Percentage);
                        }
                        else if (WebAction.WorkOnLine.ContainsKey("CreatHtml_alldel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
                        {
                            WorkInfo model_2 = WebAction.WorkOnLine["CreatHtml_alldel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                            int Percentage = 0;
                            if (model_2 != null)
                            {
                                Percentage = model_2.Percentage;
                            }
                            PrintPress("delPress", "正在删除栏目HTML", Percentage);
                        }
                        else
                        {
                            ddlTime.Items.Add(new ListItem("全部", "0"));
                            ddlTime.Items.Add(new ListItem("指定日期至今", "1"));
                            ddlTime.Items.Add(new ListItem("最近20条", "2"));
                            ddlTime.Items.Add(new ListItem("最近40条", "3"));
                            ddlTime.Items.Add(new ListItem("最近60条", "4"));
                            ddlTime.Items.Add(new ListItem("指定日期之后", "5"));

                            if (Utils.IsInt(strNoChannelID))
                            {
                                BindListBoxChannel(lsbChannel, Utils.StrToInt(strNoChannelID));
                                foreach (ListItem li in lsbChannel.Items)
                                {
                                    li.Selected = true;
                                }
                            }
                            else if (Utils.IsNumericList(strNoChannelID))
                            {
                                BindListBoxChannel(lsbChannel, true, true);
                                foreach (ListItem li in lsbChannel.Items)
                                {
                                    if (("," + strNoChannelID + ",").IndexOf("," + li.Value + ",") > -1)
                                    {
                                        li.Selected = true;
                                    }
                                }
                            }
                            else
                            {
                                BindListBoxChannel(lsbChannel, true, true);
                            }
                            panChannel.Visible = true;
                        }

                        #endregion
                        break;

                    case "detail":
                        #region 详细列表

                        if (WebAction.WorkOnLine.ContainsKey("CreatHtml_detail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
                        {
                            WorkInfo model_3 = WebAction.WorkOnLine["CreatHtml_detail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                            int Percentage_1 = 0;
                            if (model_3 != null)
                            {
                                Percentage_1 = model_3.Percentage;
                            }
                            PrintPress("detailPress", "暂停重建详细列表", Percentage_1);
                        }
                        else if (WebAction.WorkOnLine.ContainsKey("CreatHtml_alldetail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
                        {
                            WorkInfo model_4 = WebAction.WorkOnLine["CreatHtml_alldetail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                            int Percentage_1 = 0;
                            if (model_4 != null)
                            {
                                Percentage_1 = model_4.Percentage;
                            }
                            PrintPress("detailDelPress", "正在删除详细页HTML", Percentage_1);
                        }
                        else
                        {
                            ddlTime_1.Items.Add(new ListItem("全部", "0"));
                            ddlTime_1.Items.Add(new ListItem("指定日期至今", "1"));
                            ddlTime_1.Items.Add(new ListItem("最近20条", "2"));
                            ddlTime_1.Items.Add(new ListItem("最近40条", "3"));
                            ddlTime_1.Items.Add(new ListItem("最近60条", "4"));
                            ddlTime_1.Items.Add(new ListItem("指定日期之后", "5"));

                            if (Utils.IsInt(strNoChannelID))
                            {
                                BindListBoxChannel(lsbChannel_1, Utils.StrToInt(strNoChannelID));
                                foreach (ListItem li in lsbChannel_1.Items)
                                {
                                    li.Selected = true;
                                }
                            }
                            else if (Utils.IsNumericList(strNoChannelID))
                            {
                                BindListBoxChannel(lsbChannel_1, true, true);
                                foreach (ListItem li in lsbChannel_1.Items)
                                {
                                    if (("," + strNoChannelID + ",").IndexOf("," + li.Value + ",") > -1)
                                    {
                                        li.Selected = true;
                                    }
                                }
                            }
                            else
                            {
                                BindListBoxChannel(lsbChannel_1, true, true);
                            }
                            panDetail.Visible = true;
                        }

                        #endregion
                        break;

                    case "sitemap":
                        #region 网站地图

                        if (WebAction.WorkOnLine.ContainsKey("CreatHtml_sitemap_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
                        {
                            WorkInfo model_5 = WebAction.WorkOnLine["CreatHtml_sitemap_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                            int Percentage_2 = 0;
                            if (model_5 != null)
                            {
                                Percentage_2 = model_5.Percentage;
                            }
                            PrintPress("mapPress", "正在重建网站地图", Percentage_2);
                        }
                        else
                        {
                            string SiteUrl = Get_WebGroup_Model.WebUrl;
                            SiteMapUrl = "http://" + (SiteUrl.IndexOf('/') > 0 ? Utils.CutString(SiteUrl, 0, SiteUrl.IndexOf('/')) : SiteUrl) + "/" + ManageBasePage.Get_LanguageId() + "/SiteMap.html";
                            panMap.Visible = true;
                        }

                        #endregion
                        break;
                }

                //只允许操作有权限的栏目
                if (CheckPowerLanguageList("ChannelPower"))
                {
                    string strPowerChannel = Convert.ToString(HttpContext.Current.Session["ChannelPowerList"]);
                    foreach (ListBox box in new ListBox[] { lsbChannel, lsbChannel_1 })
                    foreach (ListItem li in box.Items)
                    {
                        if (strPowerChannel.IndexOf("," + li.Value + ",") < 0)
                        {
                            li.Enabled = false;
                        }
                    }
                }
            }
        }

        protected void lbtHome_Click(object sender, EventArgs e)
        {
            Entity.LanguageInfo lanTemp = Get_Language_Model;
            Entity.VisitWebInfo webinfoTemp = WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId());

            CreatHomeHtml(lanTemp, webinfoTemp);

            PrintOk("首页生成完毕！", "CreatHtml.aspx?action=home", false);
        }

        /// <summary>
        /// 重建栏目HTML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtChannel_Click(object sender, EventArgs e)
        {
            if (WebAction.WorkOnLine.ContainsKey("CreatHtml_channel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
            {
                WorkInfo model = WebAction.WorkOnLine["CreatHtml_channel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                int Percentage = 0;
                if (model != null)
                {
                    Percentage = model.Percentage;
                }
                this.PrintErrorGoBack("操作失败！<br />正在进行重建栏目的任务，已完成" + Percentage + "%。", false);
                return;
            }


            //获得已选择的栏目ID队列
            string strChannelID = "0";
            int intChannelID = 0;
            foreach (ListItem li in lsbChannel.Items)
            {
                if (li.Selected)
                {
                    strChannelID = strChannelID + "," + li.Value;
                }
            }
            intChannelID = Utils.StrToInt(ddlTime.SelectedValue);
            if (intChannelID > 5 || intChannelID < -1)
            {
                intChannelID = 0;
            }
            //没有选择栏目
            if (strChannelID == "0")
            {
                PrintErrorGoBack("请选择栏目", false);
            }

            this.CreatChannelHtml(strChannelID, intChannelID,
                Utils.StrToDateTime(txbStartTime.Text), Utils.StrToDateTime(txbEndTime.Text),
                Get_Language_Model, WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId())
                );
            PrintPress("savePress", "正在重建栏目HTML", 0);
        }

        /// <summary>
        /// 删除栏目HTML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtChannel_Del_Click(object sender, EventArgs e)
        {
            if (WebAction.WorkOnLine.ContainsKey("CreatHtml_alldel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
            {
                WorkInfo model = WebAction.WorkOnLine["CreatHtml_alldel_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                int Percentage = 0;
                if (model != null)
                {
                    Percentage = model.Percentage;
                }
                this.PrintErrorGoBack("操作失败！<br />正在进行删除栏目的任务，已完成" + Percentage + "%。", false);
                return;
            }


            //获得已选择的栏目ID队列
            string strChannelID = "0";
            int intChannelID = 0;
            foreach (ListItem li in lsbChannel.Items)
            {
                if (li.Selected)
                {
                    strChannelID = strChannelID + "," + li.Value;
                }
            }
            intChannelID = Utils.StrToInt(ddlTime.SelectedValue);
            if (intChannelID > 5 || intChannelID < -1)
            {
                intChannelID = 0;
            }
            //没有选择栏目
            if (strChannelID == "0")
            {
                PrintErrorGoBack("请选择栏目", false);
            }

            Entity.LanguageInfo lanTemp = Get_Language_Model;
            Entity.VisitWebInfo webinfoTemp = WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId());

            this.DelChannelHtml(strChannelID, intChannelID,
                Utils.StrToDateTime(txbStartTime.Text), Utils.StrToDateTime(txbEndTime.Text),
                lanTemp, webinfoTemp
                );
            PrintPress("delPress", "正在删除栏目HTML", 0);

            //包含首页时同时删除首页
            if (("," + strChannelID + ",").IndexOf(",index,") >= 0)
            {
                this.DelHomeHtml(lanTemp, webinfoTemp);
            }
        }

        /// <summary>
        /// 重建详细页HTML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtDetail_Click(object sender, EventArgs e)
        {
            if (WebAction.WorkOnLine.ContainsKey("CreatHtml_detail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
            {
                WorkInfo model = WebAction.WorkOnLine["CreatHtml_detail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                int Percentage = 0;
                if (model != null)
                {
                    Percentage = model.Percentage;
                }
                PrintErrorGoBack("操作失败！<br />可能是因为进行着生成静态详细的任务，已完成" + Percentage + "%。", false);
                return;
            }


            //获得已选择的栏目ID队列
            string strChannelID = "0";
            int intChannelID = 0;
            foreach (ListItem li in lsbChannel_1.Items)
            {
                if (li.Selected && li.Value != "-1")
                {
                    strChannelID = strChannelID + "," + li.Value;
                }
            }
            intChannelID = Utils.StrToInt(ddlTime_1.SelectedValue);
            if (intChannelID > 5 || intChannelID < -1)
            {
                intChannelID = 0;
            }
            //没有选择栏目
            if (strChannelID == "0")
            {
                PrintErrorGoBack("请选择栏目", false);
            }

            this.CreatDetailHtml(strChannelID, intChannelID,
                Utils.StrToDateTime(txbStartTime_1.Text), Utils.StrToDateTime(txbEndTime_1.Text),
                Get_Language_Model, WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId())
                );
            PrintPress("detailPress", "暂停重建详细列表", 0);
        }

        protected void lbtDetail_Del_Click(object sender, EventArgs e)
        {
            if (WebAction.WorkOnLine.ContainsKey("CreatHtml_alldetail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
            {
                WorkInfo model = WebAction.WorkOnLine["CreatHtml_alldetail_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                int Percentage = 0;
                if (model != null)
                {
                    Percentage = model.Percentage;
                }
                PrintErrorGoBack("操作失败！<br />正在进行删除详细页的任务，已完成" + Percentage + "%。", false);
                return;
            }


            //获得已选择的栏目ID队列
            string strChannelID = "0";
            int intChannelID = 0;
            foreach (ListItem li in lsbChannel_1.Items)
            {
                if (li.Selected && li.Value != "-1")
                {
                    strChannelID = strChannelID + "," + li.Value;
                }
            }
            intChannelID = Utils.StrToInt(ddlTime_1.SelectedValue);
            if (intChannelID > 5 || intChannelID < -1)
            {
                intChannelID = 0;
            }
            //没有选择栏目
            if (strChannelID == "0")
            {
                PrintErrorGoBack("请选择栏目", false);
            }

            this.DelDetailHtml(strChannelID, intChannelID,
                Utils.StrToDateTime(txbStartTime_1.Text), Utils.StrToDateTime(txbEndTime_1.Text),
                Get_Language_Model, WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId())
                );
            PrintPress("detailDelPress", "正在删除详细页HTML", 0);
        }

        /// <summary>
        /// 重建引导图HTML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtMap_Click(object sender, EventArgs e)
        {
            if (WebAction.WorkOnLine.ContainsKey("CreatHtml_sitemap_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()))
            {
                WorkInfo model = WebAction.WorkOnLine["CreatHtml_sitemap_" + ManageBasePage.Get_WebGroupId() + "_" + ManageBasePage.Get_LanguageId()];
                int Percentage = 0;
                if (model != null)
                {
                    Percentage = model.Percentage;
                }
                PrintErrorGoBack("操作失败！<br />正在进行重建网站地图的任务，已完成" + Percentage + "%。", false);
                return;
            }

            CreatMap(Get_Language_Model, WebSiteDictionary.GetWebLanguageInfo(ManageBasePage.Get_LanguageId()));
            PrintPress("mapPress", "正在重建网站地图", 0);
        }
    }
}
