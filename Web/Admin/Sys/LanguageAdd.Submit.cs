/*
 * Handles the admin form that edits a language version of a web group and, after saving, copies
 * that language's files over from the default site. Page_Load fills the web-group list and, for
 * cmd=2, prefills the form from the stored record and keeps the last segment of the referrer in
 * middleUrl. btnSubmit_Click runs a chain of usage and duplicate checks, saves through
 * Language_Edit, then copies the default language folder. When middleUrl holds a single "/name"
 * segment, it also hands one source and destination file pair to russo_Value. LoadDefault reads a
 * comma-separated file list from an XML descriptor.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Xml;
using Common;
using Data;
using Entity;
using Plugin.ImportExport;
using ICSharpCode.SharpZipLib.Zip;

namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
        #region 加载
        /// <summary>
        /// 窗体加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            lit_LangPath.Text = CopyLangRoot;
            int id = CMSRequest.GetQueryInt("id");
            if (!IsPostBack)
            {
                // Non-creators only see groups whose ID is in their own group list. The total
                // group count is passed as the last argument.
                ddl_WebGroupId.DataSource = WebGroup.WebGroup_GetPageList(Get_LanguageId(), CheckCreatorPowerBool() ? "" : " and  ID in (" + Get_WebGroupId() + ")", "Index Desc,ID Desc", 0, WebGroup.WebGroup_SearchCount("1=1"));
                ddl_WebGroupId.DataBind();
                if (id > 0)
                {
                    LanguageInfo languageInfo = Language.Language_GetModel(id);
                    // With cmd=2 the form shows the stored values, and the submit button only
                    // navigates back.
                    if (CMSRequest.GetQueryString("cmd") == "2")
                    {
                        string requestUrl = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "";
                        string[] strArray = requestUrl.Split('/');
                        // A referrer ending in ".../Sys/List.aspx" gives "/List.aspx". This value
                        // later forms part of the copy paths in btnSubmit_Click.
                        if (requestUrl != "") middleUrl.Text = "/" + strArray[strArray.Length - 1];
                        txt_LanguageName.Text = languageInfo.LanguageName;
                        txt_LanguagePath.Text = languageInfo.LanguagePath;
                        txt_LanguageMark.Text = languageInfo.LanguageMark;
                        ddl_WebGroupId.SelectedValue = languageInfo.WebGroup_ID.ToString();
                        ddl_WebGroupId.Enabled = false;
                        // The button's onclick is replaced with history.go(-1), and Cancel is
                        // hidden, so the form acts as a view with a back button.
                        btnSubmit.Attributes.Remove("text");
                        btnCancel.Visible = false;
                        btnSubmit.Attributes.Add("onclick", "history.go(-1)");
                    }
                }
            }
        }
        #endregion

        #region 保存语言版本
        /// <summary>
        /// 添加或修改语言版本
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ddl_WebGroupId.SelectedValue != "")
            {
                int WebGroupId = Utils.ObjectToInt(ddl_WebGroupId.SelectedValue);

                bool isCreator = CheckCreatorPowerBool();
                int webGroupIds = Get_WebGroupId();

                // The path is normalised to one leading slash with no trailing slash. For example,
                // "en/" is trimmed to "en" and becomes "/en".
                string LanguagePath = "/" + Convert.ToString(txt_LanguagePath.Text).Trim().TrimEnd('/');
                int ID = CMSRequest.GetQueryInt("id");
                // The checks run in order and the first failure sets the message. They test: the
                // language is used by a channel as LanguageId or NaviLanguageId; the path, name or
                // mark already exists among the user's groups, excluding this ID when ID > 0; or
                // no template belongs to this language. msg is empty only when every check passes,
                // and quotes in user text are doubled inside the SQL literals.
                string msg = Channel.Channel_SearchCount("(LanguageId = " + ID + " or NaviLanguageId = " + ID + ")") > 0 ? "此语言版本已被栏目占用,不允许删除!" : Language.Language_SearchCount("LanguagePath = '" + LanguagePath.Replace("'", "''") + "'" + (isCreator ? "" : " and WebGroup_ID in (" + webGroupIds + ")") + (ID > 0 ? " and LanguageId <> " + ID : "") + "") > 0 ? "已经存在 " + LanguagePath + " 语言版本,且相关的语言包已经存在,请勿重复添加!" : Language.Language_SearchCount("LanguageName = '" + txt_LanguageName.Text.Replace("'", "''") + "'" + (isCreator ? "" : " and WebGroup_ID in (" + webGroupIds + ")") + (ID > 0 ? " and LanguageId <> " + ID : "") + "") > 0 ? "已经存在 " + txt_LanguageName.Text + " 同名语言版本,且相关的语言包已经存在,请勿重复添加!" : Language.Language_SearchCount("LanguageMark = '" + txt_LanguageMark.Text.Replace("'", "''") + "'" + (isCreator ? "" : " and WebGroup_ID in (" + webGroupIds + ")") + (ID > 0 ? " and LanguageId <> " + ID : "") + "") > 0 ? "已经存在 " + txt_LanguageMark.Text + " 标识符语言版本,且相关的语言包已经存在,请勿重复添加!" : Template.Template_SearchCount("LanguageId = " + ID + (isCreator ? "" : " and WebGroupId in (" + webGroupIds + ")") + "") > 0 ? "" : "请重新设置语言服务器版本!";
                if (msg == "")
                {
                    // The model is read before Language_Edit runs. Its WebFolder, LanguageName and
                    // LanguagePath drive the copy below.
                    LanguageInfo languageInfo = Language.Language_GetModel(ID);
                    // If the edit returns false, nothing is logged and no message is shown.
                    if (Language.Language_Edit(WebGroupId, ID, txt_LanguageName.Text, LanguagePath, txt_LanguageMark.Text))
                    {
                        // Copying happens only when the site folder exists on disk and
                        // IsCopyLanguage accepts the language name.
                        if (Utils.FileExists(Utils.GetMapPath(languageInfo.WebFolder)) && IsCopyLanguage(languageInfo.LanguageName))
                        {
                            // If the target folder already exists, "Copy" is appended to the path.
                            // For example, an existing "/cn" becomes "/cnCopy". LangPath2 follows
                            // the same rule for this language's own folder.
                            string LangPath1 = Utils.FileExists(Utils.GetMapPath(DefaultWebSite.WebFolder + this.CopyLangRoot + Convert.ToString(GetDefaultLanguagePath(ID)))) == true ? Convert.ToString(GetDefaultLanguagePath(ID)) + "Copy" : Convert.ToString(GetDefaultLanguagePath(ID));
                            string LangPath2 = Utils.FileExists(Utils.GetMapPath(languageInfo.WebFolder + this.CopyLangRoot + Convert.ToString(languageInfo.LanguagePath))) == true ? Convert.ToString(languageInfo.LanguagePath) + "Copy" : Convert.ToString(languageInfo.LanguagePath);
                            // The whole default-language folder is copied under this site's
                            // language root at the unsuffixed path, with false passed as the third
                            // argument.
                            Utils.CopyFolder(DefaultWebSite.WebFolder + this.CopyLangRoot + Convert.ToString(GetDefaultLanguagePath(ID)), languageInfo.WebFolder + this.CopyLangRoot + Convert.ToString(languageInfo.LanguagePath), false);
                            string str7 = "";
                            // middleUrl is concatenated into file paths, so it must be exactly one
                            // "/name" segment.
                            if (middleUrl.Text != string.Empty && IsSingleSegment(middleUrl.Text))
                            {
                                str7 = DefaultWebSite.WebFolder + this.CopyLangRoot + LangPath1 + middleUrl.Text + aspx_LangPath1.Text;
                                russo_Value(str7, languageInfo.WebFolder + this.CopyLangRoot + LangPath2 + middleUrl.Text + aspx_LangPath2.Text);
                            }
                        }
                        // This runs after every successful edit, whether or not a copy took place.
                        WriteLog("Sys_LanguageEdit"); PageError(GetPageMessage());
                    }
                }
                else
                {
                    alert(msg);
                }
            }
            else
            {
                alert("请选择要使用的语言客户端");
            }
        }
        /// <summary>
        /// 判断是否为以 "/" 开头的单级文件名
        /// </summary>
        private static bool IsSingleSegment(string value)
        {
            // For example, "/a.aspx" passes, while "/../x" and "a.aspx" fail. "/" passes, because
            // its empty name contains no rejected character.
            if (value.Length < 1 || value[0] != '/') return false;
            string name = value.Substring(1);
            return name != "." && name != ".." && name.IndexOfAny(new[] { '/', '\\', ':' }) < 0;
        }
        #endregion

        #region 拷贝s语言包
        /// <summary>
        /// 递归获取导入默认文件中的所有文件
        /// </summary>
        /// <param name="path">相对路径</param>
        /// <returns></returns>
        public string[] LoadDefault(string path)
        {
            XmlDocument xmldoc = new XmlDocument();
            // Clearing the resolver stops Load from fetching external DTDs or entities.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            // Each matched File element must carry a "para" attribute. Without it, reading .Value
            // on the null attribute throws.
            XmlNodeList nodelist = xmldoc.SelectNodes("CmsDefault/Langage/File");
            string[] str = new string[] { };
            foreach (XmlNode xn in nodelist)
            {
                XmlAttributeCollection xac = xn.Attributes;

                string temPara;
                temPara = xac["para"].Value;

                // Entries are collected only when path equals "/" + CopyLangRoot +
                // "/Copy/default.xml". For any other path the result is an empty array.
                if (Utils.InArray(path, new string[] { "/" + CopyLangRoot + "/Copy/default.xml" }))
                {
                    // A para of "a,b" adds two entries. The array grows by one slot per entry.
                    string[] temPara2 = temPara.ToString().Split(',');
                    foreach (string item in temPara2)
                    {
                        Array.Resize(ref str, str.Length + 1);
                        str[str.Length - 1] = item;
                    }
                }
            }
            return str;
        }
        #endregion

        #region 复制语言包
        /// <summary>
        /// 复制语言包
        /// </summary>
        /// <param name="strfile">源文件相对路径</param>
        /// <param name="newstrfile">目标文件相对路径</param>
        public void russo_Value(string strfile, string newstrfile)
        {
            string[] strfilearry = strfile.ToString().Split('/');
            foreach (var item in strfilearry)
            {
                if (item != String.Empty)
                {
                    strfile = strfile.Substring(strfile.IndexOf(item));
                    newstrfile = newstrfile.Substring(newstrfile.IndexOf(item));
                }

            }
            string filedorootpath = strfile;
            PathHelper re = new PathHelper();
            foreach (var item in strfilearry)
            {
                if (item != String.Empty)
                {
                    filedorootpath = filedorootpath.Substring(0, filedorootpath.IndexOf(item) - 1);
                }

            }

            // The action depends on the last '/'-separated segment of strfile. A name listed in
            // DelFiles deletes the destination file, and a name in Cssfiles copies CSS into the
            // folder derived from filedorootpath.
            if (Utils.InArray(strfile.Split('/')[strfile.Split('/').Length - 1], DelFiles))
            {
                re.DeleteFile(Utils.GetMapPath(newstrfile));
            }
            else if (Utils.InArray(strfile.Split('/')[strfile.Split('/').Length - 1], Cssfiles))
            {
                re.CopyCSSFileToFolderPath(Utils.GetMapPath(filedorootpath), 1, false);
            }
            else
            {

                // Any other file is read from the source path through CreateHTMLFile, and the
                // resulting string is written to the destination path.
                string StrHtml = re.CreateHTMLFile(Utils.GetMapPath(strfile), 1);

                re.FileWriteString(Utils.GetMapPath(newstrfile), StrHtml);

            }

        }
        #endregion
    }
}
