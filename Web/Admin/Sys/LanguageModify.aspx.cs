/*
 * Renames an existing site language in the database and, through UpdateWebSiteStructure, on disk.
 * A request with ID and no action runs the structural rename only on postback. It checks that the
 * source folders and the target template and channel folders exist, then renames the language,
 * channel and template rows and moves the ad, template and generated-page folders. Finally it
 * rewrites every generated file under the new channel folder. A request with action=modify runs
 * modify instead, which renames the rows and refreshes caches without touching folders.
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
    /// 更改语言
    /// </summary>
    public partial class LanguageModify : ManageBasePage
    {
        #region 全局成员
        /// <summary>
        /// Holds the language id from the request; both methods read it after Page_Load sets it.
        /// </summary>
        private int ID = 0;
        private int templateAddID = 0;//模板存储时使用的编号
        #endregion
        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            //增加判断
            #region
            if (Request["action"] == null && Request["ID"]!= null)
            {
                // The first render only shows the form; the rename waits for the posted title.
                ID = Convert.ToInt32(Request["ID"]);
                if (IsPostBack)
                    UpdateWebSiteStructure();
                return;
            }
            if (Request["action"] != null)
            {
                // Request["id"] searches the query string, form, cookies and server variables in
                // turn, so the id may come from any of them.
                ID = Convert.ToInt32(Request["id"]);
                if (Request["action"] == "modify")//判断是否是修改操作
                {
                    modify(ID);
                }
            }
            else
            { Response.Write("页面丢失必要参数"); }
            #endregion 
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 修改
        /// </summary>
        public void modify(int ID)
        {
            Language_Model_Op logic = new Language_Model_Op();
            Language_Model_buslogic busslogic = new Language_Model_buslogic();
            LanguageInfo logic_webgroup = null;
            logic_webgroup = logic.Get_Language_Info_Model(ID);


            int Language_ID = ID;
            string Language_Name_NEW = title.Text.Trim();
            // Unlike UpdateWebSiteStructure, which passes false, this path takes the default flag
            // from the form, with true as StrToBool's second argument.
            bool bool_new = Common.Utils.StrToBool(Request.Form["isdefault"], true);

            busslogic.Language_Model(ID, Language_Name_NEW, bool_new);

            //更改栏目及模板
            Channel_Model_buslogic channelbusslogic = new Channel_Model_buslogic();


            // The left and right names use the same title-prefix pattern as the channels
            // LanguageAdd creates.
            channelbusslogic.Channel_Model_WebGroup_Language(Language_Name_NEW, "left" + Language_Name_NEW, Language_ID);
            channelbusslogic.Channel_Model_WebGroup_Language(Language_Name_NEW, "right" + Language_Name_NEW, Language_ID);

            Template_Model_buslogic templatei_buslogci = new Template_Model_buslogic();
            // Both template records for the language are renamed alongside the channels.
            templatei_buslogci.Template_Model_WebGroup_Language(Language_Name_NEW, "left.html", Language_ID);
            templatei_buslogci.Template_Model_WebGroup_Language(Language_Name_NEW, "right.html", Language_ID);

            //更新字典
            WebSite.WebSiteDictionary.Update_WebLanguage_Language(logic.Get_Language_Info_Model(ID));

            Channel_Model_Op channelop = new Channel_Model_Op();

            ChannelInfo channelInfo = (ChannelInfo)Data.Channel.Channel_GetInfo(ID);
            WebSite.WebSiteDictionary.Update_ChannelPath(channelInfo);

            Response.Write("<script>alert('修改成功');location='Language_list.aspx';</script>");
        }



        /// <summary>
        /// 更改 网站功能区 目录结构 方法
        /// </summary>
        public void UpdateWebSiteStructure()
        {
            // Each source path is built from the title currently stored for ID, and each target
            // from the posted title; GetMapPath turns them into server paths.
            string FolderPath_TemplateBuild = Common.Utils.GetMapPath(Config.BaseConfig.GetTemplateDataPath + "/" + Data.Language.Get_Language_Info(Convert.ToInt32(ID)).Title);//模板存储组 自 （源）
            string FolderPath_targetTemplateBuild = Common.Utils.GetMapPath(Config.BaseConfig.GetTemplateDataPath + "/" + title.Text.Trim());//

            string FolderPath_ChannelBuild = Common.Utils.GetMapPath(Config.BaseConfig.GetHtmlPath + "/index/" + Data.Language.Get_Language_Info(Convert.ToInt32(ID)).Title);//栏目分组 自  （源）
            string FolderPath_targetChannelBuild = Common.Utils.GetMapPath(Config.BaseConfig.GetHtmlPath + "/index/" + title.Text.Trim());//


            string FilePath_old = Common.Utils.GetMapPath(Config.BaseConfig.GetUploadFilesPath + "/Ad/" + Data.Language.Get_Language_Info(Convert.ToInt32(ID)).Title);//广告组
            string FilePath_new = Common.Utils.GetMapPath(Config.BaseConfig.GetUploadFilesPath + "/Ad/" + title.Text.Trim());

            string[] pathList = new string[] { FolderPath_TemplateBuild, FolderPath_targetTemplateBuild, FolderPath_ChannelBuild, FolderPath_targetChannelBuild,FilePath_old,FilePath_new };

            foreach (string v in pathList)
            {
                // Every path except the new ad folder must already exist, including the target
                // template and channel folders. The first missing path aborts with an alert before
                // any database or file change.
                if (v != FilePath_new && Common.Utils.FolderExists(v) == false)
                {
                    Response.Write("<script language='javascript'>alert('更改失败,原因:" + v + "路径不存在。请联系我们的服务人员。或者到我们的讨论区发帖问问。');window.location='webSite_list.aspx';</script>");
                    return;
                }
            }

            // This string is built before the language row is renamed below, from the title stored
            // at that point. For example, renaming "en" to "english" gives "/en/" here and
            // "/english/" as replaceString2.
            string replaceString1 = "/" + Data.Language.Get_Language_Info(Convert.ToInt32(ID)).Title + "/";

            //更新到 数据库 
            Language_Model_buslogic busslogic = new Language_Model_buslogic();
            // false is passed as the third argument here, whereas modify passes the form's
            // isdefault value.
            busslogic.Language_Model(ID, title.Text.Trim(), false);
            //v 0.0.0.3  
            string[] parameterValue = new string[] { title.Text.Trim() };
            Sys_Op.Update_Language(parameterValue);

            //更改栏目及模板
            Channel_Model_buslogic channelbusslogic = new Channel_Model_buslogic();

            channelbusslogic.Channel_Model_WebGroup_Language(title.Text.Trim(), "left" + title.Text.Trim(), Convert.ToInt32(ID));
            channelbusslogic.Channel_Model_WebGroup_Language(title.Text.Trim(), "right" + title.Text.Trim(), Convert.ToInt32(ID));

            Template_Model_buslogic templatei_buslogci = new Template_Model_buslogic();
            templatei_buslogci.Template_Model_WebGroup_Language(title.Text.Trim(), "left.html", Convert.ToInt32(ID));
            templatei_buslogci.Template_Model_WebGroup_Language(title.Text.Trim(), "right.html", Convert.ToInt32(ID));


            // The ad folder is moved only when no folder with the new name exists; otherwise both
            // are left in place.
            if (Common.Utils.DirectoryExists(FilePath_new) == false)
            {
                WebSite.WebSiteDictionary.DirectoryCopy(FilePath_old, FilePath_new);//经测试可行

                WebSite.WebSiteDictionary.DeleteDirectory(FilePath_old);
            }

            // Copy followed by delete acts as a move; the delete runs only after the copy call
            // returns.
            WebSite.WebSiteDictionary.DirectoryCopy(FolderPath_TemplateBuild, FolderPath_targetTemplateBuild);//经测试可行

            WebSite.WebSiteDictionary.DeleteDirectory(FolderPath_TemplateBuild);

            // Generated pages move to the new folder before they are rewritten, so the rewrite
            // below works on the new location.
            WebSite.WebSiteDictionary.DirectoryCopy(FolderPath_ChannelBuild, FolderPath_targetChannelBuild);//经测试可行

            WebSite.WebSiteDictionary.DeleteDirectory(FolderPath_ChannelBuild);

            //处理 已经生成的文件
            string[] v_news = Common.Utils.GetAllFile(FolderPath_targetChannelBuild);

            // This is the replacement for replaceString1; links pointing at the old folder name
            // are redirected to the new one.
            string replaceString2 = "/" + title.Text.Trim() + "/";

            foreach (string ss in v_news)
            {
                string newsPath = ss;
                string temptring = Common.Utils.ReadFile(newsPath);

                temptring = Common.Utils.ReplaceString(temptring, replaceString1, replaceString2);//替换目录地址

                // The prefix replacements chain through the intermediate name Language_old. With
                // prefix "t_", "t_Ad" becomes "t_Language_old" here and then "t_Language" two
                // steps later.
                temptring = Common.Utils.ReplaceString(temptring, Config.BaseConfig.GetTablePrefix + "Ad", Config.BaseConfig.GetTablePrefix + "Language_old");

                // The alias text is moved to Language_old while the table name is still in its
                // intermediate form.
                temptring = Common.Utils.ReplaceString(temptring, "Ad.ID>0 and Ad.Language_Id", "Language_old.ID>0 and Language_old.Language_Id");

                temptring = Common.Utils.ReplaceString(temptring, Config.BaseConfig.GetTablePrefix + "Language_old", Config.BaseConfig.GetTablePrefix + "Language");//替换为中间表

                temptring = Common.Utils.ReplaceString(temptring, "Ad.ID>0 and Ad.Language_Id", "Language.ID>0 and Language.Language_Id");

                //替换标签

                Common.Utils.WriteFile(temptring, newsPath);
            }
            // The reset runs after every file is rewritten, so the rebuilt site state sees the
            // moved folders and the new title.
            WebSite.WebSiteDictionary.ResetWebSite();//数据更新

            Response.Write("<script>alert('更改成功');window.location='Language_list.aspx';</script>");
        }
        #endregion
    }
}
