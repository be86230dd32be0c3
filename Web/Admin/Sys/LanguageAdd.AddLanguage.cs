/*
 * Adds a new site language together with the records that depend on it. On action=add,
 * Add_Language inserts the language under group 1 and keeps the returned id. It then adds two
 * hidden single-page channels named from the title with left and right prefixes, refreshes the
 * cached language and channel paths, and adds left.html and right.html template records. Last, it
 * resets the site dictionary. The order matters: channel ids from the inserts are needed to
 * refresh their paths, and every record hangs off the language id returned first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 语言增加页面 version 3.0.3.1
    /// </summary>
    public partial class LanguageAdd : ManageBasePage
    {
        #region 初始加载函数
        /// <summary>
        /// 版本3.0.3.1
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only an explicit action=add triggers the insert; other requests just render the
            // page.
            if (Request["action"] != null && Request["action"] == "add")
            {
                Add_Language();
            }
        }
        #endregion

        #region 自定义函数

        /// <summary>
        /// 增加语言版本3.0.3.1
        /// </summary>
        public void Add_Language()
        {
            Language_Model_Op logic = new Language_Model_Op();
            
            //模板所属分组
            int WebGroup_Id = 1;//模板组

            // The returned id ties both channels and both templates below to the new language.
            int languageId = logic.Language_Add(WebGroup_Id, title.Text.Trim(), isgued.Checked);
            //增加栏目 左边
            #region
            ChannelInfo left_channelinfo = new ChannelInfo();
            left_channelinfo.Module_ID = 9;
            // With title "en" this gives "leften", and the right block gives "righten";
            // LanguageModify rebuilds the same prefixed names from a new title.
            left_channelinfo.DirName = "left" + title.Text.Trim();
            left_channelinfo.Pic = "";
            left_channelinfo.Intro = "";
            left_channelinfo.PageListTemplate = "channel_single.html";
            left_channelinfo.PageDetailTemplate = "channel_show.html";
            // {page} and {id} are left as literal placeholders in the stored rewrite patterns.
            left_channelinfo.RewriteList = "left{page}.html";
            left_channelinfo.RewriteDetail = "left{page}_{id}.html";
            left_channelinfo.HtmlPageCount = 20;
            left_channelinfo.ShowIndex = false;
            left_channelinfo.ShowAbout = false;
            left_channelinfo.IsShow = false;
            left_channelinfo.Addtime = DateTime.Now;
            left_channelinfo.ShowChildren = false;
            left_channelinfo.Order_ID = 0;
            left_channelinfo.NodePath = "";
            left_channelinfo.ChildCount = 0;
            // The channels go to group 2, while the language and templates use group 1.
            left_channelinfo.WebGroup_Id = 2;//默认
            left_channelinfo.Language_Id = languageId;
            left_channelinfo.IsSinglePage = true;
            left_channelinfo.LastEditTime = DateTime.Now;

            // The new channel id is kept so the path cache can be refreshed once both channels
            // exist.
            int i = Data.Channel.Channel_Add(left_channelinfo);
            #endregion
            //增加栏目 右边
            #region
            ChannelInfo right_channelinfo = new ChannelInfo();
            right_channelinfo.Module_ID = 9;
            right_channelinfo.DirName = "right" + title.Text.Trim();
            right_channelinfo.Pic = "";
            right_channelinfo.Intro = "";
            right_channelinfo.PageListTemplate = "channel_single.html";
            right_channelinfo.PageDetailTemplate = "channel_show.html";
            right_channelinfo.RewriteList = "right{page}.html";
            right_channelinfo.RewriteDetail = "right{page}_{id}.html";
            right_channelinfo.HtmlPageCount = 20;
            right_channelinfo.ShowIndex = false;
            right_channelinfo.ShowAbout = false;
            right_channelinfo.IsShow = false;
            right_channelinfo.Addtime = DateTime.Now;
            right_channelinfo.ShowChildren = false;
            right_channelinfo.Order_ID = 0;
            right_channelinfo.NodePath = "";
            right_channelinfo.ChildCount = 0;
            right_channelinfo.WebGroup_Id = 2;//默认
            right_channelinfo.Language_Id = languageId;
            right_channelinfo.IsSinglePage = true;
            right_channelinfo.LastEditTime = DateTime.Now;

            int j = Data.Channel.Channel_Add(right_channelinfo);

            #endregion
            //更新字典


            WebSite.WebSiteDictionary.Update_WebLanguage_Language(logic.Get_Language_Info_Model(languageId));
            // The cache is refreshed from rows read back through Channel_GetInfo, not from the
            // objects built above.
            WebSite.WebSiteDictionary.Update_ChannelPath(Data.Channel.Channel_GetInfo(i));
            WebSite.WebSiteDictionary.Update_ChannelPath(Data.Channel.Channel_GetInfo(j));

            //模板,左边
            #region
            TemplateInfo left_templateinfo = new TemplateInfo();
            // The left and right templates both point at the same new language id.
            left_templateinfo.Language_Id = languageId;//右边左边栏目编号一致
            left_templateinfo.TemplateName = "left.html";
            left_templateinfo.TemplatePath = "left.html";
            left_templateinfo.WebGroup_Id = 1;
            Data.Template.Template_Add(left_templateinfo);
            #endregion

            //模板，右边
            #region
            TemplateInfo right_templateinfo = new TemplateInfo();
            right_templateinfo.Language_Id = languageId;
            right_templateinfo.TemplateName = "right.html";
            right_templateinfo.TemplatePath = "right.html";
            right_templateinfo.WebGroup_Id = 1;
            Data.Template.Template_Add(right_templateinfo);
            #endregion

            // The reset runs last so the rebuilt site state includes the language, both channels
            // and both templates.
            WebSite.WebSiteDictionary.ResetWebSite();

            Response.Write("<script>alert('增加语言成功');window.location='Language_list.aspx';</script>");
        }
        #endregion
    }
}
