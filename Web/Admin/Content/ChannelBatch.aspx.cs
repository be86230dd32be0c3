using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using WebSite;
using Data;
using Entity;
using Common;

namespace Web.Admin.Content
{
    public class ChannelBatch : ManageBasePage
    {
        protected IList<ModuleInfo> modulelist;
        protected HtmlForm Form1;
        protected ListBox lsbChannel;
        protected CheckBox chbEditPic;
        protected HiddenField hidPic;
        protected CheckBox chbEditIsShow;
        protected CheckBox chbIsShow;
        protected CheckBox chbEditPageTitle;
        protected TextBox txbPageTitle;
        protected CheckBox chbEditKeywords;
        protected TextBox txbKeywords;
        protected CheckBox chbEditDescription;
        protected TextBox txbDescription;
        protected CheckBox chbEditPageType;
        protected RadioButtonList rdbPageType;
        protected CheckBox chbEditRewriteList;
        protected DropDownList ddlRewriteList;
        protected Literal litAspxPageType;
        protected CheckBox chbEditRewriteDetail;
        protected DropDownList ddlRewriteDetail;
        protected Literal litAspxPageType1;
        protected CheckBox chbEditPageHomeTemplate;
        protected TextBox txbPageHomeTemplate;
        protected CheckBox chbEditPageListTemplate;
        protected TextBox txbPageListTemplate;
        protected CheckBox chbEditPageDetailTemplate;
        protected TextBox txbPageDetailTemplate;
        protected CheckBox chbEditShowIndex;
        protected CheckBox chbShowIndex;
        protected CheckBox chbEditShowAbout;
        protected CheckBox chbShowAbout;
        protected CheckBox chbEditShowChildren;
        protected RadioButtonList rdbShowChildren;
        protected LinkButton lnbBtn;
        protected Literal litJs;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("channel_batch");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int channelId = CMSRequest.GetQueryInt("channelid");
                ChannelInfo model = Channel.Channel_GetModel(channelId);
                if (channelId > 0)
                {
                    //可以控制单个栏目的管理权限
                    CheckPowerChannel(channelId.ToString());

                    if (model == null)
                    {
                        PrintError("没有找到相关栏目信息，请核对栏目ID！", Request.UrlReferrer.ToString(), true);
                    }
                    if (model.IsSinglePage)
                    {
                        Response.Redirect("ChannelAddSingle.aspx?id=" + channelId);
                    }
                }

                WebGroupInfo webGroup = Get_WebGroup_Model;

                ListItemCollection mlist = rdbPageType.Items;
                mlist.Add(new ListItem("关闭", ""));
                if (webGroup.PageType == "html" || webGroup.PageType == "both")
                {
                    mlist.Add(new ListItem("静态", "html", true));
                }
                else
                {
                    mlist.Add(new ListItem("静态", "html", false));
                }

                ListItemCollection mlWebGroup = ddlRewriteList.Items;
                mlWebGroup.Add(new ListItem("关闭", ""));
                mlWebGroup.Add(new ListItem("channelname_channelid.aspx", "channelname_channelid"));
                mlWebGroup.Add(new ListItem("channelid_channelname.aspx", "channelid_channelname"));
                ListItemCollection mlWebGroup1 = ddlRewriteDetail.Items;
                mlWebGroup1.Add(new ListItem("关闭", ""));
                mlWebGroup1.Add(new ListItem("title_id.aspx", "title_id"));
                mlWebGroup1.Add(new ListItem("id_title.aspx", "id_title"));

                ListItemCollection mlist1 = rdbShowChildren.Items;
                mlist1.Add(new ListItem("否", "False"));
                mlist1.Add(new ListItem("是", "True"));

                BindListBoxChannel(lsbChannel, true, true);
                rdbPageType.SelectedValue = "";
                rdbShowChildren.SelectedValue = "False";
                chbIsShow.Checked = true;
                chbShowIndex.Checked = true;
                chbShowAbout.Checked = true;
                litAspxPageType.Text = ".aspx";
                litAspxPageType1.Text = ".aspx";
                lnbBtn.Text = "批量修改";
            }
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (rdbPageType.SelectedValue == "html")
            {
                if (ddlRewriteList.SelectedValue == "")
                {
                    PrintErrorGoBack("列表模板不能为空！请先在“全局设置中”初始化栏目模板！", false);
                }
                if (ddlRewriteDetail.SelectedValue == "")
                {
                    PrintErrorGoBack("详细页模板不能为空！请先在“全局设置中”初始化栏目模板！", false);
                }
            }

            if (chbEditPic.Checked == false
                && chbEditIsShow.Checked == false
                && chbEditPageTitle.Checked == false
                && chbEditKeywords.Checked == false
                && chbEditDescription.Checked == false
                && chbEditPageType.Checked == false
                && chbEditRewriteList.Checked == false
                && chbEditRewriteDetail.Checked == false
                && chbEditPageHomeTemplate.Checked == false
                && chbEditPageListTemplate.Checked == false
                && chbEditPageDetailTemplate.Checked == false
                && chbEditShowIndex.Checked == false
                && chbEditShowAbout.Checked == false
                && chbEditShowChildren.Checked == false
                )
            {
                PrintOk("批量修改", "ChannelBatch.aspx", false);
                return;
            }

            ArrayList filesArrayList = new ArrayList();
            ArrayList filesDelArrayList = new ArrayList();

            Dictionary<int, string> RewriteList = new Dictionary<int, string>();

            foreach (ListItem li in lsbChannel.Items)
            {
                if (!li.Selected)
                {
                    continue;
                }
                filesArrayList = new ArrayList();
                filesDelArrayList = new ArrayList();
                int Id = Utils.StrToInt(li.Value);
                ChannelInfo model = WebSiteDictionary.GetChannelPath(Id);
                if (model == null)
                {
                    if (Id >= 1)
                    {
                        model = Channel.Channel_GetModel(Id);
                    }
                    else
                    {
                        model = WebSiteDictionary.GetChannelPath_Home(Get_LanguageId());
                        if (model == null)
                        {
                            IList<ChannelInfo> mlist = Channel.Channel_Search_IList(1, 1, 1, "WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId(), "ID", "asc");
                            if (mlist.Count < 1)
                            {
                                continue;
                            }
                            model = mlist[0];
                        }
                    }
                }
                if (model == null)
                {
                    continue;
                }

                //原来是否为静态页面
                bool isStatic = false;

                if (chbEditPic.Checked)
                {
                    CheckFilesAddOrDel(GetFilePathList(model.Pic), GetFilePathList(hidPic.Value), ref filesArrayList, ref filesDelArrayList);
                    model.Pic = hidPic.Value;
                }

                if (chbEditPageTitle.Checked) { model.PageTitle = txbPageTitle.Text; }
                if (chbEditKeywords.Checked) { model.Keywords = txbKeywords.Text; }
                if (chbEditDescription.Checked) { model.Description = txbDescription.Text; }

                if (chbEditPageType.Checked)
                {
                    if (model.PageType == "html")
                    {
                        isStatic = true;
                    }
                    WebGroupInfo webGroup = Get_WebGroup_Model;
                    if (webGroup.PageType == "")
                    {
                        model.PageType = "";
                    }
                    else
                    {
                        model.PageType = rdbPageType.SelectedValue;
                    }
                }

                if (chbEditPageHomeTemplate.Checked) { model.PageHomeTemplate = txbPageHomeTemplate.Text; }
                if (chbEditPageListTemplate.Checked) { model.PageListTemplate = txbPageListTemplate.Text; }
                if (chbEditPageDetailTemplate.Checked) { model.PageDetailTemplate = txbPageDetailTemplate.Text; }

                if (chbEditRewriteList.Checked)
                {
                    if (model.RewriteList != ddlRewriteList.SelectedValue)
                    {
                        RewriteList.Add(model.ID, model.RewriteList);
                    }
                    model.RewriteList = ddlRewriteList.SelectedValue;
                }
                if (chbEditRewriteDetail.Checked)
                {
                    model.RewriteDetail = ddlRewriteDetail.SelectedValue;
                }

                if (chbEditShowIndex.Checked) { model.ShowIndex = (chbShowIndex.Checked == true ? true : false); }
                if (chbEditShowAbout.Checked) { model.ShowAbout = (chbShowAbout.Checked == true ? true : false); }
                if (chbEditIsShow.Checked) { model.IsShow = (chbIsShow.Checked == true ? true : false); }
                if (chbEditShowChildren.Checked) { model.ShowChildren = (rdbShowChildren.SelectedValue == "True" ? true : false); }

                if (Channel.Channel_Update(model) > 0)
                {
                    WebSiteDictionary.Update_ChannelPath(model);
                    Files_Add(filesArrayList, "add", "channel[" + model.ID + "]");
                    Files_Add(filesDelArrayList, "del", "channel[" + model.ID + "]");

                    bodyhtml = bodyhtml + "<li>栏目ID：" + model.ID + "，栏目名称：" + model.ChannelName.Replace("<", "&lt;") + "，";
                    if (model.IsSinglePage && model.P_ID > -1)
                    {
                        Module_ContentInfo modelModule = Module_Content.Module_Content_GetModel_Single(model.ID, Get_WebGroupId(), Get_LanguageId());
                        if (modelModule != null)
                        {
                            modelModule.PageTitle = model.PageTitle;
                            modelModule.Keywords = model.Keywords;
                            modelModule.Description = model.Description;
                            modelModule.IsShow = model.IsShow;
                            modelModule.Template = model.PageDetailTemplate;
                            Module_Content.Module_Content_Update(modelModule);

                            if (model.PageType == "html")
                            {
                                CreatDetailHtml(modelModule.ID, modelModule);
                            }
                            else if (isStatic)
                            {
                                //如果修改页面类型要删除原来的静态页面
                                DelDetailHtml(modelModule.ID, modelModule);
                            }

                            if (!Utils.StrIsNullOrEmpty(modelModule.OutUrl))
                            {
                                bodyhtml = bodyhtml + (model.IsShow ? "外部链接，显示" : "外部链接，隐藏");
                            }
                            else
                            {
                                bodyhtml = bodyhtml + (model.IsShow ? "单页，显示" : "单页，隐藏");
                            }
                        }
                    }
                    else
                    {
                        bodyhtml = bodyhtml + (model.IsShow ? "显示" : "隐藏");
                    }
                    bodyhtml = bodyhtml + "</li>";
                }
            }

            if (RewriteList.Count > 0)
            {
                string urlPath = "";
                foreach (KeyValuePair<int, string> kvp in RewriteList)
                {
                    urlPath = urlPath + kvp.Key + ",";
                }
                if (urlPath.Length > 0)
                {
                    urlPath = urlPath.Remove(urlPath.Length - 1, 1);
                }

                LanguageInfo language = Get_Language_Model;
                VisitWebInfo visitWebInfo = WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());

                DelChannelHtml(urlPath, 0, DateTime.MinValue, DateTime.MaxValue, language, visitWebInfo, RewriteList);
                CreatChannelHtml(urlPath, 0, DateTime.MinValue, DateTime.MaxValue, language, visitWebInfo);
            }

            PrintOk("批量修改", "ChannelBatch.aspx", false);
        }
    }
}
