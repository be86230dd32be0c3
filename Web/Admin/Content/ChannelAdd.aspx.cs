/*
 * Serves the admin form that adds a new content channel or edits an existing one, chosen by the
 * "id" query value. Page_Init checks the add or edit power. On the first request Page_Load fills
 * the form with defaults inherited from a parent channel, or with the stored channel when editing.
 * It then greys out parent options the admin may not add under. ddlModule_id_DataBound reads the
 * modulelist field that Page_Load fills just before binding. lnbBtn_Click validates the form and
 * then either updates the channel (moving its subtree and regenerating pages when the parent
 * changes) or inserts it, then updates parent child counts, the site cache and the tree in the
 * parent frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    /// <summary>
    /// 栏目添加
    /// </summary>
    public class ChannelAdd : ManageBasePage
    {
        /// <summary>
        /// Filled in Page_Load right before ddlModule_id.DataBind, so the DataBound handler can
        /// read each module's type by item index; it is only set on the first, non-postback
        /// request.
        /// </summary>
        protected IList<Entity.ModuleInfo> modulelist;
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbChannel_Name;
        protected TextBox txbIndex;
        protected DropDownList ddlP_id;
        protected DropDownList ddlModule_id;
        protected RadioButtonList rdbFolderIsDiy;
        protected Literal litFolderTips;
        protected TextBox txbDirName;
        protected HiddenField hidPic;
        protected TextBox txbIntro;
        protected CheckBox chbIsShow;
        protected TextBox txbPageTitle;
        protected TextBox txbKeywords;
        protected TextBox txbDescription;
        protected RadioButtonList rdbPageType;
        protected Literal litFolderTips1;
        protected DropDownList ddlRewriteList;
        protected Literal litAspxPageType;
        protected Literal litFolderTips2;
        protected DropDownList ddlRewriteDetail;
        protected Literal litAspxPageType1;
        protected TextBox txbPageHomeTemplate;
        protected TextBox txbPageListTemplate;
        protected TextBox txbPageDetailTemplate;
        protected CheckBox chbShowIndex;
        protected CheckBox chbShowAbout;
        protected LinkButton lnbBtn;
        protected Literal litReturn;
        protected Literal litJs;

        //---------------------------------------------------页面加载事件---------------------
        /// <summary>
        /// 页面初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Any id of 1 or more means an existing channel is being edited, so the edit power is
            // required; otherwise the add power is checked.
            if (CMSRequest.GetQueryInt("id") >= 1)
            {
                CheckPower("channel_edit");
            }
            else
            {
                CheckPower("channel_add");
            }
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request; on postback they keep their posted
            // values, which lnbBtn_Click reads.
            if (IsPostBack)
            {
                return;
            }
            string folderTips = "";
            string aspxPageTips = "<span class=\"gray\">(静态模式无需设置)</span>";
            bool isEdit = false;
            int id = CMSRequest.GetQueryInt("id");
            Entity.ChannelInfo model = Data.Channel.Channel_GetModel(id);
            if (id > 0)
            {
                CheckPowerChannel(id.ToString());
                if (model == null)
                {
                    PrintError("栏目不存在", Convert.ToString(Request.UrlReferrer), true);
                }
                // Single-page channels have their own editor, so the request is sent there with
                // the same id.
                if (model.IsSinglePage)
                {
                    Response.Redirect("ChannelAddSingle.aspx?id=" + id);
                }
                isEdit = true;
            }
            Entity.WebGroupInfo webGroup = Get_WebGroup_Model;
            folderTips = webGroup.WebUrl;
            // Builds the default directory hint as web URL, "/", then the language path with a
            // trailing slash; e.g. WebUrl "site" with LanguagePath "en" gives "site/en/", and an
            // empty language path gives "site/".
            folderTips = folderTips + "/" + (Utils.StrIsNullOrEmpty(Get_Language_Model.LanguagePath) ? "" : Get_Language_Model.LanguagePath + "/");
            //绑定下属栏目
            BindSelectChannel(ddlP_id);
            // A pid in the query preselects the parent, and the admin must also hold power on that
            // parent.
            int parentId = CMSRequest.GetQueryInt("pid");
            if (parentId > 0)
            {
                ddlP_id.SelectedValue = parentId.ToString();
                CheckPowerChannel(parentId.ToString());
            }
            //绑定当前语言编辑模型
            string where = " and [IsOpen]=" + Data.DbHelper.Provider.SqlTrue() + " and [WebGroup_Id]=" + Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId();
            int moduleCount = Data.Module.Module_SearchCount(where);
            // The matching count is queried first and passed as the size arguments, so the list
            // call is sized to every matching module, sorted by name.
            modulelist = Data.Module.Module_Search_IList(moduleCount, moduleCount, 1, where, "[Module_Name]", "ASC");
            ddlModule_id.DataSource = modulelist;
            ddlModule_id.DataTextField = "Module_Name";
            ddlModule_id.DataValueField = "ID";
            ddlModule_id.DataBind();
            // The placeholder is inserted after DataBind, so while the DataBound handler runs,
            // item index i still matches modulelist[i].
            ddlModule_id.Items.Insert(0, new ListItem("<<请选择>>", ""));
            //页面展现类型
            rdbPageType.Items.Add(new ListItem("静态页面", "html"));
            // The third ListItem argument is Enabled, so the dynamic option can be picked only
            // when the web group's page type is aspx, and then the rewrite-file fields are marked
            // as required.
            if (webGroup.PageType == "aspx")
            {
                rdbPageType.Items.Add(new ListItem("动态页面", "aspx", true));
                aspxPageTips = "<span class=\"requiredField\">*</span>";
            }
            else
            {
                rdbPageType.Items.Add(new ListItem("动态页面", "aspx", false));
            }
            // An empty value means no rewrite file; the save handler rejects it for both lists
            // when the page type is aspx.
            ddlRewriteList.Items.Add(new ListItem("<<不做设置>>", ""));
            ddlRewriteList.Items.Add(new ListItem("list.aspx", "list.aspx"));
            ddlRewriteList.Items.Add(new ListItem("index.aspx", "index.aspx"));
            ddlRewriteDetail.Items.Add(new ListItem("<<不做设置>>", ""));
            ddlRewriteDetail.Items.Add(new ListItem("detail.aspx", "detail.aspx"));
            ddlRewriteDetail.Items.Add(new ListItem("show.aspx", "show.aspx"));
            // "0" derives the directory from the pinyin of the channel name on save; "1" takes the
            // name typed in txbDirName.
            rdbFolderIsDiy.Items.Add(new ListItem("自动生成", "0"));
            rdbFolderIsDiy.Items.Add(new ListItem("自定义", "1"));
            // Add mode: set defaults, then copy the module, page type, rewrite files and show
            // flags from the parent when pid names an existing channel.
            if (id == 0)
            {
                CheckPowerChannel(parentId.ToString());
                rdbPageType.SelectedValue = "html";
                rdbFolderIsDiy.SelectedValue = "0";
                chbIsShow.Checked = true;
                chbShowIndex.Checked = true;
                chbShowAbout.Checked = true;
                Entity.ChannelInfo pmodel = Data.Channel.Channel_GetModel(parentId);
                if (pmodel != null)
                {
                    // The hint now starts from the parent's directory, e.g. "news/", instead of
                    // the site prefix.
                    folderTips = pmodel.DirName + "/";
                    ddlModule_id.SelectedValue = pmodel.Module_ID.ToString();
                    rdbPageType.SelectedValue = pmodel.PageType;
                    ddlRewriteList.SelectedValue = pmodel.RewriteList;
                    ddlRewriteDetail.SelectedValue = pmodel.RewriteDetail;
                    chbShowIndex.Checked = pmodel.ShowIndex;
                    chbShowAbout.Checked = pmodel.ShowAbout;
                }
                else
                {
                    folderTips = "";
                }
                // Options carrying issingle="true" get the HTML disabled attribute, so the browser
                // will not let a new channel be placed under them.
                for (int i = 0; i < ddlP_id.Items.Count; i++)
                {
                    if (ddlP_id.Items[i].Attributes["issingle"] == "true")
                    {
                        ddlP_id.Items[i].Attributes.Add("disabled", "disabled");
                    }
                }
            }
            else
            {
                // Edit mode: load every stored field into the form and remember the channel's own
                // parent.
                CheckPowerChannel(model.ID.ToString());
                parentId = model.P_ID;
                folderTips = model.DirName + "/";
                txbChannel_Name.Text = model.ChannelName;
                txbIndex.Text = model.Index;
                ddlP_id.SelectedValue = model.P_ID.ToString();
                ddlModule_id.SelectedValue = model.Module_ID.ToString();
                txbDirName.Text = model.DirName;
                hidPic.Value = model.Pic;
                txbIntro.Text = model.Intro;
                txbPageTitle.Text = model.PageTitle;
                txbKeywords.Text = model.Keywords;
                txbDescription.Text = model.Description;
                rdbPageType.SelectedValue = model.PageType;
                txbPageHomeTemplate.Text = model.PageHomeTemplate;
                txbPageListTemplate.Text = model.PageListTemplate;
                txbPageDetailTemplate.Text = model.PageDetailTemplate;
                ddlRewriteList.SelectedValue = model.RewriteList;
                ddlRewriteDetail.SelectedValue = model.RewriteDetail;
                chbShowIndex.Checked = model.ShowIndex;
                chbShowAbout.Checked = model.ShowAbout;
                chbIsShow.Checked = model.IsShow;
                // The module cannot change once created, and the directory box is hidden because
                // the edit save never reads it; the directory changes only when the channel moves.
                ddlModule_id.Enabled = false;
                txbDirName.ReadOnly = false;
                txbDirName.Visible = false;
                // BtnName is shared with the base page and feeds the heading and button text
                // below.
                BtnName = "修改";
            }
            litFolderTips.Text = folderTips;
            litFolderTips1.Text = folderTips;
            litFolderTips2.Text = folderTips;
            litActionName.Text = BtnName + "栏目模型";
            litAspxPageType.Text = aspxPageTips;
            litAspxPageType1.Text = aspxPageTips;
            lnbBtn.Text = "<span>" + BtnName + "</span>";
            // Exposes the mode to client script as a lowercase JavaScript boolean, e.g. "var
            // isEdit=true;".
            litJs.Text = "<script type=\"text/javascript\">var isEdit=" + isEdit.ToString().ToLower() + ";</script>";
            litReturn.Text = "<a href='ChannelList.aspx'>返回栏目模型管理</a>";
            // The parent list is limited only when CheckCreatorPowerBool is false and
            // CheckPowerLanguageList("1,2") is true; in every other case all options stay as
            // bound.
            if (CheckCreatorPowerBool())
            {
                return;
            }
            if (!CheckPowerLanguageList("1,2"))
            {
                return;
            }
            //按管理权限限制可选的上级栏目
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string channelIds = "";
            // Each power entry is read as language|action|channelId. Entries without "|", with
            // fewer than three parts, or for another language are skipped; e.g. "1|add|5" in
            // language 1 records "add" on channel 5.
            string[] powerArray = Utils.SplitString(GetPoweridList(), ",");
            foreach (string power in powerArray)
            {
                if (power.IndexOf("|") <= -1)
                {
                    continue;
                }
                string[] powerItems = Utils.SplitString(power, "|");
                if (powerItems.Length <= 2)
                {
                    continue;
                }
                if (powerItems[0] != Get_LanguageId().ToString())
                {
                    continue;
                }
                if (dic.ContainsKey(powerItems[2]))
                {
                    // IndexOf keeps an action from being appended twice when several entries name
                    // the same channel.
                    if (dic[powerItems[2]].IndexOf(powerItems[1]) < 0)
                    {
                        dic[powerItems[2]] = dic[powerItems[2]] + "," + powerItems[1];
                    }
                }
                else
                {
                    dic.Add(powerItems[2], powerItems[1]);
                }
                // The granted channel, and all its descendants, are collected with a trailing
                // comma; each descendant inherits the same action in dic.
                channelIds = channelIds + Utils.StrToInt(powerItems[2]) + ",";
                Entity.ChannelInfo channel = WebSite.WebSiteDictionary.GetChannelPath(Utils.StrToInt(powerItems[2]));
                // A channel missing from the cache or marked single page adds only itself, without
                // descendants.
                if (channel == null || channel.IsSinglePage)
                {
                    continue;
                }
                foreach (Entity.ChannelInfo item in WebSite.WebSiteDictionary.GetChannelAllChildren(Utils.StrToInt(powerItems[2])))
                {
                    channelIds = channelIds + item.ID + ",";
                    if (dic.ContainsKey(item.ID.ToString()))
                    {
                        if (dic[item.ID.ToString()].IndexOf(powerItems[1]) < 0)
                        {
                            dic[item.ID.ToString()] = dic[item.ID.ToString()] + "," + powerItems[1];
                        }
                    }
                    else
                    {
                        dic.Add(item.ID.ToString(), powerItems[1]);
                    }
                }
            }
            // The list starts with a comma and every path is followed by one, so each ID can be
            // matched as ",id," without partial hits such as 5 inside 15.
            string nodePaths = ",";
            if (channelIds != "")
            {
                // Drops the trailing comma, e.g. "5,7,9," becomes "5,7,9", so the value can go
                // straight into the SQL IN list.
                channelIds = Utils.CutString(channelIds, 0, channelIds.Length - 1);
                string[] idArray = Utils.SplitString(channelIds, ",");
                IList<Entity.ChannelInfo> channels = Data.Channel.Channel_Search_IList(idArray.Length, idArray.Length, 1, " and [ID] in (" + channelIds + ")", "[Order_ID]", "ASC");
                foreach (Entity.ChannelInfo item in channels)
                {
                    // A node path lists ancestor IDs ending with the channel's own ID, e.g.
                    // "0,3,5", so the ancestors of granted channels also land in nodePaths.
                    nodePaths = nodePaths + item.NodePath + ",";
                }
            }
            // Three outcomes: an option on no collected path gets Enabled=false and is left out of
            // the rendered list; an option on a path but without "add" in dic is shown disabled;
            // the rest stay selectable. E.g. a grant "1|add|5" with path "0,3,5" shows 3 disabled
            // and makes 5 and its children selectable.
            foreach (ListItem item in ddlP_id.Items)
            {
                if (nodePaths.IndexOf("," + item.Value + ",") >= 0)
                {
                    if (!dic.ContainsKey(item.Value))
                    {
                        item.Attributes.Add("disabled", "disabled");
                    }
                    else if (dic[item.Value].IndexOf("add") < 0)
                    {
                        item.Attributes.Add("disabled", "disabled");
                    }
                }
                else
                {
                    item.Enabled = false;
                }
            }
        }

        protected void ddlModule_id_DataBound(object sender, EventArgs e)
        {
            // Runs during DataBind, before the placeholder is inserted, so the indexes line up
            // with modulelist; each option gets a lowercase ModuleToken attribute that client
            // script can read.
            DropDownList listItemCollection = (DropDownList)sender;
            for (int i = 0; i < listItemCollection.Items.Count; i++)
            {
                listItemCollection.Items[i].Attributes.Add("ModuleToken", modulelist[i].ModuleType.ToString().ToLower());
            }
        }

        #region 栏目设置
        //---------------------------------------------------保存设置---------------------
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            // Required fields: a name, an index that is not "0", a directory when custom folders
            // are chosen, and both rewrite files for dynamic pages.
            if (txbChannel_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("栏目名称不能为空", false);
            }
            if (txbIndex.Text.Trim() == "")
            {
                PrintErrorGoBack("栏目标识不能为空", false);
            }
            if (txbIndex.Text.Trim() == "0")
            {
                PrintErrorGoBack("栏目标识不能为0", false);
            }
            if (rdbFolderIsDiy.SelectedValue == "1" && Utils.StrIsNullOrEmpty(txbDirName.Text))
            {
                PrintErrorGoBack("栏目目录不能为空", false);
            }
            if (rdbPageType.SelectedValue == "aspx")
            {
                if (ddlRewriteList.SelectedValue == "")
                {
                    PrintErrorGoBack("请选择列表页动态文件", false);
                }
                if (ddlRewriteDetail.SelectedValue == "")
                {
                    PrintErrorGoBack("请选择详细页动态文件", false);
                }
            }
            int id = CMSRequest.GetQueryInt("id");
            // The index must be unique within the web group and language; "[ID]<>id" excludes the
            // channel being edited, and SqlSafe doubles any single quote.
            if (Data.Channel.Channel_SearchCount(" and [Index]='" + SqlSafe(txbIndex.Text.Trim()) + "' and [WebGroup_Id]=" + Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId() + " and [ID]<>" + id) > 0)
            {
                PrintErrorGoBack("栏目标识已存在,请使用其他标识", false);
            }
            Entity.ChannelInfo model = new Entity.ChannelInfo();
            if (id != 0)
            {
                CheckPowerChannel(id.ToString());
                //根据ID获取实例
                model = Data.Channel.Channel_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("栏目不存在", false);
                }
            }
            // Pre-save state kept for the move logic; oldParentId is read before P_ID is
            // overwritten below.
            bool parentChanged = false;
            string oldNodePath = "";
            string oldDirName = "", movedIds = "";
            int oldParentId = model.P_ID;
            string oldRewriteList = "";
            ArrayList addFiles = new ArrayList();
            ArrayList delFiles = new ArrayList();
            model.ChannelName = txbChannel_Name.Text;
            if (id != 0)
            {
                if (model.P_ID != Utils.StrToInt(ddlP_id.SelectedValue))
                {
                    parentChanged = true;
                }
                oldNodePath = model.NodePath;
            }
            model.Index = txbIndex.Text.Trim();
            model.P_ID = Utils.StrToInt(ddlP_id.SelectedValue);
            // Compares the file paths in the stored Pic with those in the posted value before Pic
            // is replaced; both lists are recorded under channel[id] after the save.
            CheckFilesAddOrDel(GetFilePathList(model.Pic), GetFilePathList(hidPic.Value), ref addFiles, ref delFiles);
            model.Pic = hidPic.Value;
            model.Intro = txbIntro.Text;
            model.PageTitle = txbPageTitle.Text;
            model.Keywords = txbKeywords.Text;
            model.Description = txbDescription.Text;
            Entity.WebGroupInfo webGroup = Get_WebGroup_Model;
            // A web group in html mode forces static pages whatever the radio list says.
            if (webGroup.PageType == "html")
            {
                model.PageType = "html";
            }
            else
            {
                model.PageType = rdbPageType.SelectedValue;
            }
            model.PageHomeTemplate = txbPageHomeTemplate.Text;
            model.PageListTemplate = txbPageListTemplate.Text;
            model.PageDetailTemplate = txbPageDetailTemplate.Text;
            if (id != 0)
            {
                // The old list rewrite file is kept so pages built under it can be deleted after
                // the save.
                oldRewriteList = model.RewriteList;
            }
            model.RewriteList = ddlRewriteList.SelectedValue;
            model.RewriteDetail = ddlRewriteDetail.SelectedValue;
            model.ShowIndex = chbShowIndex.Checked;
            model.ShowAbout = chbShowAbout.Checked;
            model.IsShow = chbIsShow.Checked;
            model.Addtime = DateTime.Now;
            model.ShowChildren = true;
            // The aspx file names are cleared, and the add and edit times are reset, on every
            // save.
            model.AspxHomeFileName = "";
            model.AspxListFileName = "";
            model.AspxDetailFileName = "";
            model.LastEditTime = DateTime.Now;
            //上级栏目
            Entity.ChannelInfo pmodel = null;
            if (model.P_ID != 0)
            {
                pmodel = Data.Channel.Channel_GetModel(model.P_ID);
                // Wraps the new parent's path in commas and looks for ",id,"; e.g. moving 5 under
                // 9 whose path is "0,5,9" is refused, and so is choosing the channel itself, whose
                // own path ends with its ID.
                if (parentChanged && pmodel != null && ("," + pmodel.NodePath + ",").IndexOf("," + id + ",") >= 0)
                {
                    PrintErrorGoBack("不能将栏目移动到自身或其下级栏目", false);
                    return;
                }
            }
            else
            {
                // A top-level channel hangs under the hidden root record (P_ID -1) of the current
                // web group and language; the lowest ID wins.
                IList<Entity.ChannelInfo> rootList = Data.Channel.Channel_Search_IList(1, 1, 1, " and [P_ID]=-1 and [WebGroup_Id]=" + Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId() + "", "[ID]", "ASC");
                if (rootList.Count > 0)
                {
                    pmodel = rootList[0];
                }
                else
                {
                    // With no root yet, one is created as a single page with NodePath "0", so
                    // pmodel is never null here and its ChildCount can be kept.
                    pmodel = new Entity.ChannelInfo();
                    pmodel.ChannelName = "根栏目";
                    pmodel.Index = "root";
                    pmodel.P_ID = -1;
                    pmodel.Module_ID = -1;
                    pmodel.DirName = "";
                    pmodel.Pic = "";
                    pmodel.Intro = "";
                    pmodel.PageListTemplate = "";
                    pmodel.PageDetailTemplate = "";
                    pmodel.RewriteList = "";
                    pmodel.RewriteDetail = "";
                    pmodel.HtmlPageCount = 0;
                    pmodel.ShowIndex = false;
                    pmodel.ShowAbout = false;
                    pmodel.IsShow = true;
                    pmodel.Addtime = DateTime.Now;
                    pmodel.ShowChildren = true;
                    pmodel.Order_ID = -1;
                    pmodel.NodePath = "0";
                    pmodel.ChildCount = 0;
                    pmodel.WebGroup_Id = Get_WebGroupId();
                    pmodel.Language_Id = Get_LanguageId();
                    pmodel.IsSinglePage = true;
                    pmodel.PageTitle = "";
                    pmodel.Keywords = "";
                    pmodel.Description = "";
                    Entity.WebGroupInfo rootWebGroup = Get_WebGroup_Model;
                    if (rootWebGroup.PageType == "html")
                    {
                        pmodel.PageType = "html";
                    }
                    else
                    {
                        pmodel.PageType = rdbPageType.SelectedValue;
                    }
                    pmodel.PageHomeTemplate = "";
                    pmodel.LastEditTime = DateTime.Now;
                    pmodel.ID = Data.Channel.Channel_Add(pmodel);
                    WebSite.WebSiteDictionary.Update_ChannelPath(pmodel);
                }
            }
            if (pmodel == null)
            {
                PrintErrorGoBack("上级栏目不存在", false);
            }
            if (id != 0)
            {
                //编辑
                if (parentChanged)
                {
                    if (pmodel != null)
                    {
                        // The moved channel goes last among its new siblings, and its path becomes
                        // the new parent's path plus its own ID.
                        model.Order_ID = Data.Channel.Channel_GetMaxOrderID(" and [P_ID]=" + pmodel.ID) + 1;
                        model.NodePath = pmodel.NodePath + "," + model.ID;
                        //栏目目录随上级改到新上级目录下（重名时加 _序号）
                        oldDirName = model.DirName ?? "";
                        // Keeps the last segment of the old directory under the new parent's
                        // directory; e.g. "news/sport" moved under "about" becomes "about/sport",
                        // or "sport" when the parent has no directory.
                        string movedDir = (Utils.StrIsNullOrEmpty(pmodel.DirName) ? "" : pmodel.DirName + "/") + oldDirName.Substring(oldDirName.LastIndexOf('/') + 1);
                        model.DirName = movedDir;
                        // Appends _1, _2 and so on to the base name until no other channel in the
                        // language uses it, e.g. "about/sport_2".
                        for (int n = 1; Data.Channel.Channel_SearchCount(" and [DirName]='" + SqlSafe(model.DirName) + "' and [Language_Id]=" + model.Language_Id + " and [ID]<>" + id) > 0; n++)
                        {
                            model.DirName = movedDir + "_" + n;
                        }
                    }
                    else
                    {
                        model.Order_ID = Data.Channel.Channel_GetMaxOrderID(" and [P_ID]=0") + 1;
                        model.NodePath = "0," + model.ID;
                    }
                }
                if (Data.Channel.Channel_Update(model) <= 0)
                {
                    PrintErrorGoBack("操作失败", false);
                    return;
                }
                if (parentChanged)
                {
                    // Descendants are found by the old path prefix, e.g. "0,3,5,%". A count of 0
                    // is raised to 1 so the size passed to the list call is never zero.
                    int childTotal = Data.Channel.Channel_SearchCount(" and [NodePath] like '" + oldNodePath + ",%'");
                    if (childTotal <= 0)
                    {
                        childTotal = 1;
                    }
                    IList<Entity.ChannelInfo> children = Data.Channel.Channel_Search_IList(childTotal, childTotal, 1, " and [NodePath] like '" + oldNodePath + ",%'", "[ID]", "ASC");
                    foreach (Entity.ChannelInfo child in children)
                    {
                        // Swaps the old prefix: moving 5 from 3 to 9 turns "0,3,5,8" into
                        // "0,9,5,8". A directory equal to the old one, or starting with it plus
                        // "/", gets the new prefix, e.g. "news/sport/f" -> "about/sport/f"; others
                        // stay unchanged.
                        child.NodePath = child.NodePath.Replace(oldNodePath + ",", model.NodePath + ",");
                        child.DirName = child.DirName == oldDirName ? model.DirName : (child.DirName ?? "").StartsWith(oldDirName + "/") ? model.DirName + child.DirName.Substring(oldDirName.Length) : child.DirName;
                        Data.Channel.Channel_Update(child);
                    }
                    //删除旧目录下的栏目页和详细页（缓存中仍是旧目录，须在更新缓存前同步删除）
                    movedIds = id + "," + WebSite.WebSiteDictionary.GetChannelAllChildrenID(id);
                    Dictionary<string, object> oldHtml = new Dictionary<string, object>();
                    // Both delete calls take the same dictionary: the moved IDs and the current
                    // language model.
                    oldHtml.Add("_channelidlist", movedIds);
                    oldHtml.Add("_languagemodel", Get_Language_Model);
                    WebSite.WebAction.DelChannelHtml(oldHtml);
                    WebSite.WebAction.DelDetailHtml(oldHtml);
                }
                //更新父栏目子数量
                if (parentChanged && pmodel != null)
                {
                    // The new parent gains a child; the old parent loses one only while its count
                    // is above zero, so it never goes below zero.
                    pmodel.ChildCount = pmodel.ChildCount + 1;
                    Data.Channel.Channel_Update(pmodel);
                    Entity.ChannelInfo oldParent = Data.Channel.Channel_GetModel(oldParentId);
                    if (oldParent != null && oldParent.ChildCount > 0) { oldParent.ChildCount = oldParent.ChildCount - 1; Data.Channel.Channel_Update(oldParent); }
                }
                // The cache is refreshed only after the database writes; on a move the language
                // tree is rebuilt before the moved channels' list and detail pages are regenerated
                // for the whole date range.
                WebSite.WebSiteDictionary.Update_ChannelPath(model);
                WebSite.WebSiteDictionary.Update_ChannelPath(pmodel);
                if (parentChanged)
                {
                    //新目录下重新生成
                    WebSite.WebSiteDictionary.Update_Language_ChannelTree(model.NodePath);
                    CreatChannelHtml(movedIds, 0, DateTime.MinValue, DateTime.MaxValue, Get_Language_Model, WebSite.WebSiteDictionary.GetWebLanguageInfo(model.Language_Id));
                    CreatDetailHtml(movedIds, 0, DateTime.MinValue, DateTime.MaxValue, Get_Language_Model, WebSite.WebSiteDictionary.GetWebLanguageInfo(model.Language_Id));
                }
                Files_Add(addFiles, "add", "channel[" + model.ID + "]");
                Files_Add(delFiles, "del", "channel[" + model.ID + "]");
                //生成静态HTML文件
                if (oldRewriteList != "" && oldRewriteList != model.RewriteList)
                {
                    Entity.LanguageInfo language = Get_Language_Model;
                    Entity.VisitWebInfo visitweb = WebSite.WebSiteDictionary.GetWebLanguageInfo(language.ID);
                    Dictionary<int, string> oldRewrite = new Dictionary<int, string>();
                    oldRewrite.Add(id, oldRewriteList);
                    DelChannelHtml(id.ToString(), 0, DateTime.MinValue, DateTime.MaxValue, language, visitweb, oldRewrite);
                    CreatChannelHtml(id.ToString(), 0, DateTime.MinValue, DateTime.MaxValue, language, visitweb);
                }
                // Calls parent.EditChannelNode(id, "name", isShow) in the parent frame; the name
                // is JavaScript-encoded so quotes cannot break the string.
                bodyhtml = bodyhtml + "<script type=\"text/javascript\">parent.EditChannelNode(" + model.ID + ",\"" + HttpUtility.JavaScriptStringEncode(model.ChannelName) + "\",";
                if (model.IsShow)
                {
                    bodyhtml = bodyhtml + "true";
                }
                else
                {
                    bodyhtml = bodyhtml + "false";
                }
                bodyhtml = bodyhtml + ");</script>";
                PrintOk("栏目(ID:" + id.ToString() + ")修改成功", "ChannelList.aspx", false);
                return;
            }
            //添加
            CheckPowerChannel(model.P_ID.ToString());
            model.Module_ID = Utils.StrToInt(ddlModule_id.SelectedValue);
            // Backslashes and spaces are removed, and the upper-cased name is checked against the
            // base page's sysfilename list.
            string dirName = txbDirName.Text.Trim().Replace("\\", "").Replace(" ", "");
            if (Utils.InArray(dirName.ToUpper(), sysfilename))
            {
                PrintErrorGoBack("栏目目录为系统保留,请使用其他名称", false);
            }
            if (rdbFolderIsDiy.SelectedValue == "1")
            {
                // A custom name is nested under the parent directory, e.g. "sport" under "news"
                // gives "news/sport".
                if (!Utils.StrIsNullOrEmpty(pmodel.DirName))
                {
                    dirName = pmodel.DirName + "/" + dirName;
                }
                Entity.LanguageInfo language = Get_Language_Model;
                Entity.VisitWebInfo visitweb = WebSite.WebSiteDictionary.GetWebLanguageInfo(language.ID);
                string webHost;
                // The host is the web URL up to its first "/", e.g. "host/cn" gives "host"; a URL
                // without "/" is taken whole.
                if (visitweb.WebUrl.IndexOf("/") > -1)
                {
                    webHost = Utils.CutString(visitweb.WebUrl, 0, visitweb.WebUrl.IndexOf("/"));
                }
                else
                {
                    webHost = visitweb.WebUrl;
                }
                // For every site on the same host: when the current language has no path, the
                // directory may not equal a site's path or another language's path, since both sit
                // at the host root. The directory must also be unused in the current language.
                foreach (KeyValuePair<string, Entity.VisitWebInfo> web in WebSite.WebSiteDictionary.GetWebList)
                {
                    if (web.Value.WebHost != webHost)
                    {
                        continue;
                    }
                    if (web.Value.WebUrl.IndexOf("/") > -1 && language.LanguagePath == "")
                    {
                        string webPath = Utils.CutString(web.Value.WebUrl, web.Value.WebUrl.IndexOf("/") + 1);
                        if (dirName == webPath)
                        {
                            PrintErrorGoBack("栏目目录与站点目录重复,请使用其他名称", false);
                        }
                    }
                    foreach (Entity.VisitLanguageInfo item in web.Value.LanguageList)
                    {
                        if (item.LanguageId == language.ID)
                        {
                            if (Data.Channel.Channel_SearchCount(" and [DirName]='" + SqlSafe(dirName) + "' and [Language_Id]=" + item.LanguageId) > 0)
                            {
                                PrintErrorGoBack("栏目目录已存在,请使用其他名称", false);
                            }
                        }
                        if (language.LanguagePath == "" && item.LanguagePath == dirName)
                        {
                            PrintErrorGoBack("栏目目录为本系统保留,请使用其他名称", false);
                        }
                    }
                }
                if (Data.Channel.Channel_SearchCount(" and [DirName]='" + SqlSafe(dirName) + "' and [WebGroup_Id]=" + Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId()) > 0)
                {
                    PrintErrorGoBack("栏目目录已存在,请使用其他名称", false);
                }
            }
            else
            {
                // Auto mode: pinyin of the name, lowercased, with spaces and apostrophes removed;
                // a reserved system name gets "1" appended.
                dirName = Common.Hz2Py.Convert(txbChannel_Name.Text).ToLower().Replace(" ", "").Replace("'", "");
                if (Utils.InArray(dirName.ToUpper(), sysfilename))
                {
                    dirName = dirName + "1";
                }
                dirName = (Utils.StrIsNullOrEmpty(pmodel.DirName) ? "" : pmodel.DirName + "/") + dirName;
                string newDirName = dirName;
                int number = 0;
                // Finds the first free name, e.g. "news/sport" taken gives "news/sport_1", then
                // "_2".
                while (Data.Channel.Channel_SearchCount(" and [DirName]='" + SqlSafe(newDirName) + "' and [WebGroup_Id]=" + Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId()) > 0)
                {
                    number++;
                    newDirName = dirName + "_" + number;
                }
                dirName = newDirName;
            }
            // Leading and trailing slashes are trimmed; any match in the six reserved names,
            // compared in lower case, is refused.
            model.DirName = dirName.Trim(new char[] { '/' });
            string[] reservedNames = new string[] { "admin", "bin", "app_code", "app_data", "upload", "template" };
            int reservedIndex = Array.IndexOf<string>(reservedNames, model.DirName.ToLower());
            if (reservedIndex < 6 && reservedIndex > -1)
            {
                PrintErrorGoBack("栏目目录" + model.DirName + "为系统保留,请使用其他名称", false);
            }
            if (model.P_ID == 0)
            {
                // A top-level directory shares the URL space with language paths and other web
                // groups' URLs, so both are checked.
                if (Data.Language.Language_SearchCount(" and [LanguagePath]='" + SqlSafe(model.DirName) + "' and [WebGroup_Id]=" + Get_WebGroupId()) > 0)
                {
                    PrintErrorGoBack("栏目目录与语言目录重复,请使用其他名称", false);
                }
                if (Data.WebGroup.WebGroup_SearchCount(" and [WebUrl]='" + webGroup.WebUrl + "/" + SqlSafe(model.DirName) + "'") > 0)
                {
                    PrintErrorGoBack("栏目目录与站点目录重复,请使用其他名称", false);
                }
            }
            // The ID is not known until insert, so NodePath first holds the parent's path and is
            // completed after Channel_Add.
            if (model.P_ID == 0)
            {
                model.Order_ID = Data.Channel.Channel_GetMaxOrderID(" and [P_ID]=0") + 1;
                model.NodePath = "0";
            }
            else
            {
                model.Order_ID = Data.Channel.Channel_GetMaxOrderID(" and [P_ID]=" + pmodel.ID) + 1;
                model.NodePath = pmodel.NodePath;
            }
            model.ChildCount = 0;
            model.WebGroup_Id = Get_WebGroupId();
            model.Language_Id = Get_LanguageId();
            Entity.ModuleInfo module = Data.Module.Module_GetModel(model.Module_ID);
            if (module == null)
            {
                PrintErrorGoBack("请选择栏目模型", false);
            }
            // "single" sets IsSingleChannel, "label" sets IsLabel, and any other module type
            // leaves the channel as a list channel.
            if (module.ModuleType == "single")
            {
                model.IsSingleChannel = true;
            }
            else if (module.ModuleType == "label")
            {
                model.IsLabel = true;
            }
            else
            {
                model.IsSingleChannel = false;
            }
            model.IsSinglePage = false;
            model.ItemCount = 0;
            model.HtmlPageCount = 0;
            model.LastEditTime = DateTime.Now;
            // Channel_Add returns the new ID; zero or less means the insert failed.
            model.ID = Data.Channel.Channel_Add(model);
            if (model.ID <= 0)
            {
                PrintErrorGoBack("操作失败", false);
                return;
            }
            // Completes the path, e.g. parent "0,3" and new ID 12 give "0,3,12", and a top-level
            // channel gets "0,12".
            if (model.P_ID == 0)
            {
                model.NodePath = "0," + model.ID;
            }
            else
            {
                model.NodePath = model.NodePath + "," + model.ID;
            }
            //更新父栏目子数量
            if (Data.Channel.Channel_Update(model) > 0)
            {
                pmodel.ChildCount = pmodel.ChildCount + 1;
                Data.Channel.Channel_Update(pmodel);
            }
            WebSite.WebSiteDictionary.Update_ChannelPath(model);
            WebSite.WebSiteDictionary.Update_ChannelPath(pmodel);
            WebSite.WebSiteDictionary.Update_Language_ChannelTree(model.NodePath);
            Files_Add(addFiles, "add", "channel[" + model.ID + "]");
            Files_Add(delFiles, "del", "channel[" + model.ID + "]");
            // Calls parent.AddChannelNode(pid, id, "name", isShow, "single"|"list",
            // "page"|"channel", isLabel, "name"); IsSinglePage was set false above, so the kind is
            // always "channel".
            bodyhtml = bodyhtml + "<script type=\"text/javascript\">parent.AddChannelNode(" + model.P_ID + "," + model.ID + ",\"" + HttpUtility.JavaScriptStringEncode(model.ChannelName) + "\",";
            if (model.IsShow)
            {
                bodyhtml = bodyhtml + "true";
            }
            else
            {
                bodyhtml = bodyhtml + "false";
            }
            bodyhtml = bodyhtml + ",\"" + (model.IsSingleChannel ? "single" : "list") + "\",\"" + (model.IsSinglePage ? "page" : "channel") + "\"," + model.IsLabel.ToString().ToLower() + ",\"" + HttpUtility.JavaScriptStringEncode(model.ChannelName) + "\");</script>";
            //授予管理组新栏目权限
            if (CheckPowerLanguageList("1,2"))
            {
                // Groups whose power list contains ",lang|all|pid," get ",lang|all|newId"
                // appended, so full power over the parent also covers the new child.
                IList<Entity.AdminGroupInfo> groups = Data.AdminGroup.AdminGroup_Search_IList(1000, 1000, 1, " and [PowerIdList] like '%," + model.Language_Id + "|all|" + model.P_ID + ",%' and [Language_Id]=" + model.Language_Id, "[ID]", "ASC");
                foreach (Entity.AdminGroupInfo group in groups)
                {
                    group.PowerIdList = group.PowerIdList + "," + model.Language_Id + "|all|" + model.ID;
                    Data.AdminGroup.AdminGroup_Update(group);
                }
            }
            PrintOk("栏目(ID:" + model.ID + ")添加成功", "ChannelList.aspx", false);
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null is returned unchanged.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
