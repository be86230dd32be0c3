/*
 * Code-behind for the admin page that adds or edits a language configuration. Page_Init picks
 * which permission the request must hold before anything runs. On the first request, Page_Load
 * works out whether the user may act outside their current language and site group (the isset
 * flag). It then builds the return links and fills the site-group dropdown. Finally it sets the
 * form up in add mode when no id is given, or in edit mode when one is.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using Entity;
using Data;
using Common;

namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
        /// <summary>
        /// Starts as the creator check from Page_Init; Page_Load may clear it to restrict the user
        /// to their current language and group.
        /// </summary>
        protected bool isset;
        protected int webgroupid;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected Panel panTemplateFolder;
        protected Literal litTemplateFolder;
        protected CheckBox chbInportData;
        protected DropDownList ddlWebGroup_ID;
        protected TextBox txbLanguageName;
        protected TextBox txbLanguageMark;
        protected TextBox txbLanguagePath;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A creator passes only the creator check and skips the per-action permissions below.
            isset = CheckCreatorPowerBool();
            if (isset)
            {
                CheckCreatorPower();
                return;
            }
            // A postback whose event argument converts to 1 or more is treated as a data import,
            // so it needs the import permission instead of the add permission.
            if (Utils.ToInt(Request.Params["__EVENTARGUMENT"]) >= 1)
            {
                CheckPower(Power.SysDataInport);
                return;
            }
            CheckPower(Power.SysLanguageAdd);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs only on the first request; postbacks keep the control state from view
            // state.
            if (!Page.IsPostBack)
            {
                webgroupid = Utils.ToInt(Request.Params["webgroup_id"]);
                int LanguageID = Utils.ToInt(Request.Params["id"]);
                // NavCondition is a SQL filter for site groups; "1=1" lets further " and ..."
                // clauses be appended unconditionally.
                string NavCondition = "1=1";
                // Non-creators keep isset only when the requested language or group is their own;
                // with neither id given, only creators keep it.
                if (LanguageID > 0)
                {
                    if (LanguageID != EntityMode.LanguagePack.LanguageId && !EntityMode.LanguagePack.IsCreator) isset = false;
                }
                else
                {
                    if (webgroupid > 0)
                    {
                        if (!EntityMode.LanguagePack.IsCreator && webgroupid != EntityMode.LanguagePack.GroupId) isset = false;
                    }
                    else
                    {
                        if (!EntityMode.LanguagePack.IsCreator) isset = false;
                    }
                }
                // The return links carry whichever scope the request came with. For example,
                // webgroup_id=3 gives "?action=list&webgroupid=3".
                if (isset)
                {
                    if (webgroupid > 0)
                    {
                        litTopReturn.Text = "<a href=\"?action=list&webgroupid=" + webgroupid + "\">[语言配置列表]</a>";
                        litReturn.Text = "<a href=\"?action=list&webgroupid=" + webgroupid + "\">返回语言配置列表</a>";
                    }
                    else if (LanguageID > 0)
                    {
                        litTopReturn.Text = "<a href=\"?action=list&languageID=" + LanguageID + "\">[语言配置列表]</a>";
                        litReturn.Text = "<a href=\"?action=list&languageID=" + LanguageID + "\">返回语言配置列表</a>";
                    }
                    else if (EntityMode.LanguagePack.IsCreator)
                    {
                        litTopReturn.Text = "<a href=\"?action=list\">[语言配置列表]</a>";
                        litReturn.Text = "<a href=\"?action=list\">返回语言配置列表</a>";
                    }
                }
                else
                {
                    // A restricted user is switched to their own language, which puts the page in
                    // edit mode, and the group list is limited to their own group.
                    LanguageID = EntityMode.LanguagePack.LanguageId;
                    NavCondition = NavCondition + " and ID=" + EntityMode.LanguagePack.GroupId;
                    litTopReturn.Text = "<a href=\"?action=list&webgroupid=" + EntityMode.LanguagePack.GroupId + "\">[语言配置列表]</a>";
                    litReturn.Text = "<a href=\"?action=list&webgroupid=" + EntityMode.LanguagePack.GroupId + "\">返回语言配置列表</a>";
                }
                // The count and the search use the same NavCondition, so the dropdown holds
                // exactly the groups allowed above.
                int WebGroupCount = Data.WebGroup.WebGroup_Count_Int(NavCondition);
                ddlWebGroup_ID.DataSource = Data.WebGroup.WebGroup_Search_IList(WebGroupCount, WebGroupCount, 1, NavCondition, "ID", "asc");
                ddlWebGroup_ID.DataTextField = "WebName";
                ddlWebGroup_ID.DataValueField = "ID";
                ddlWebGroup_ID.DataBind();

                if (LanguageID == 0)
                {
                    #region 添加模式
                    // Add mode preselects the group from the query string.
                    ddlWebGroup_ID.SelectedValue = webgroupid.ToString();
                    // When the selected group has no languages yet, the path box is made
                    // read-only.
                    if (Data.Language.Language_Count_Int("WebGroup_ID=" + Utils.ToInt(ddlWebGroup_ID.SelectedValue)) == 0)
                    {
                        txbLanguagePath.Attributes.Add("readonly", "readonly");
                    }
                    // An empty "languagearch" setting hides the template-folder panel and skips
                    // the language-pack template lookup.
                    string languagedirarch = (string)FunLibrary.GetAppSetting("languagearch");
                    if (languagedirarch == "")
                    {
                        panTemplateFolder.Visible = false;
                    }
                    else
                    {
                        // Stops with an error when a template at this path already exists for the
                        // current group and language.
                        if (Data.Template.Template_Count_Int("TemplatePath='" + languagedirarch + "' and WebGroup_ID=" + EntityMode.LanguagePack.GroupId + " and Language_ID=" + EntityMode.LanguagePack.LanguageId + "") > 0)
                        {
                            PrintErrorGoBack("该语言包模板已存在！", false);
                        }
                        XmlDocument xml = new XmlDocument();
                        XmlNodeList xnl = null;
                        // Language.config is looked for first in the template root, then in its
                        // Config subfolder.
                        string configPath = (string)Utils.GetMapPath("/Template/" + languagedirarch + "/Language.config");
                        if (!File.Exists(configPath))
                        {
                            configPath = (string)Utils.GetMapPath("/Template/" + languagedirarch + "/Config/Language.config");
                        }
                        if (File.Exists(configPath))
                        {
                            xml.Load(configPath);
                            xnl = xml.SelectNodes("Language/LanguagePack/item");
                            // Each item overwrites the literal, so only the last item's
                            // tempPathFolder, or an error message if it has none, is shown.
                            foreach (XmlNode xn in xnl)
                            {
                                if (xn.Attributes["tempPathFolder"] != null)
                                {
                                    litTemplateFolder.Text = xn.Attributes["tempPathFolder"].Value;
                                }
                                else
                                {
                                    litTemplateFolder.Text = "语言包菜单存在异常：" + languagedirarch;
                                }
                            }
                        }
                        else
                        {
                            // Neither config location exists, so an error message naming the
                            // template folder is shown instead.
                            litTemplateFolder.Text = "语言包菜单不正确：" + languagedirarch;
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 编辑模式
                    // Edit mode loads the stored record and fills the form from it.
                    LanguageInfo model = Data.Language.Language_Info_Int(LanguageID);
                    if (model == null) PrintError("该语言配置不存在！", Request.Url.ToString(), true);
                    txbLanguageName.Text = model.LanguageName;
                    txbLanguagePath.Text = model.LanguagePath;
                    txbLanguageMark.Text = model.LanguageMark;
                    ddlWebGroup_ID.SelectedValue = model.WebGroup_ID.ToString();
                    // Group, mark and path are locked in edit mode, so only the name can be
                    // changed.
                    ddlWebGroup_ID.Enabled = false;
                    txbLanguageMark.Enabled = false;
                    txbLanguagePath.Enabled = false;
                    webgroupid = model.WebGroup_ID;
                    // BtnName drives both the heading and the button caption set below.
                    BtnName = "修改";
                    panTemplateFolder.Visible = false;
                    #endregion
                }
                // The heading and button text are built from BtnName, which edit mode sets to "修改"
                // (modify).
                litActionName.Text = BtnName + "语言配置";
                lnbBtn.Text = " " + BtnName + " ";
            }
        }
    }
}
