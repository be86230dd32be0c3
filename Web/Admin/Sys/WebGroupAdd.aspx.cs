/*
 * Backs an admin form that adds a new web group (a site with its own URL, folder and management
 * path) or edits an existing one. Page_Init checks permissions on every request and seeds the
 * shared isset flag. Page_Load narrows that flag and fills the form on first load. lnbBtn_Click
 * repeats the same narrowing, validates the input and saves the record through Data.WebGroup. It
 * then updates the WebGroupConfig list and the main site URL, creates, moves or removes folders
 * and their index.html files, and refreshes WebSiteDictionary.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Common;
using Config;
using WebSite;
using Entity;

namespace Web.Admin.Sys
{
    public class WebGroupAdd : ManageBasePage
    {
        /// <summary>
        /// Starts as the result of CheckCreatorPowerBool in Page_Init. Page_Load and lnbBtn_Click
        /// set it to false when the request targets a group outside the user's scope. A false value
        /// forces the session's own group id, hides the return links and locks the web-type list.
        /// </summary>
        protected bool isset;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected TextBox txbWebName;
        protected RadioButtonList rdbWebType;
        protected RadioButtonList rdbPageType;
        protected TextBox txbWebUrl;
        protected TextBox txbWebFolder;
        protected TextBox txbWebManagePath;
        protected TextBox txbIcp;
        protected CheckBox chbIsClosed;
        protected CheckBox chbUeditorRemotImg;
        protected TextBox txbUeditorImageMaxWidth;
        protected TextBox txbTongji;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        /// <summary>
        /// Runs before Page_Load on every request, postbacks included, so the click handler is
        /// guarded too. Users with creator power go through CheckCreatorPower; everyone else needs
        /// the WebGroupManage power code.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            isset = CheckCreatorPowerBool();
            //验证权限
            if (isset)
            {
                CheckCreatorPower();
            }
            else
            {
                CheckPower(ConstPowerCode.WebGroupManage);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the controls already hold the posted values, and refilling them here
            // would overwrite what lnbBtn_Click reads.
            if (IsPostBack)
            {
                return;
            }
            int id = CMSRequest.GetQueryInt(ConstValue.WebGroupID);
            string action = CMSRequest.GetString(ConstValue.IsDailogName);
            // With an id, isset drops only when the id differs from the session's group and the
            // user lacks creator power. With no id, a dialog request or a user without creator
            // power also drops it, so that user edits their own group instead of adding one. For
            // example, a user without creator power in group 3 who asks for id=5 ends up editing
            // id 3.
            if (id > 0)
            {
                if (ManageBasePage.Get_WebGroupId() != id && !CheckCreatorPowerBool())
                {
                    //非超级管理员，只修改当前管理范围
                    isset = false;
                }
            }
            else if (action == ConstValue.IsDailogValue || !CheckCreatorPowerBool())
            {
                isset = false;
            }
            if (!isset)
            {
                litTopReturn.Visible = false;
                litReturn.Visible = false;
                id = ManageBasePage.Get_WebGroupId();
            }

            // Item order matters: Items[0] is PC and Items[1] is Mobile, and the Enabled settings
            // below address them by index.
            rdbPageType.Items.Clear();
            rdbPageType.Items.Add(new ListItem(ConstValue.WebGroupPageTypeText.StaticHTML, ConstValue.WebGroupPageType.Static));
            rdbPageType.Items.Add(new ListItem(ConstValue.WebGroupPageTypeText.Dynamic, ConstValue.WebGroupPageType.Dynamic));
            rdbWebType.Items.Add(new ListItem(ConstValue.WebGroupTypeText.PC, ConstValue.WebGroupType.PC));
            rdbWebType.Items.Add(new ListItem(ConstValue.WebGroupTypeText.Mobile, ConstValue.WebGroupType.Mobile));

            if (id != 0)
            {
                WebGroupInfo model = Data.WebGroup.WebGroup_GetModel(id);
                if (model == null)
                {
                    PrintError(ConstValue.Notice.webgroupmanagealert, Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString(), true);
                }
                txbWebName.Text = model.WebName;
                txbWebUrl.Text = model.WebUrl;
                txbWebFolder.Text = model.WebFolder;
                txbWebManagePath.Text = model.WebManagePath;
                chbIsClosed.Checked = model.IsClosed;
                rdbPageType.SelectedValue = model.PageType;
                rdbWebType.SelectedValue = WebSiteConfig.GetWebUrl.ToLower() == model.WebUrl && Utils.StrIsNullOrEmpty(model.WebFolder) ? ConstValue.WebGroupType.PC : ConstValue.WebGroupType.Mobile;
                // Both web-type options stay selectable only while no main URL is configured or
                // when this record is the main site; otherwise both items are disabled and the
                // computed choice stays as shown.
                if (Utils.StrIsNullOrEmpty(WebSiteConfig.GetWebUrl.Trim()) || WebSiteConfig.GetWebUrl.ToLower() == model.WebUrl)
                {
                    rdbWebType.Items[0].Enabled = true;
                    rdbWebType.Items[1].Enabled = true;
                }
                else
                {
                    rdbWebType.Items[0].Enabled = false;
                    rdbWebType.Items[1].Enabled = false;
                }
                txbIcp.Text = model.ICP;
                txbTongji.Text = model.Tongji;

                // Editor settings come from the WebGroupConfig dictionary keyed by group id; with
                // no entry, the two editor fields keep their markup defaults.
                WebGroupConfigInfo configmodel = new WebGroupConfigInfo();
                if (WebGroupConfig.GetWebGroupDic.ContainsKey(id))
                {
                    configmodel = WebGroupConfig.GetWebGroupDic[id];
                    chbUeditorRemotImg.Checked = configmodel.UeditorRemotImg;
                    txbUeditorImageMaxWidth.Text = configmodel.UeditorImageMaxWidth.ToString();
                }
                BtnName = ConstValue.BtnName.Edit;
            }
            else
            {
                // New groups default to static pages and the PC type. The type can only be changed
                // while no main URL is configured yet.
                rdbPageType.SelectedValue = ConstValue.WebGroupPageType.Static;
                rdbWebType.SelectedValue = ConstValue.WebGroupType.PC;
                if (Utils.StrIsNullOrEmpty(WebSiteConfig.GetWebUrl.Trim()))
                {
                    rdbWebType.Items[0].Enabled = true;
                    rdbWebType.Items[1].Enabled = true;
                }
                else
                {
                    rdbWebType.Items[0].Enabled = false;
                    rdbWebType.Items[1].Enabled = false;
                }
                // Only when a channel named 'search' exists does the folder box get the extra
                // attribute from ConstValue; its effect depends on the page markup.
                if (Data.Channel.Channel_SearchCount("where ChannelName='search'") > 0)
                {
                    txbWebFolder.Attributes.Add(ConstValue.WebFolderAttributeName, ConstValue.WebFolderAttributeValue);
                }
            }

            if (!isset)
            {
                // This disables the whole list regardless of the per-item Enabled values set
                // above.
                rdbWebType.Enabled = false;
            }
            litActionName.Text = BtnName + ConstValue.webgroupmanagetext;
            lnbBtn.Text = ConstValue.BtnTextLeft + BtnName + ConstValue.BtnTextRight;
            litTopReturn.Text = ConstValue.webgroupmanagetext + ConstValue.PageTitle.PageReturn;
            litReturn.Text = ConstValue.webgroupmanagetext + ConstValue.PageTitle.PageReturn;
        }

        /// <summary>
        /// Every validation failure reports the same notice through PrintErrorGoBack, in the order
        /// the checks appear.
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            // The path is trimmed, lowercased and stripped of every slash, so " /Admin2/ " becomes
            // "admin2".
            string managepath = txbWebManagePath.Text.Trim().ToLower().Replace("/", "");
            if (txbWebName.Text.Trim() == "")
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
            }
            if (txbWebUrl.Text.Trim() == "")
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
            }
            if (managepath == "")
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
            }
            if (Utils.InArray(managepath.ToUpper(), sysfilename))
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);//此文件夹是系统文件夹，请设置别的文件名
            }
            // A Mobile group whose page type is not static must name a folder.
            if (rdbWebType.SelectedValue != ConstValue.WebGroupType.PC && rdbPageType.SelectedValue != ConstValue.WebGroupPageType.Static && txbWebFolder.Text.Trim() == "")
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
            }
            // The folder text is checked lowercased against SysFolderNames and uppercased against
            // sysfilename. It still contains any slashes at this point, whereas the check below
            // strips them first.
            if (Utils.InArray(txbWebFolder.Text.Trim().ToLower(), ConstValue.SysFolderNames))
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);//此文件夹是系统文件夹，请设置别的文件名
            }
            if (Utils.InArray(txbWebFolder.Text.ToUpper(), sysfilename))
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);//此文件夹是系统文件夹，请设置别的文件名
            }
            // Slashes are removed before the check, so "m/" passes as "m". An empty folder also
            // passes because IsSingleFolderName accepts "".
            if (!IsSingleFolderName(txbWebFolder.Text.Replace("/", "")) || !IsSingleFolderName(managepath))
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                return;
            }

            // isset was reset by Page_Init on this request, so the scoping from Page_Load is
            // repeated here and must stay in step with it.
            int id = CMSRequest.GetQueryInt(ConstValue.WebGroupID);
            string action = CMSRequest.GetString(ConstValue.IsDailogName);
            if (id > 0)
            {
                if (ManageBasePage.Get_WebGroupId() != id && !CheckCreatorPowerBool())
                {
                    isset = false;
                }
            }
            else if (action == ConstValue.IsDailogValue || !CheckCreatorPowerBool())
            {
                isset = false;
            }
            if (!isset)
            {
                id = ManageBasePage.Get_WebGroupId();
            }

            // A Mobile group, or a PC group that has a folder, must not use a folder name equal to
            // an existing channel name. Single quotes are doubled to keep the value inside the SQL
            // literal.
            if (rdbWebType.SelectedValue != ConstValue.WebGroupType.PC || (rdbWebType.SelectedValue == ConstValue.WebGroupType.PC && !Utils.StrIsNullOrEmptyNoSpace(txbWebFolder.Text)))
            {
                if (Data.Channel.Channel_SearchCount("where ChannelName='" + txbWebFolder.Text.Trim().ToLower().Replace("'", "''") + "'") > 0)
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                }
            }

            // The empty strings make the change checks below count every entered value as changed
            // when a group is being added.
            WebGroupInfo model = new WebGroupInfo();
            model.WebManagePath = "";
            model.WebUrl = "";
            model.WebFolder = "";
            //修改
            if (id != 0)
            {
                model = Data.WebGroup.WebGroup_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                }
                // In edit mode, PC may be chosen only for the record whose URL is the configured
                // main URL.
                if (rdbWebType.SelectedValue == ConstValue.WebGroupType.PC && WebSiteConfig.GetWebUrl.ToLower() != model.WebUrl)
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                }
            }
            else
            {
                // In add mode, PC is allowed only while no main URL is configured, and the folder
                // must not already belong to another group.
                if (rdbWebType.SelectedValue == ConstValue.WebGroupType.PC && WebSiteConfig.GetWebUrl.ToLower() != "")
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                }
                if (Data.WebGroup.WebGroup_SearchCount("where  webfolder='" + txbWebFolder.Text.ToLower().Replace("'", "''") + "'") > 0)
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                }
            }

            // The old values and change flags are captured before the model is overwritten,
            // because the folder and dictionary steps after saving need them. The URL input is
            // compared without leading or trailing slashes, while the folder input is compared as
            // typed.
            bool managepathchanged = model.WebManagePath.ToLower() != managepath;
            string oldmanagepath = model.WebManagePath.ToLower();
            bool urlchanged = model.WebUrl.ToLower() != txbWebUrl.Text.ToLower().Trim(new char[] { '/' });
            string oldurl = model.WebUrl.ToLower();
            bool folderchanged = model.WebFolder.ToLower() != txbWebFolder.Text.ToLower();
            string oldfolder = model.WebFolder.ToLower();

            model.WebName = txbWebName.Text;
            model.WebUrl = txbWebUrl.Text.ToLower().Trim(new char[] { '/' });

            // host is the part before the first slash, or the whole URL when there is none.
            // languagepath is cut from just after the first slash.
            string languagepath = Utils.CutString(model.WebUrl, model.WebUrl.IndexOf("/") + 1);
            string host = model.WebUrl.IndexOf("/") > -1 ? Utils.CutString(model.WebUrl, 0, model.WebUrl.IndexOf("/")) : model.WebUrl;
            // This brings host into the key form WebSiteDictionary uses. A prefixed host with no
            // entry loses its first four characters, and an unprefixed host gains the prefix when
            // only the prefixed form is known.
            if (host.StartsWith(ConstValue.WebHostPrefix))
            {
                if (!WebSiteDictionary.GetWebList.ContainsKey(host))
                {
                    host = Utils.CutString(host, 4);
                }
            }
            else if (!WebSiteDictionary.GetWebList.ContainsKey(host) && WebSiteDictionary.GetWebList.ContainsKey(ConstValue.WebHostPrefix + host))
            {
                host = ConstValue.WebHostPrefix + host;
            }

            // For the matching host, a language with the same path is a clash. A language at the
            // root path is also a clash when one of its channels is named like languagepath.
            foreach (KeyValuePair<string, VisitWebInfo> web in WebSiteDictionary.GetWebList)
            {
                if (web.Value.WebHost == host)
                {
                    foreach (VisitLanguageInfo language in web.Value.LanguageList)
                    {
                        if (language.LanguagePath == languagepath)
                        {
                            PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                        }
                        else if (language.LanguagePath == "")
                        {
                            if (Data.Channel.Channel_SearchCount("where ChannelName='" + languagepath.Replace("'", "''") + "' and Language_Id=" + language.LanguageId) > 0)
                            {
                                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                            }
                        }
                    }
                }
            }

            // The folder is stored without slashes, while the earlier duplicate check used the
            // lowercased text with slashes.
            model.WebFolder = txbWebFolder.Text.Replace("/", "");
            model.WebManagePath = managepath;
            model.PageType = rdbPageType.SelectedValue;
            model.IsClosed = chbIsClosed.Checked;
            model.Addtime = DateTime.Now;
            model.ICP = txbIcp.Text;
            model.Tongji = txbTongji.Text;
            // listconfig is changed in the branches below and then assigned to a freshly loaded
            // config before saving.
            List<WebGroupConfigInfo> listconfig = WebGroupConfig.GetWeblist;

            if (id == 0)
            {
                // The insert returns the new id, and a value of zero or less is treated as
                // failure.
                model.ID = Data.WebGroup.WebGroup_Add(model);
                if (model.ID <= 0)
                {
                    PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                    return;
                }

                //创建文件夹
                string folderpath = Utils.StrIsNullOrEmpty(model.WebFolder) ? "" : "/" + model.WebFolder + "/";
                if (folderpath != "")
                {
                    Utils.CreateFolder(folderpath);
                }
                string filepath = Utils.GetMapPath(folderpath + "index.html");
                if (!Utils.FileExists(filepath))
                {
                    Utils.CreatFile(filepath, ConstValue.DefaultFileContent);
                }
                Utils.CreateFolder((model.WebFolder == "" ? "" : "/" + model.WebFolder) + "/" + model.WebManagePath + "/");
                filepath = Utils.GetMapPath((model.WebFolder == "" ? "" : "/" + model.WebFolder) + "/" + model.WebManagePath + "/") + "index.html";
                if (!Utils.FileExists(filepath))
                {
                    Utils.CreatFile(filepath, ConstValue.DefaultFileContent);
                }

                // A new group gets a default config entry; the editor fields on the form are not
                // applied here.
                if (!WebGroupConfig.GetWebGroupDic.ContainsKey(model.ID))
                {
                    WebGroupConfigInfo config = new WebGroupConfigInfo();
                    config.IsOpenUser = true;
                    config.NotUserName = "";
                    config.IsOpenVerify = true;
                    config.IsOpenOrder = true;
                    config.WebID = model.ID;
                    config.IsOpenUserEmail = true;
                    config.UserEmail = 0;
                    listconfig.Add(config);
                }
                WebGroupConfigListInfo configlist = WebGroupConfig.GetConfig();
                configlist.Weblist = listconfig;
                // The in-memory config is reset only when saving succeeded.
                if (WebGroupConfig.SaveConfig(configlist))
                {
                    WebGroupConfig.ResetRealConfig();
                }
                WebSiteDictionary.Update_WebLanguage_Webgroup(model);

                PrintOk(ConstValue.ActionName.Add + ConstValue.webgroupmanagetext + ConstValue.WebSiteManageOkText2, "WebGroupList.aspx", false);
                return;
            }

            if (Data.WebGroup.WebGroup_Update(model) <= 0)
            {
                PrintErrorGoBack(ConstValue.Notice.webgroupmanagealert, false);
                return;
            }

            // When this group was the main site and its URL changed, the site config is saved with
            // the new URL and reloaded.
            if (WebSiteConfig.GetWebUrl.ToLower() == oldurl && WebSiteConfig.GetWebUrl.ToLower() != model.WebUrl)
            {
                WebSiteConfigInfo siteconfig = WebSiteConfig.GetConfig();
                siteconfig.Weburl = model.WebUrl;
                WebSiteConfig.SaveConfig(siteconfig);
                WebSiteConfig.ResetConfig();
            }

            // An existing entry takes the form's editor settings, with the width text converted by
            // StrToInt. A missing entry gets the same defaults as a new group, and the form's
            // editor values are not applied.
            if (WebGroupConfig.GetWebGroupDic.ContainsKey(model.ID))
            {
                //以前的项
                for (int a = 0; a < listconfig.Count; a++)
                {
                    if (listconfig[a].WebID == model.ID)
                    {
                        listconfig[a].UeditorRemotImg = chbUeditorRemotImg.Checked;
                        listconfig[a].UeditorImageMaxWidth = Utils.StrToInt(txbUeditorImageMaxWidth.Text);
                    }
                }
            }
            else
            {
                WebGroupConfigInfo config = new WebGroupConfigInfo();
                config.IsOpenUser = true;
                config.NotUserName = "";
                config.IsOpenVerify = true;
                config.IsOpenOrder = true;
                config.WebID = model.ID;
                config.IsOpenUserEmail = true;
                config.UserEmail = 0;
                listconfig.Add(config);
            }
            WebGroupConfigListInfo editconfiglist = WebGroupConfig.GetConfig();
            editconfiglist.Weblist = listconfig;
            if (WebGroupConfig.SaveConfig(editconfiglist))
            {
                WebGroupConfig.ResetRealConfig();
            }

            // The old folder loses its index.html and is deleted only if nothing else is left in
            // it, with errors ignored. The new folder gets a copy of the root index.html plus its
            // manage folder and index file.
            if (folderchanged)
            {
                if (oldfolder != "")
                {
                    string oldfolderpath = Utils.GetMapPath("/" + oldfolder + "/");
                    try
                    {
                        Utils.DelFile(oldfolderpath + "index.html");
                        if (Utils.GetAllFile(oldfolderpath).ToString() == "")
                        {
                            Utils.DelFolder(oldfolderpath);
                        }
                    }
                    catch
                    { }
                }
                if (model.WebFolder != "")
                {
                    Utils.CreateFolder("/" + model.WebFolder + "/");
                    Utils.BackupFile(Utils.GetMapPath("/index.html"), Utils.GetMapPath("/" + model.WebFolder + "/") + "index.html");
                    Utils.CreateFolder("/" + model.WebFolder + "/" + model.WebManagePath + "/");
                    string newmanagefile = Utils.GetMapPath("/" + model.WebFolder + "/" + model.WebManagePath + "/") + "index.html";
                    if (!Utils.FileExists(newmanagefile))
                    {
                        Utils.CreatFile(newmanagefile, ConstValue.DefaultFileContent);
                    }
                }
            }

            // A changed manage path is moved unless the group sits at the root and the old path
            // was the default manage path, which leaves that default folder in place. The old
            // manage folder is looked up under the old folder name.
            if (managepathchanged && (model.WebFolder != "" || oldmanagepath != ConstValue.DefaultManagePath))
            {
                string oldmanagefolder = Utils.GetMapPath((oldfolder == "" ? "" : "/" + oldfolder) + "/" + oldmanagepath + "/");
                try
                {
                    Utils.DelFile(oldmanagefolder + "index.html");
                    if (Utils.GetAllFile(oldmanagefolder).ToString() == "")
                    {
                        Utils.DelFolder(oldmanagefolder);
                    }
                }
                catch
                { }
                Utils.CreateFolder((model.WebFolder == "" ? "" : "/" + model.WebFolder) + "/" + model.WebManagePath + "/");
                string managefile = Utils.GetMapPath((model.WebFolder == "" ? "" : "/" + model.WebFolder) + "/" + model.WebManagePath + "/") + "index.html";
                if (!Utils.FileExists(managefile))
                {
                    Utils.CreatFile(managefile, ConstValue.DefaultFileContent);
                }
            }

            // The dictionary entry for the new URL is refreshed, and the entry for the old URL is
            // removed only when the URL changed.
            WebSiteDictionary.Update_WebLanguage_Webgroup(model);
            if (urlchanged)
            {
                WebSiteDictionary.Remove_WebLanguage_Webgroup(oldurl);
            }
            if ((urlchanged || managepathchanged) && !isset)
            {
                Response.Write(string.Concat(new string[] { bodyhtml, "<script>alert('" + ConstValue.Notice.webgroupmanageok + "');top.location.href='", urlchanged ? "http://" + model.WebUrl : "", "/", model.WebManagePath, "/';</script>" }));
                Response.End();
            }

            if (action == ConstValue.IsDailogValue)
            {
                PrintOk(ConstValue.ActionName.Edit + ConstValue.webgroupmanagetext + ConstValue.WebSiteManageOkText2, "WebGroupList.aspx", false);
                return;
            }
            PrintOk(ConstValue.ActionName.Edit + ConstValue.webgroupmanagetext + ConstValue.WebSiteManageOkText2, "WebGroupList.aspx", false);
        }

        /// <summary>
        /// Only the "." and ".." tests use the trimmed name; the invalid-character test runs on the
        /// raw name. An empty string returns true, so callers must reject empty values themselves,
        /// as the manage-path check does.
        /// </summary>
        private static bool IsSingleFolderName(string name)
        {
            string trimmed = name.Trim();
            return trimmed != "." && trimmed != ".." && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
