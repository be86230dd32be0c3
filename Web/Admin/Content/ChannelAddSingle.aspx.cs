/*
 * Handles the admin page that adds or edits a "single page" channel: a channel row flagged
 * IsSinglePage plus one content row holding its SEO fields, output file name, template and
 * optional external link. On the first load, Page_Load chooses add or edit from the "id" query
 * value and fills the parent and module drop-downs. When editing, it also loads the stored channel
 * and its content row. It then greys out or disables the parents the current admin holds no rights
 * on. lnbBtn_Click checks the form, then either updates the channel and copies its fields into the
 * content row, or inserts the channel and then inserts the content row. After an insert it fixes
 * the channel's NodePath, bumps the parent's ChildCount, refreshes the cached channel tree and
 * sends a node to the parent frame's tree. It also grants the admin groups that hold rights on the
 * parent the same rights on the new channel. When the page type is "html", static HTML is
 * generated for the content row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using Entity;
using Data;
using Config;
using System.Web.UI.WebControls;
using WebSite;
using System.Web.UI.HtmlControls;

namespace Web.Admin.Content
{
    //栏目单页面的添加
    public class ChannelAddSingle : ManageBasePage
    {
        /// <summary>
        /// Set to true only on the first, non-postback load, and only when the query id is above
        /// zero.
        /// </summary>
        protected bool isedit = false;  //判断是否是编辑

        /// <summary>
        /// Server controls declared by the .aspx markup; lnbBtn_Click reads the values they carry
        /// back on postback.
        /// </summary>
        protected System.Web.UI.WebControls.Literal litActionName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txbChannel_Name;
        protected System.Web.UI.WebControls.TextBox txbIndex;
        protected System.Web.UI.WebControls.DropDownList ddlP_id;
        protected System.Web.UI.WebControls.DropDownList ddlModule_id;
        protected System.Web.UI.WebControls.HiddenField hidPic;
        protected System.Web.UI.WebControls.TextBox txbIntro;
        protected System.Web.UI.WebControls.CheckBox chbIsShow;
        protected System.Web.UI.WebControls.TextBox txbPageTitle;
        protected System.Web.UI.WebControls.TextBox txbKeywords;
        protected System.Web.UI.WebControls.TextBox txbDescription;
        protected System.Web.UI.WebControls.RadioButtonList rdbPageType;
        protected System.Web.UI.WebControls.TextBox txbAspxHomeFileName;
        protected System.Web.UI.WebControls.TextBox txbPageHomeTemplate;
        protected System.Web.UI.WebControls.CheckBox chbShowIndex;
        protected System.Web.UI.WebControls.CheckBox chbShowAbout;
        protected System.Web.UI.WebControls.CheckBox chbIsOutUrl;
        protected System.Web.UI.WebControls.TextBox txbOutUrl;
        protected System.Web.UI.WebControls.LinkButton lnbBtn;

        /// <summary>
        /// Page_Init runs before Page_Load and before the click handler, so this right gates both
        /// showing the form and submitting it.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("enable_content_channelindex"); // 判断权限
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the controls keep their items and values through view state; filling
            // them again here would replace what the user posted before lnbBtn_Click reads it.
            if (IsPostBack)
            {
                return;
            }

            //判断编辑还是添加
            int channelId = Common.CMSRequest.GetQueryInt("id");
            // The model is fetched before the id is tested; channelinfo is used only in the edit
            // branch below.
            Entity.ChannelInfo channelinfo = Data.Channel.Channel_GetModel(channelId);
            if (channelId > 0)
            {
                if (channelinfo == null)
                {
                    PrintError("栏目不存在", Request.UrlReferrer.ToString(), true);
                }
                isedit = true;
            }

            //获取网站信息
            Entity.WebGroupInfo webGroup = ManageBasePage.Get_WebGroup_Model;

            //绑定父栏目
            BindSelectChannel(ddlP_id);
            // An optional "pid" query value preselects the parent, for example pid=12 when the
            // page is opened from channel 12; the value must match an item that BindSelectChannel
            // has already bound.
            int parentId = Common.CMSRequest.GetQueryInt("pid");
            if (parentId > 0)
            {
                ddlP_id.SelectedValue = parentId.ToString();
            }

            //获取并绑定栏目模型
            string moduleWhere = "IsOpen=" + Data.DbHelper.Provider.SqlTrue()
                + " and WebGroup_Id=" + ManageBasePage.Get_WebGroupId()
                + " and Language_Id=" + ManageBasePage.Get_LanguageId();
            // The count serves as both the page size and the total with page 1, so every matching
            // module comes back in one page; for example, 7 open modules give one page of 7.
            int moduleCount = Data.Module.Module_SearchCount(moduleWhere);
            ddlModule_id.DataSource = Data.Module.Module_Search_IList(moduleCount, moduleCount, 1, moduleWhere, "ID", "Ascending");
            ddlModule_id.DataTextField = "Module_Name";
            ddlModule_id.DataValueField = "ID";
            ddlModule_id.DataBind();
            // The empty-valued prompt is inserted after DataBind, so the binding does not clear
            // it.
            ddlModule_id.Items.Insert(0, new System.Web.UI.WebControls.ListItem("- 选择栏目模型 -", ""));

            //页面生成方式
            rdbPageType.Items.Add(new System.Web.UI.WebControls.ListItem("动态页", "aspx"));
            // The static option is always listed, but the third ListItem argument enables it only
            // when the site group's PageType is "both".
            if (webGroup.PageType == "both")//如果可以生成静态
            {
                rdbPageType.Items.Add(new System.Web.UI.WebControls.ListItem("静态页", "html", true));
            }
            else
            {
                rdbPageType.Items.Add(new System.Web.UI.WebControls.ListItem("静态页", "html", false));
            }

            // For an add, the admin needs channel or content rights on the requested parent (pid,
            // 0 when absent); otherwise an alert script is written and the response ends.
            if (channelId == 0)
            {
                //添加页面，检查父栏目权限
                if (!CheckPowerChannel_bool(parentId.ToString()) && !CheckPowerChannelContent_bool(parentId.ToString()))
                {
                    System.Web.HttpContext.Current.Response.Write(bodyhtml + "<script type=\"text/javascript\">alert('您没有该栏目的权限！');history.back();</script>");
                    System.Web.HttpContext.Current.Response.End();
                }

                // A new channel defaults to "html" when the site allows both types, and otherwise
                // to the site's own type, such as "aspx".
                rdbPageType.SelectedValue = webGroup.PageType == "both" ? "html" : webGroup.PageType;
                chbIsShow.Checked = true;
                chbShowIndex.Checked = true;
                chbShowAbout.Checked = true;
            }
            else
            {
                //编辑页面
                //检查权限
                CheckPowerChannelContent(channelinfo.ID.ToString());

                // The edit branch copies the stored channel into the form fields.
                txbChannel_Name.Text = channelinfo.ChannelName;//栏目名称
                txbIndex.Text = channelinfo.Index; //序号
                ddlP_id.SelectedValue = channelinfo.P_ID.ToString(); //父栏目
                ddlModule_id.SelectedValue = channelinfo.Module_ID.ToString(); //栏目模型
                hidPic.Value = channelinfo.Pic;  //栏目图片hidden控件
                txbIntro.Text = channelinfo.Intro; //栏目简介
                txbPageTitle.Text = channelinfo.PageTitle;//seo优化标题
                txbKeywords.Text = channelinfo.Keywords; //seo关键词
                txbDescription.Text = channelinfo.Description;//seo描述

                //页面生成方式
                rdbPageType.SelectedValue = channelinfo.PageType;
                txbPageHomeTemplate.Text = channelinfo.PageHomeTemplate;//静态首页模板文件

                chbShowIndex.Checked = channelinfo.ShowIndex;
                chbShowAbout.Checked = channelinfo.ShowAbout;
                chbIsShow.Checked = channelinfo.IsShow;//是否显示
                txbAspxHomeFileName.Text = channelinfo.AspxHomeFileName;
                //单页面的内容
                foreach (Entity.Module_ContentInfo single in Data.Module_Content.Module_Content_Search_IList(1, 1, 1, "Channel_ID=" + channelId, "ID", "ASC"))
                {
                    // Only the first content row by ID is read (page size 1); the external-link
                    // box is ticked when that row's OutUrl is not empty.
                    chbIsOutUrl.Checked = !Common.Utils.StrIsNullOrEmpty(single.OutUrl);
                    txbOutUrl.Text = single.OutUrl;
                }
                // The module cannot be changed on an edit; lnbBtn_Click sets Module_ID only when
                // adding.
                ddlModule_id.Enabled = false;

                // Without this assignment BtnName keeps the base page's value; it labels both the
                // heading literal and the submit button.
                BtnName = "编辑";
            }

            //添加按钮提示语句
            litActionName.Text = BtnName + "栏目";
            this.lnbBtn.Text = "<span>" + BtnName + "</span>";

            //创始人拥有全部权限
            if (ManageBasePage.CheckCreatorPowerBool())
            {
                // Creators return here, so every bound parent item stays enabled and uncoloured.
                return;
            }
            //获取权限
            if (!CheckPowerLanguageList("enable_language_channel"))
            {
                // Without the "enable_language_channel" right, the method also returns here and
                // the parent list is left as bound.
                return;
            }

            //整理当前管理员拥有权限的栏目
            Dictionary<string, string> powerDict = new Dictionary<string, string>();
            // Entries in PowerIdList are comma-separated "language|kind|channelId" triples, the
            // same form the group update at the end of lnbBtn_Click appends, for example
            // "1|channel|12".
            string powerChannelIds = "";
            string[] powerIdList = Common.Utils.SplitString(ManageBasePage.GetPoweridList(), ",");
            foreach (string powerId in powerIdList)
            {
                // Entries with no "|" are skipped.
                if (powerId.IndexOf("|") <= -1)
                {
                    continue;
                }
                string[] powerParts = Common.Utils.SplitString(powerId, "|");
                // Entries with fewer than three parts are skipped.
                if (powerParts.Length <= 2)
                {
                    continue;
                }
                // Rights for other languages are ignored.
                if (powerParts[0] != ManageBasePage.Get_LanguageId().ToString())
                {
                    continue;
                }

                // powerDict maps a channel id to its "|"-joined kinds; for example, "1|channel|12"
                // then "1|content|12" give powerDict["12"] = "channel|content". The duplicate test
                // is a substring search.
                if (!powerDict.ContainsKey(powerParts[2]))
                {
                    powerDict.Add(powerParts[2], powerParts[1]);
                }
                else if (powerDict[powerParts[2]].IndexOf(powerParts[1]) < 0)
                {
                    powerDict[powerParts[2]] = powerDict[powerParts[2]] + "|" + powerParts[1];
                }
                // Every granted id is collected with a trailing comma for the SQL IN list below.
                powerChannelIds = powerChannelIds + powerParts[2] + ",";

                Entity.ChannelInfo powerChannel = WebSite.WebSiteDictionary.GetChannelPath(Common.Utils.StrToInt(powerParts[2]));
                // Unknown channels and single-page channels are skipped before the child walk, so
                // no descendants inherit rights from them.
                if (powerChannel == null || powerChannel.IsSinglePage)
                {
                    continue;
                }

                //子栏目继承权限
                foreach (Entity.ChannelInfo child in WebSite.WebSiteDictionary.GetChannelAllChildren(Common.Utils.StrToInt(powerParts[2])))
                {
                    // Each descendant inherits the granted kind; for example, child 15 of channel
                    // 12 gets powerDict["15"] = "channel".
                    powerChannelIds = powerChannelIds + child.ID + ",";
                    string childKey = child.ID.ToString();
                    if (!powerDict.ContainsKey(childKey))
                    {
                        powerDict.Add(childKey, powerParts[1]);
                    }
                    else if (powerDict[childKey].IndexOf(powerParts[1]) < 0)
                    {
                        powerDict[childKey] = powerDict[childKey] + "|" + powerParts[1];
                    }
                }
            }

            //拥有权限的栏目路径
            string powerNodePaths = "/";
            if (powerChannelIds != "")
            {
                // The trailing comma is dropped, so "12,15," becomes "12,15".
                powerChannelIds = Common.Utils.CutString(powerChannelIds, 0, powerChannelIds.Length - 1);
                string[] idArray = Common.Utils.SplitString(powerChannelIds, ",");
                // The id count serves as the page size, so every granted channel loads in one
                // page.
                IList<Entity.ChannelInfo> powerChannels = Data.Channel.Channel_Search_IList(idArray.Length, idArray.Length, 1, "ID in (" + powerChannelIds + ")", "Order_ID", "Ascending");
                foreach (Entity.ChannelInfo powerChannel in powerChannels)
                {
                    // NodePath "0,3,12" is appended as "0/3/12/", so powerNodePaths holds
                    // slash-bounded ids of each granted channel and all its ancestors.
                    powerNodePaths = powerNodePaths + powerChannel.NodePath.Replace(",", "/") + "/";
                }
            }

            //没有权限的父栏目不可选
            foreach (System.Web.UI.WebControls.ListItem item in ddlP_id.Items)
            {
                // Items found on any granted path stay selectable, but they are shown grey when
                // they have no direct entry or their kinds lack "channel"; every other item is
                // disabled. For example, with only "1|content|12" on path 0,3,12, items 3 and 12
                // are grey and the rest are disabled.
                if (powerNodePaths.IndexOf("/" + item.Value + "/") >= 0)
                {
                    if (!powerDict.ContainsKey(item.Value))
                    {
                        item.Attributes.Add("style", "color:#999999");
                    }
                    else if (powerDict[item.Value].IndexOf("channel") < 0)
                    {
                        item.Attributes.Add("style", "color:#999999");
                    }
                }
                else
                {
                    item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 提交按钮执行操作
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            // Name, index and template must not be blank, and the index must not be the literal
            // "index".
            if (txbChannel_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("栏目名称不能为空", false);
            }
            if (txbIndex.Text.Trim() == "")
            {
                PrintErrorGoBack("序号不能为空", false);
            }
            if (txbIndex.Text.Trim() == "index")
            {
                PrintErrorGoBack("序号不能为index", false);
            }
            if (txbPageHomeTemplate.Text.Trim() == "")
            {
                PrintErrorGoBack("模板文件不能为空", false);
            }
            //检验文件名是否合法
            if (!Common.Utils.StrIsNullOrEmpty(txbAspxHomeFileName.Text.Trim()) && !Common.Utils.IsNormalChar(txbAspxHomeFileName.Text.Trim()))
            {
                PrintErrorGoBack("生成文件名不合法", false);
            }
            // The file name is upper-cased before it is looked up in sysfilename; an empty name
            // passes the earlier character check.
            if (Common.Utils.InArray(txbAspxHomeFileName.Text.Trim().ToUpper(), sysfilename))
            {
                PrintErrorGoBack("生成文件名不合法，不能使用系统文件名", false);
            }

            // The id comes from the query string again; it is 0 for an add.
            int channelId = Common.CMSRequest.GetQueryInt("id");

            //序号不能重复
            string indexWhere = "[Index]='" + txbIndex.Text.Trim().Replace("'", "''") + "' and WebGroup_Id=" + ManageBasePage.Get_WebGroupId()
                + " and Language_Id=" + ManageBasePage.Get_LanguageId() + " and ID<>" + channelId;
            // Index must be unique within the site group and language; the ID<> clause leaves out
            // the channel being edited. Single quotes are doubled for the SQL literal.
            if (Data.Channel.Channel_SearchCount(indexWhere) > 0)
            {
                PrintErrorGoBack("序号已存在", false);
            }

            Entity.ChannelInfo channel = new Entity.ChannelInfo();
            if (channelId != 0)
            {
                // An edit starts from the stored row, so any field this form does not set keeps
                // its saved value.
                channel = Data.Channel.Channel_GetModel(channelId);
                if (channel == null)
                {
                    PrintErrorGoBack("栏目不存在", false);
                }
                // An edit needs channel rights on the channel itself or content rights on its
                // parent.
                if (!CheckPowerChannel_bool(channel.ID.ToString()) && !CheckPowerChannelContent_bool(channel.P_ID.ToString()))
                {
                    System.Web.HttpContext.Current.Response.Write(bodyhtml + "<script type=\"text/javascript\">alert('您没有该栏目的权限！');history.back();</script>");
                    System.Web.HttpContext.Current.Response.End();
                }
            }

            // These lists collect image paths the edit added or removed; they are recorded against
            // "channel[id]" after the save.
            ArrayList addFiles = new ArrayList();
            ArrayList delFiles = new ArrayList();

            channel.ChannelName = txbChannel_Name.Text;//栏目名称
            channel.Index = txbIndex.Text.Trim();//序号
            channel.P_ID = Common.Utils.StrToInt(ddlP_id.SelectedValue); //父栏目

            //判断栏目图片有没有改变
            CheckFilesAddOrDel(GetFilePathList(channel.Pic), GetFilePathList(hidPic.Value), ref addFiles, ref delFiles);
            // The image diff above must run before Pic is overwritten, because it compares the
            // stored path list with the posted one.
            channel.Pic = hidPic.Value;  //栏目图片赋值
            channel.Intro = txbIntro.Text;  //栏目简介
            channel.PageTitle = txbPageTitle.Text;  //用于SEO优化栏目页标题
            channel.Keywords = txbKeywords.Text;  //用于SEO优化栏目页关键词
            channel.Description = txbDescription.Text; //用于SEO优化栏目页描述信息

            Entity.WebGroupInfo webmodel = ManageBasePage.Get_WebGroup_Model;
            // A dynamic-only site forces "aspx" whatever the radio buttons say.
            if (webmodel.PageType == "aspx")//如果网站类型为动态网站
            {
                channel.PageType = "aspx";
            }
            else
            {
                channel.PageType = rdbPageType.SelectedValue;  //栏目内容页生成的页面类型
            }
            channel.PageHomeTemplate = txbPageHomeTemplate.Text;//静态首页模板文件
            // A single page uses only the home template, so the list and detail templates and the
            // rewrite rules are cleared.
            channel.PageListTemplate = "";
            channel.PageDetailTemplate = "";
            channel.RewriteList = "";
            channel.RewriteDetail = "";
            channel.HtmlPageCount = 0;//生成的静态页数目
            channel.ShowIndex = chbShowIndex.Checked;
            channel.ShowAbout = chbShowAbout.Checked;
            channel.IsShow = chbIsShow.Checked;//是否在前台显示
            channel.Addtime = System.DateTime.Now;
            channel.ShowChildren = false;
            channel.AspxListFileName = "";
            channel.AspxDetailFileName = "";
            channel.LastEditTime = System.DateTime.Now;
            channel.IsSingleChannel = false;

            //父栏目
            Entity.ChannelInfo parentChannel = null;
            // A parent of 0 means top level; in that case the current group's "root" channel
            // record is loaded and used as the parent.
            if (channel.P_ID != 0)
            {
                parentChannel = Data.Channel.Channel_GetModel(channel.P_ID);
            }
            else
            {
                parentChannel = Data.Channel.Channel_GetModel("root", ManageBasePage.Get_WebGroupId(), ManageBasePage.Get_LanguageId());
            }
            if (parentChannel == null)
            {
                PrintErrorGoBack("上级栏目不存在", false);
            }

            //生成文件名不能重复
            string fileNameWhere = "P_ID=" + channel.P_ID + " and ID<>" + channelId + " and AspxHomeFileName='" + txbAspxHomeFileName.Text.Trim().Replace("'", "''")
                + "' and Language_Id=" + parentChannel.Language_Id;
            // The output file name must be unique among the channels under the same parent in the
            // parent's language; blank names are compared too, so a second blank sibling is
            // rejected.
            if (Data.Channel.Channel_SearchCount(fileNameWhere) > 0)
            {
                PrintErrorGoBack("生成文件名已存在", false);
            }

            if (channelId != 0)
            {
                // The edit path saves the channel and refreshes its cached path before it updates
                // the content row.
                channel.AspxHomeFileName = txbAspxHomeFileName.Text.Trim();
                Data.Channel.Channel_Update(channel);
                WebSite.WebSiteDictionary.Update_ChannelPath(channel);
                //单页面的内容随栏目修改
                foreach (Entity.Module_ContentInfo single in Data.Module_Content.Module_Content_Search_IList(1, 1, 1, "Channel_ID=" + channelId, "ID", "ASC"))
                {
                    // The content row mirrors the channel's title, SEO fields, file name, template
                    // and visibility.
                    single.Title = channel.ChannelName;
                    single.PageTitle = channel.PageTitle;
                    single.Keywords = channel.Keywords;
                    single.Description = channel.Description;
                    single.OutUrl = chbIsOutUrl.Checked ? txbOutUrl.Text : "";
                    single.PageName = channel.AspxHomeFileName;
                    single.Template = channel.PageHomeTemplate;
                    single.IsShow = channel.IsShow;
                    single.EditTime = System.DateTime.Now;
                    Data.Module_Content.Module_Content_Update(single);
                    // Static HTML is regenerated only when the channel's page type is "html".
                    if (channel.PageType == "html")
                    {
                        CreatDetailHtml(single.ID, single);
                    }
                }
                // File changes are logged against "channel[id]", the same key form the add path
                // uses.
                Files_Add(addFiles, "add", "channel[" + channelId + "]");
                Files_Add(delFiles, "del", "channel[" + channelId + "]");
                PrintOk("栏目 " + channelId + " 修改成功", "ChannelAddSingle.aspx?id=" + channelId, false);
            }

            //检查父栏目权限
            if (!CheckPowerChannel_bool(channel.P_ID.ToString()) && !CheckPowerChannelContent_bool(channel.P_ID.ToString()))
            {
                // An add needs channel or content rights on the chosen parent.
                System.Web.HttpContext.Current.Response.Write(bodyhtml + "<script type=\"text/javascript\">alert('您没有该栏目的权限！');history.back();</script>");
                System.Web.HttpContext.Current.Response.End();
            }

            // Module_ID is taken from the form only on an add, because the drop-down is disabled
            // on an edit.
            channel.Module_ID = Common.Utils.StrToInt(ddlModule_id.SelectedValue);  //栏目模型
            // The new channel takes its DirName from the parent.
            channel.DirName = parentChannel.DirName;
            if (channel.P_ID != 0)
            {
                // The new channel sorts last among its siblings: if their largest Order_ID is 4,
                // the new value is 5. The top-level case counts every row with P_ID=0.
                channel.Order_ID = Data.Channel.Channel_GetMaxOrderID("P_ID=" + parentChannel.ID) + 1;
                // This holds the parent's path for now; the new ID is appended after Channel_Add
                // returns it.
                channel.NodePath = parentChannel.NodePath;
            }
            else
            {
                channel.Order_ID = Data.Channel.Channel_GetMaxOrderID("P_ID=0") + 1;
                channel.NodePath = "0";
            }

            channel.ChildCount = 0;  //子栏目个数
            channel.WebGroup_Id = ManageBasePage.Get_WebGroupId(); //网站ID
            channel.Language_Id = ManageBasePage.Get_LanguageId(); //多语言系统
            channel.IsSinglePage = true;//是否是单页面
            channel.ItemCount = 0;//内容个数
            channel.HtmlPageCount = 0;//生成的静态页数目
            channel.AspxHomeFileName = txbAspxHomeFileName.Text.Trim();//响应文件名

            channel.ID = Data.Channel.Channel_Add(channel);
            // A non-positive ID from Channel_Add is treated as a failed insert.
            if (channel.ID <= 0)
            {
                PrintErrorGoBack("栏目添加失败", false);
                return;
            }

            //设置栏目路径
            if (channel.P_ID != 0)
            {
                // For example, parent path "0,3" and new ID 17 give "0,3,17"; a top-level channel
                // gets "0,17".
                channel.NodePath = channel.NodePath + "," + channel.ID;
            }
            else
            {
                channel.NodePath = "0," + channel.ID;
            }
            // The parent's ChildCount goes up only when the path update reports a changed row; for
            // a top-level channel, the parent is the root record.
            if (Data.Channel.Channel_Update(channel) > 0)
            {
                parentChannel.ChildCount = parentChannel.ChildCount + 1;
                Data.Channel.Channel_Update(parentChannel);
            }

            //单页面的内容
            Entity.Module_ContentInfo content = new Entity.Module_ContentInfo();
            // The content row copies the submitted form, and the channel's file name and template,
            // into a new row linked by Channel_ID.
            content.Title = txbChannel_Name.Text;
            content.ThumbPic = "";
            content.Content = "";
            content.Summary = "";
            content.Author = "";
            content.CopyFrom = "";
            content.IsRecommend = false;
            content.IsHot = false;
            content.IsColor = "";
            content.IsTop = false;
            content.PageTitle = txbPageTitle.Text;
            content.Keywords = txbKeywords.Text;
            content.Description = txbDescription.Text;
            content.Channel_ID = channel.ID;
            content.AboutChannel_ID = "";
            content.AddTime = System.DateTime.Now;
            content.EditTime = System.DateTime.Now;
            content.Hits = 0; //点击次数
            content.OutUrl = chbIsOutUrl.Checked ? txbOutUrl.Text : "";
            content.PageName = channel.AspxHomeFileName;
            content.Template = channel.PageHomeTemplate;
            content.AboutList_ID = "";
            content.IsShow = chbIsShow.Checked;
            // Order_ID is one past the largest among this channel's content rows in the same group
            // and language.
            content.Order_ID = Data.Module_Content.Module_Content_GetMaxOrderID("Channel_ID=" + channel.ID + " and WebGroup_Id=" + ManageBasePage.Get_WebGroupId() + " and Language_Id=" + ManageBasePage.Get_LanguageId()) + 1;
            content.Language_Id = ManageBasePage.Get_LanguageId();
            content.WebGroup_Id = ManageBasePage.Get_WebGroupId();
            content.IsSinglePage = true;
            content.Attachment = "";
            // The returned ID is kept because the static-page generation at the end needs it.
            content.ID = Data.Module_Content.Module_Content_Add(content);

            //更新网站栏目树
            WebSite.WebSiteDictionary.Update_ChannelPath(channel);
            // The parent's cached entry is refreshed because its ChildCount changed; this is
            // skipped for top-level channels.
            if (channel.P_ID > 0)
            {
                WebSite.WebSiteDictionary.Update_ChannelPath(parentChannel);
            }
            // The language's channel tree is refreshed along the new NodePath.
            WebSite.WebSiteDictionary.Update_Language_ChannelTree(channel.NodePath);

            //记录图片文件
            Files_Add(addFiles, "add", "channel[" + channel.ID + "]");
            Files_Add(delFiles, "del", "channel[" + channel.ID + "]");

            //刷新左侧栏目树
            this.bodyhtml = string.Concat(new object[] { this.bodyhtml, "<script type=\"text/javascript\">var node={pid:", channel.P_ID, ",id:", channel.ID, ",name:'", channel.ChannelName.Replace("'", "\\'"), "'" });
            // The node type depends on two tests, a non-empty external link and visibility, giving
            // outurl, outurl_hide, normal or hide.
            if (chbIsOutUrl.Checked && !Common.Utils.StrIsNullOrEmpty(txbOutUrl.Text))
            {
                if (channel.IsShow)
                {
                    bodyhtml = bodyhtml + ",type:'outurl'";
                }
                else
                {
                    bodyhtml = bodyhtml + ",type:'outurl_hide'";
                }
            }
            else
            {
                if (channel.IsShow)
                {
                    bodyhtml = bodyhtml + ",type:'normal'";
                }
                else
                {
                    bodyhtml = bodyhtml + ",type:'hide'";
                }
            }
            this.bodyhtml = string.Concat(new string[] { this.bodyhtml, ",single:", channel.IsSingleChannel ? "true" : "false", ",singlepage:", channel.IsSinglePage ? "true" : "false", ",title:'", channel.ChannelName.Replace("'", "\\'"), "'};parent.addChannelNode(node);</script>" });

            //给拥有父栏目权限的管理组添加新栏目的权限
            string groupWhere = "";
            // SQL Server uses charindex and other databases use LIKE; both match "lang|kind|pid"
            // anywhere in PowerIdList for the kinds channel, content and all.
            if (Config.BaseConfig.GetDbType == "SqlServer")
            {
                groupWhere = string.Concat(new object[] { "charindex('", channel.Language_Id, "|channel|", channel.P_ID, "',PowerIdList)>0 or charindex('", channel.Language_Id, "|content|", channel.P_ID, "',PowerIdList)>0 or charindex('", channel.Language_Id, "|all|", channel.P_ID, "',PowerIdList)>0" });
            }
            else
            {
                groupWhere = string.Concat(new object[] { "PowerIdList like '%", channel.Language_Id, "|channel|", channel.P_ID, "%' or PowerIdList like '%", channel.Language_Id, "|content|", channel.P_ID, "%' or PowerIdList like '%", channel.Language_Id, "|all|", channel.P_ID, "%'" });
            }
            // The search returns at most 1000 matching groups, all in one page.
            IList<Entity.AdminGroupInfo> adminGroups = Data.AdminGroup.AdminGroup_Search_IList(1000, 1000, 1, groupWhere, "ID", "Ascending");
            foreach (Entity.AdminGroupInfo adminGroup in adminGroups)
            {
                // The SQL match is only a substring test, so an exact check is done here with
                // commas. For example, "1|all|5,1|channel|3" with parent 3 contains
                // ",1|channel|3,", so ",1|channel|17" is appended.
                if ((adminGroup.PowerIdList + ",").IndexOf(string.Concat(new object[] { ",", channel.Language_Id, "|channel|", channel.P_ID, "," })) > -1)
                {
                    adminGroup.PowerIdList = string.Concat(new object[] { adminGroup.PowerIdList, ",", channel.Language_Id, "|channel|", channel.ID });
                }
                if ((adminGroup.PowerIdList + ",").IndexOf(string.Concat(new object[] { ",", channel.Language_Id, "|content|", channel.P_ID, "," })) > -1)
                {
                    adminGroup.PowerIdList = string.Concat(new object[] { adminGroup.PowerIdList, ",", channel.Language_Id, "|content|", channel.ID });
                }
                if ((adminGroup.PowerIdList + ",").IndexOf(string.Concat(new object[] { ",", channel.Language_Id, "|all|", channel.P_ID, "," })) > -1)
                {
                    adminGroup.PowerIdList = string.Concat(new object[] { adminGroup.PowerIdList, ",", channel.Language_Id, "|all|", channel.ID });
                }
                // Every group the search returned is saved, including groups that got no new
                // entry.
                Data.AdminGroup.AdminGroup_Update(adminGroup);
            }

            //提交后生成静态页
            if (channel.PageType == "html")
            {
                // Static HTML for the new content row is generated only for the "html" page type.
                CreatDetailHtml(content.ID, content);
            }

            // The success message links back to this page in edit mode for the new channel.
            PrintOk("栏目 " + channel.ID + " 添加成功", "ChannelAddSingle.aspx?id=" + channel.ID, false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChannelAddSingle()
        {
        }
    }
}
