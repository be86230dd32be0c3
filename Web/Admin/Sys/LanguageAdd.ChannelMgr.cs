/*
 * Saves the language form, either editing an existing language or creating a new one, after
 * checking the caller's rights and the input. Editing updates the record and, when the folder path
 * changes, moves the language folder by removing the old index.aspx and copying
 * /Template/Language/ into the new folder. Creating checks the host and path against every loaded
 * website, inserts the record, and creates the language folder with an empty index.aspx. It then
 * adds a default page channel, optionally registers a template from /Template/<dir>/ and imports
 * its data, and reloads WebSite.WebSiteDictionary so later lookups see the new language.
 */
using System;
using System.IO;
using System.Xml;
using Common;
using Data;
using Entity;

namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            #region 判断
            // An id of zero or less means create. A non-super admin who posts another language's
            // id, or asks to create, has isset cleared and num forced to their own LanguageID. For
            // example, a non-super admin with LanguageID 3 who posts id=0 ends up editing language
            // 3.
            int num = RequestPlus.GetInt("id");
            if (num > 0)
            {
                if (AdminPlus.LanguageID != num && !AdminPlus.IsSuper())
                {
                    isset = false;
                }
            }
            else if (!AdminPlus.IsSuper())
            {
                isset = false;
            }

            string slartemplateid = RequestPlus.GetString("template");
            if (!isset)
            {
                num = AdminPlus.LanguageID;
            }

            if (txbLanguageName.Text.Trim() == "")
            {
                PrintErrorGoBack("语言名称不能为空", false);
            }

            // The mark, path and template checks run only when creating. Edits skip them and rely
            // on the Update result instead.
            if (num == 0)
            {
                if (txbLanguageMark.Text.Trim() == "")
                {
                    PrintErrorGoBack("语言标识不能为空", false);
                }
                // Mark uniqueness is scoped to the web group chosen in the dropdown, and quotes
                // are doubled before the value is placed in the filter string.
                if (LanguageMgr.GetCount("LanguageMark='" + txbLanguageMark.Text.Trim().Replace("'", "''") + "' and WebGroup_ID=" + Convert.ToInt32(ddlWebGroup_ID.SelectedValue)) > 0)
                {
                    PrintErrorGoBack("语言标识不能重复", false);
                }
                // "admin" is refused only when the current web group has no directory, because the
                // language folder would then sit directly under the site root.
                if (WebGroupMgr.GetCurrent().Dir == "" && txbLanguagePath.Text.Trim().ToLower() == "admin")
                {
                    PrintErrorGoBack("该目录为系统保留目录", false);
                }
                if (StringPlus.InArray(txbLanguagePath.Text.Trim().ToLower(), sysfilename))
                {
                    PrintErrorGoBack("语言目录不能使用系统目录名", false);
                }
                if (slartemplateid != "")
                {
                    // The template directory is checked against the admin's own web group and
                    // language, not against the dropdown selection.
                    if (TemplateMgr.GetCount("TemplateDir='" + slartemplateid.Replace("'", "''") + "' and WebGroup_ID=" + AdminPlus.WebGroupID + " and LanguageID=" + AdminPlus.LanguageID) > 0)
                    {
                        PrintErrorGoBack("该模板已被使用", false);
                    }
                }
            }

            // The IDs are compared as strings, so the dropdown value must match WebGroupID's
            // ToString form exactly.
            if (!AdminPlus.IsSuper() && AdminPlus.WebGroupID.ToString() != ddlWebGroup_ID.SelectedValue)
            {
                PrintErrorGoBack("只能为自己所在的网站组添加语言", false);
            }
            #endregion

            LanguageInfo language = new LanguageInfo();
            // An empty path lets the create path compare the typed path against "" at the
            // pathChanged line.
            language.LanguagePath = "";
            if (num != 0)
            {
                language = LanguageMgr.GetModel(num);
                if (language == null)
                {
                    PrintErrorGoBack("语言不存在", false);
                }
            }

            // The path comparison is case-insensitive, so changing "En" to "en" moves no folder.
            // oldPath is captured before the record is overwritten.
            bool pathChanged = language.LanguagePath.ToLower() != txbLanguagePath.Text.ToLower();
            string oldPath = language.LanguagePath.ToLower();
            language.LanguageMark = txbLanguageMark.Text;
            language.LanguagePath = txbLanguagePath.Text;
            // AddTime is reset on every save, including edits.
            language.AddTime = DateTime.Now;
            language.LanguageName = txbLanguageName.Text;

            if (num != 0)
            {
                #region 编辑语言
                // A non-positive row count from Update is reported as a duplicate language number.
                if (LanguageMgr.Update(language) <= 0)
                {
                    PrintErrorGoBack("语言编号不能重复", false);
                    return;
                }
                LanguageMgr.ResetCache(language);

                if (pathChanged)
                {
                    WebGroupInfo webGroup = WebGroupMgr.GetModel(language.WebGroup_ID);
                    // For a group Dir of "cn" and an old path of "en", the folder mapped below is
                    // "/cn/en/". An empty Dir drops the prefix.
                    string groupDir = string.IsNullOrEmpty(webGroup.Dir) ? "" : "/" + webGroup.Dir;
                    if (oldPath != "")
                    {
                        oldPath = Server.MapPath(groupDir + "/" + oldPath + "/");
                        // Only index.aspx is removed, and the folder is deleted only if FilePlus
                        // then lists nothing in it. Exceptions are swallowed so that a missing or
                        // locked old folder does not block the new one.
                        try
                        {
                            File.Delete(oldPath + "index.aspx");
                            if (FilePlus.GetFileList(oldPath).ToString() == "")
                            {
                                Directory.Delete(oldPath);
                            }
                        }
                        catch
                        { }
                    }
                    FilePlus.CreateFolder(groupDir + "/" + language.LanguagePath + "/");
                    // The new folder is filled from /Template/Language/ even when the old folder
                    // could not be removed.
                    FilePlus.CopyFolder(Server.MapPath("/Template/Language/"), Server.MapPath(groupDir + "/" + language.LanguagePath + "/") + "");
                }

                PrintOk("语言修改成功，所属网站组编号：" + language.WebGroup_ID + "。", "语言修改成功：" + language.WebGroup_ID, false);
                return;
                #endregion
            }

            // On create, the web group comes from the dropdown, already checked against non-super
            // admins above.
            language.WebGroup_ID = Convert.ToInt32(ddlWebGroup_ID.SelectedValue);
            WebGroupInfo languageGroup = WebGroupMgr.GetModel(language.WebGroup_ID);

            // The port is stripped so the domain can be compared with site hosts. For example,
            // "site.test:8080" gives "site.test".
            string host = languageGroup.Domain.IndexOf(":") > -1
                ? languageGroup.Domain.Substring(0, languageGroup.Domain.IndexOf(":"))
                : languageGroup.Domain;

            // Only loaded sites on the same host are examined. An exact domain-plus-path match is
            // rejected outright, and the site whose domain equals the group domain has its
            // languages checked one by one.
            foreach (var item in WebSite.WebSiteDictionary.GetWebList)
            {
                if (item.Value.Host == host)
                {
                    if (item.Value.Domain == languageGroup.Domain + "/" + language.LanguagePath)
                    {
                        PrintErrorGoBack("该域名和目录已被其它网站使用", false);
                    }

                    if (item.Value.Domain == languageGroup.Domain)
                    {
                        foreach (var item2 in item.Value.LanguageList)
                        {
                            #region 判断语言相同属性是否存在
                            if (item2.LanguagePath == language.LanguagePath)
                            {
                                PrintErrorGoBack("语言目录不能重复", false);
                                continue;
                            }
                            // A language with an empty path on a domain without a slash shares its
                            // URL space with its channels, so the new path must not equal a
                            // channel Dir in that language.
                            if (item2.LanguagePath == "" && languageGroup.Domain.IndexOf("/") < 0)
                            {
                                if (ChannelMgr.GetCount("Dir='" + language.LanguagePath.Replace("'", "''") + "' and LanguageID=" + item2.LanguageID) > 0)
                                {
                                    PrintErrorGoBack("该语言目录已被栏目使用", false);
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // Add returns the new ID, and zero or less is treated as a failed insert.
            language.ID = LanguageMgr.Add(language);
            if (language.ID <= 0)
            {
                PrintErrorGoBack("语言编号必须为大于0的整数", false);
                return;
            }

            InsertLanguageField(language.ID, language.WebGroup_ID);

            // A group Dir of "cn" and a path of "en" give "/cn/en/".
            string languageDir = string.Concat(new string[]
            {
                "/",
                string.IsNullOrEmpty(languageGroup.Dir) ? "" : languageGroup.Dir,
                "/",
                language.LanguagePath,
                "/"
            });
            FilePlus.CreateFolder(languageDir);
            string indexFile = Server.MapPath(languageDir + "index.aspx");
            // An existing index.aspx is kept; an empty one is written only when none exists.
            if (!File.Exists(indexFile))
            {
                File.WriteAllText(indexFile, "");
            }

            #region 向模块管理表网站模块中添加
            // The default channel is a page-type model channel with Dir "index" and extension
            // ".html". It is tied to the new language and group, and its TemplateDir falls back to
            // "default" when the group has none.
            Entity.ChannelInfo chanelTemplateModel = new Entity.ChannelInfo();
            chanelTemplateModel.Channel_Name = "";
            chanelTemplateModel.SourceURL = "";
            chanelTemplateModel.Pic = "";
            WebGroupInfo channelGroup = WebGroupMgr.GetModel(language.WebGroup_ID);
            if (channelGroup.TemplateDir == "")
            {
                chanelTemplateModel.TemplateDir = "default";
            }
            else
            {
                chanelTemplateModel.TemplateDir = channelGroup.TemplateDir;
            }
            chanelTemplateModel.Info = "";
            chanelTemplateModel.Dir = "index";
            chanelTemplateModel.FileExt = ".html";
            chanelTemplateModel.AutoDel = -1;
            chanelTemplateModel.PageTemplateSourceID = -1;
            chanelTemplateModel.MetaKey = "";
            chanelTemplateModel.MetaDesc = "";
            chanelTemplateModel.OutLinkUrl = "";
            chanelTemplateModel.ListTemplate = "";
            chanelTemplateModel.ContentTemplate = "";
            chanelTemplateModel.SearchTemplate = "";
            chanelTemplateModel.Remark = "";
            chanelTemplateModel.Workflow = 0;
            chanelTemplateModel.IsThePageChannel = false;
            chanelTemplateModel.IsOutLink = false;
            chanelTemplateModel.IsWordChannel = true;
            chanelTemplateModel.AddTime = DateTime.Now;
            chanelTemplateModel.IsModelChannel = true;
            chanelTemplateModel.ParentID = -1;
            chanelTemplateModel.ChannelType = "page";
            chanelTemplateModel.UrlType = 0;
            chanelTemplateModel.WebGroup_ID = language.WebGroup_ID;
            chanelTemplateModel.LanguageID = language.ID;
            chanelTemplateModel.IsNewChannel = true;
            chanelTemplateModel.UpdateTime = DateTime.Now;
            // Channel_Name is empty here, so MetaTitle is empty too.
            chanelTemplateModel.MetaTitle = chanelTemplateModel.Channel_Name;

            // The language cache is reset before the channel is added.
            LanguageMgr.ResetCache(language);
            ChannelMgr.Add(chanelTemplateModel);
            #endregion

            if (slartemplateid != "")
            {
                #region 有导入文件进来
                TemplateInfo ModelTemplate = new TemplateInfo();
                ModelTemplate.LanguageID = language.ID;
                string dataFile = "";
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities while
                // loading the template config.
                xmlDoc.XmlResolver = null;

                // config.xml is preferred, and template.xml is used only when config.xml does not
                // exist.
                string configFile = Server.MapPath("/Template/" + slartemplateid + "/config.xml");
                if (!File.Exists(configFile))
                {
                    configFile = Server.MapPath("/Template/" + slartemplateid + "/template.xml");
                }

                if (File.Exists(configFile))
                {
                    xmlDoc.Load(configFile);
                    // Every template element anywhere in the file overwrites the name and data
                    // values, so the last one wins. A template element without a name attribute
                    // gets "模板" followed by the directory.
                    foreach (XmlNode thisnode in xmlDoc.SelectNodes("//template"))
                    {
                        if (thisnode.Attributes["name"] == null)
                        {
                            ModelTemplate.TemplateName = "模板" + slartemplateid;
                        }
                        else
                        {
                            ModelTemplate.TemplateName = thisnode.Attributes["name"].Value;
                        }

                        if (thisnode.Attributes["data"] != null)
                        {
                            dataFile = thisnode.Attributes["data"].Value;
                        }
                    }
                }
                else
                {
                    ModelTemplate.TemplateName = "模板" + slartemplateid;
                }

                ModelTemplate.TemplateDir = slartemplateid;
                // The template is registered under the admin's web group, not the language's
                // group.
                ModelTemplate.WebGroup_ID = AdminPlus.WebGroupID;
                ModelTemplate.ID = TemplateMgr.Add(ModelTemplate);

                if (chbInportData.Checked)
                {
                    // dataFile stays "" when no template element carries a data attribute. The new
                    // channel model is passed along with it.
                    InsertData(slartemplateid, dataFile, language.ID, language.WebGroup_ID, chanelTemplateModel);
                }
                #endregion
            }

            // The reload makes the new language visible to WebSite.WebSiteDictionary lookups such
            // as the host scan above.
            WebSite.WebSiteDictionary.Reload();

            // The parent frame's AddLanguage is called only when the language belongs to the
            // admin's current web group.
            if (language.WebGroup_ID == AdminPlus.WebGroupID)
            {
                Response.Write("<script type=\"text/javascript\">parent.AddLanguage(" + language.WebGroup_ID + "," + language.ID + ",'" + language.LanguageName + "');</script>");
            }

            PrintOk("语言添加成功，所属网站组编号：" + language.WebGroup_ID + "。", "语言添加成功：" + language.WebGroup_ID, false);
        }
    }
}
