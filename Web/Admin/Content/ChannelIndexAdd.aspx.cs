/*
 * Edits the single top-level channel record (NodePath 'ChannelLay') for the current web group and
 * language, creating it if none exists. Page_Init checks the page permission first. On first load,
 * Page_Load fills the form from the stored record, or from defaults with the name "首页".
 * lnbBtn_Click runs the same lookup again, copies the form onto the record, and then either
 * updates it or inserts it with fixed defaults. After a successful save, it refreshes the channel
 * path and regenerates or removes the language home HTML depending on the old and new page type.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;
using Config;
using WebSite;

namespace Web.Admin.Content
{
    public partial class ChannelIndexAdd : ManageBasePage
    {
        
        /// <summary>
        /// Holds the site URL followed by the language folder. A language path "en" gives WebUrl +
        /// "/en/", and an empty path gives WebUrl + "/".
        /// </summary>
        protected string foldertips = "";   //语言文件夹提示
        /// <summary>
        /// Set to "1" only when the site PageType is "html" or "both"; otherwise it stays empty.
        /// </summary>
        protected string aspxpagetype = "";   //设置模板类型索引0为动态1为静态
        protected void Page_Init(object sender, EventArgs e)
        {
            //检查权限
            CheckPower("ChannelIndexAdd");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //显示站点目录提示信息
                Entity.WebGroupInfo model_Web = Get_WebGroup_Model;
                foldertips = model_Web.WebUrl;
                foldertips = foldertips + "/" + (Utils.StrIsNullOrEmpty(Get_Language_Model.LanguagePath) ? "" : Get_Language_Model.LanguagePath + "/");

                // Uses the same filter as lnbBtn_Click, so the form shows the record that a save
                // will update.
                string strWhere = " WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId() + " and NodePath='ChannelLay'";
                Entity.ChannelInfo model = new Entity.ChannelInfo();
                // Only the first returned record is used, ordered by ID ascending.
                IList<Entity.ChannelInfo> n1 = Data.Channel.Channel_Search_IList(1, 1, 1, strWhere, "ID", "ASC");
                if (n1.Count > 0)
                {
                    model = n1[0];
                }
                else
                {
                    model = new Entity.ChannelInfo();
                    model.ChannelName = "首页";
                }

                rdbPageType.Items.Add(new ListItem("页面首页-Default地址显示", ""));
                // The third ListItem argument is its Enabled flag, so the "Index" option can be
                // chosen only on sites that publish static HTML.
                if ((model_Web.PageType == "html" || model_Web.PageType == "both"))//设置模板类型索引0为动态1为静态
                {
                    rdbPageType.Items.Add(new ListItem("栏目首页-Index地址显示", "Index", true));
                    aspxpagetype = "1";
                }
                else
                {
                    rdbPageType.Items.Add(new ListItem("栏目首页-Index地址显示", "Index", false));
                }

                txbPageTitle.Text = model.PageTitle;
                txbKeywords.Text = model.Keywords;
                txbDescription.Text = model.Description;

                // An empty stored type maps to "", the value of the first option.
                rdbPageType.SelectedValue = Utils.StrIsNullOrEmpty(model.PageType) ? "" : model.PageType;  //设置页面
                txbPageHomeTemplate.Text = model.PageHomeTemplate;
                txbChannel_Name.Text = model.ChannelName;

                lnbBtn.Text = "添加所有语言站点";
            }
        }
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbChannel_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("栏目名称不能为空", false);
            }
            if (txbPageHomeTemplate.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写首页模板", false);
            }

            Entity.ChannelInfo model = new Entity.ChannelInfo();
            // The lookup is repeated here rather than reused from Page_Load; whether it finds a
            // record decides between update and insert below.
            string strWhere = " WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId() + " and NodePath='ChannelLay'";
            IList<Entity.ChannelInfo> n1 = Data.Channel.Channel_Search_IList(1, 1, 1, strWhere, "ID", "ASC");
            if (n1.Count > 0)
            {
                model = n1[0];
            }
            else
            {
                model = new Entity.ChannelInfo();
            }

            string oldPageType = "";
            // Captured before PageType is overwritten, so the update branch can detect a switch
            // away from "Index".
            oldPageType = model.PageType;

            model.ChannelName = txbChannel_Name.Text;
            model.PageTitle = txbPageTitle.Text;
            model.Keywords = txbKeywords.Text;
            model.Description = txbDescription.Text;

            Entity.WebGroupInfo model_Web = Get_WebGroup_Model;

            //设置页面类型
            if ((model_Web.PageType == "html" || model_Web.PageType == "both"))
            {
                model.PageType = "Index";
            }
            else
            {
                model.PageType = rdbPageType.SelectedValue;
            }
            model.PageHomeTemplate = txbPageHomeTemplate.Text;

            // An existing record is updated and the handler returns before the insert defaults
            // below are applied.
            if (n1.Count > 0)
            {
                if (Data.Channel.Channel_Update(model) > 0)
                {
                    //更新栏目地址
                    WebSiteDictionary.Update_ChannelPath(model);
                    // The new type "Index" regenerates the language home page. Leaving "Index" for
                    // another value deletes the previously generated page instead.
                    if (model.PageType == "Index")
                    {
                        Entity.LanguageInfo o_Language = Get_Language_Model;
                        Entity.VisitWebInfo o_VisitWeb = WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());
                        CreatHomeHtml(o_Language, o_VisitWeb);//生成语言主页
                    }
                    else if (oldPageType == "Index")
                    {
                        Entity.LanguageInfo o_Language = Get_Language_Model;
                        Entity.VisitWebInfo o_VisitWeb = WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());
                        DelHomeHtml(o_Language, o_VisitWeb);
                    }

                    // Escapes "<" in the channel name before appending it to the HTML message.
                    bodyhtml = bodyhtml + "<li>成功修改栏目--" + model.ChannelName.Replace("<", "&lt;") + "</li>";
                    PrintOk("成功保存栏目", "ChannelIndexAdd.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("栏目修改失败", false);
                }
                return;
            }

            // The fields from here down are only set when the record is first created.
            model.Index = "";  //是否生成首页
            model.P_ID = -1;
            model.Module_ID = -1;

            model.DirName = "";
            model.Pic = "";
            model.Intro = "";
            model.PageListTemplate = "";
            model.PageDetailTemplate = "";
            model.RewriteList = "";
            model.RewriteDetail = "";
            model.HtmlPageCount = 0;


            model.ShowIndex = false;//导航栏显示


            //是否显示公司简介
            model.ShowAbout = false;
            model.IsShow = true;
            model.Addtime = DateTime.Now;
            model.ShowChildren = true;//有子栏目是否显示
            model.Order_ID = -1;
            
            // Setting this NodePath makes later loads and saves find this record and take the
            // update path.
            model.NodePath = "ChannelLay";
            model.ChildCount = 0;
            
            model.WebGroup_Id = Get_WebGroupId();
            model.Language_Id = Get_LanguageId();

            model.IsSinglePage = true;

            model.ID = Data.Channel.Channel_Add(model);
            // An ID of zero or less from Channel_Add counts as a failed insert, and no path or
            // HTML work is done.
            if (model.ID <= 0)
            {
                PrintErrorGoBack("栏目添加失败", false);
                return;
            }

            //更新栏目地址
            WebSiteDictionary.Update_ChannelPath(model);

            // A newly created record has no previous type, so only generation is needed here and
            // never deletion.
            if (model.PageType == "Index")
            {
                Entity.LanguageInfo o_Language = Get_Language_Model;
                Entity.VisitWebInfo o_VisitWeb = WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());
                CreatHomeHtml(o_Language, o_VisitWeb);//生成语言主页
            }

            bodyhtml = bodyhtml + "<li>成功添加栏目--" + model.ChannelName.Replace("<", "&lt;") + "</li>";
            PrintOk("成功保存栏目", "ChannelIndexAdd.aspx", false);
        
        }
    }
}
