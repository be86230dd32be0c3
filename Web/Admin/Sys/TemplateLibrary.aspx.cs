/*
 * Builds the admin listing of the template library. It shows one row per template folder and one
 * per zip archive found there. First it maps each template path stored in the data layer,
 * lowercased, to the site and language that use it. Each library folder is then marked as used or
 * not, and its template.config is read for descriptive fields. Zip files come next, flagged as
 * unzipped when a folder of the same base name exists. The combined list is bound to the repeater.
 */
namespace Web.Admin.Sys
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI.WebControls;
    using Common;
    using Entity;
    using Config;
    using System;
    using WebSite;
    using Data;
    using System.Xml;

    public class TemplateLibrary : ManageBasePage
    {
        protected Repeater repList;

        #region Page_Init
        /// <summary>
        /// ASP.NET runs Page_Init before Page_Load, so CheckCreatorPower is called before any
        /// library data is read or bound.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckCreatorPower();
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // The total count is passed as the first two arguments of the list search so the whole
            // template table can be loaded in one call.
            int totalRecord = Template.Template_SearchCount("");

            IList<TemplateInfo> alllanguage = Template.Template_Search_IList(totalRecord, totalRecord, 1, "", "ID", "asc");

            //模板目录 -> 使用该模板的站点及语种
            Dictionary<string, string> dic = new Dictionary<string, string>();
            VisitWebInfo webInfo = null;

            foreach (TemplateInfo info in alllanguage)
            {
                // Keys are lowercased to match the lowercased folder names below. When several
                // templates share a path, the first one in ascending ID order supplies the label.
                if (dic.ContainsKey(info.TemplatePath.ToLower()))
                {
                    continue;
                }
                webInfo = WebSiteDictionary.GetWebLanguageInfo(info.Language_Id);
                if (webInfo == null)
                {
                    // A template whose language lookup returns null still counts as used, but with
                    // an empty site label.
                    dic.Add(info.TemplatePath.ToLower(), "");
                }
                else
                {
                    dic.Add(info.TemplatePath.ToLower(), webInfo.WebName + "-" + webInfo.LanguageInfo.LanguageName);
                }
            }

            IList<TemplateLibraryInfo> ls = new List<TemplateLibraryInfo>();
            TemplateLibraryInfo tril = null;

            //获取所有模板的目录名称
            string[] tempagllib = Utils.GetAllFolder(Utils.GetMapPath(TemplateLibraryPath)).ToString().ToLower().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            XmlDocumentExtender xDoc = new XmlDocumentExtender();
            // With no resolver, the XML document does not fetch external DTDs or entities while
            // loading.
            xDoc.XmlResolver = null;
            XmlNodeList nodelist = null;
            Dictionary<string, string> templatenamels = new Dictionary<string, string>();

            for (int i = 0; i < tempagllib.Length; i++)
            {
                // Records each folder name so the zip pass can tell whether an archive already has
                // an extracted folder.
                templatenamels.Add(tempagllib[i], "");

                tril = new TemplateLibraryInfo();

                if (dic.ContainsKey(tempagllib[i]))
                {
                    tril.WebName = dic[tempagllib[i]];
                    tril.IsUsed = true;
                }
                else
                {
                    tril.IsUsed = false;
                }

                tril.IsUnzipped = true;

                // Tries a backslash-separated path first and falls back to forward slashes if that
                // file is missing.
                string xmlPath = Utils.GetMapPath(SitePath + TemplateLibraryPath + "\\" + tempagllib[i] + "\\template.config");
                if (!Utils.FileExists(xmlPath))
                {
                    xmlPath = Utils.GetMapPath(SitePath + TemplateLibraryPath + "/" + tempagllib[i] + "/template.config");
                }

                if (Utils.FileExists(xmlPath))
                {
                    xDoc.Load(xmlPath);

                    nodelist = xDoc.SelectNodes("//template");

                    // Each template node overwrites the same fields, so with several nodes the
                    // last one's values are shown. A missing element becomes an empty string.
                    foreach (XmlNode node in nodelist)
                    {
                        tril.Author = xDoc.GetSingleNodeValue(node, "author") != null ? xDoc.GetSingleNodeValue(node, "author") : "";
                        tril.Copyright = xDoc.GetSingleNodeValue(node, "copyright") != null ? xDoc.GetSingleNodeValue(node, "copyright") : "";
                        tril.CreatDate = xDoc.GetSingleNodeValue(node, "creatdate") != null ? xDoc.GetSingleNodeValue(node, "creatdate") : "";
                        tril.Forcmsversion = xDoc.GetSingleNodeValue(node, "forcmsversion") != null ? xDoc.GetSingleNodeValue(node, "forcmsversion") : "";
                        tril.Name = xDoc.GetSingleNodeValue(node, "name") != null ? xDoc.GetSingleNodeValue(node, "name") : "";
                    }
                    // Thumbnail URL is set only when a config exists. Folders without one get
                    // empty metadata in the else branch.
                    tril.Thumbpic = SitePath + TemplateLibraryPath + "/" + tempagllib[i] + "/logo.png";
                }
                else
                {
                    tril.Thumbpic = "";
                    tril.Author = "";
                    tril.Copyright = "";
                    tril.CreatDate = "";
                    tril.Forcmsversion = "";
                    tril.Name = "";
                }

                tril.Folder = tempagllib[i];
                tril.IsFolder = true;
                ls.Add(tril);
            }

            string[] templatefiles = Utils.GetAllFile(Utils.GetMapPath(TemplateLibraryPath)).ToString().ToLower().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            for (int j = 0; j < templatefiles.Length; j++)
            {
                // Only files with a zip extension are listed; every other file in the library is
                // skipped.
                if (Utils.GetFileExtName(templatefiles[j]) != "zip")
                {
                    continue;
                }

                tril = new TemplateLibraryInfo();
                tril.Name = templatefiles[j];
                tril.WebName = "";
                tril.IsUsed = false;

                // Compares the file name before its last dot with the folder names, so "blue.zip"
                // is marked unzipped when a folder "blue" exists.
                if (templatenamels.ContainsKey(Utils.CutString(templatefiles[j], 0, templatefiles[j].LastIndexOf("."))))
                {
                    tril.IsUnzipped = true;
                }

                tril.Folder = templatefiles[j];
                tril.IsFolder = false;
                ls.Add(tril);
            }

            repList.DataSource = ls;
            repList.DataBind();
        }
        #endregion
    }
}
