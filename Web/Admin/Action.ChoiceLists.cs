/*
 * Answers admin ajax requests for this handler class and writes each result straight to the
 * response of the HttpContext it is given. Two methods run a search with one "search" term and
 * write the matches as rows of an HTML table, with the chosen record's values also stored as
 * attributes on the first cell. One saves a posted file into a folder named after the current
 * template and user, and writes back a small object literal describing it. One opens each path in
 * a '|'-separated list and writes one text line for each path that fails.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Config;
using Data;
namespace Web.Admin
{
    /// <summary>
    /// ajax请求
    /// </summary>
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region 获取用户
        /// <summary>
        /// 获取用户
        /// </summary>
        private void Action_get_User_List(HttpContext e)
        {
            string v_What = e.Request["search"];
            // Convert.ToInt32 gives 0 when "index" is absent and throws FormatException on
            // non-numeric text.
            int index = Convert.ToInt32(e.Request["index"]);
            // The one search term is passed in three argument positions, so each of those filters
            // gets the same text; results come sorted by "User_Sort, User_ID" with "DESC".
            System.Collections.Generic.IList<Entity.UserInfo> userList = Data.User.User_Search_IList(v_What, v_What, 1, v_What, "User_Sort, User_ID", "DESC");
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("<table class=\"default_search_result\">");
            for (index = 0; index < userList.Count; index++)
            {
                builder.Append("<tr index='");
                builder.Append(userList[index].User_ID.ToString());
                builder.Append("'>");
                // The first cell holds the row's values as attributes: the id, the HTML-encoded
                // name and email, and User_Level written to both userGroup and userGroupName.
                builder.Append("<td class=\"user_choice\" userid='" + userList[index].User_ID.ToString() + "' username='" + HttpUtility.HtmlEncode(userList[index].User_Name) + "' useremail='" + HttpUtility.HtmlEncode(userList[index].User_Email) + "' userGroup='" + userList[index].User_Level + "' userGroupName='" + userList[index].User_Level + "'>");
                builder.Append(userList[index].User_ID.ToString());
                builder.Append("</td><td>");
                // Free-text fields such as name, nickname and email are HTML-encoded before
                // output; numeric, flag and date fields are appended with their default ToString
                // form.
                builder.Append(HttpUtility.HtmlEncode(userList[index].User_Name));
                builder.Append("</td><td>");
                builder.Append(HttpUtility.HtmlEncode(userList[index].User_NickName));
                builder.Append("</td><td>");
                builder.Append(HttpUtility.HtmlEncode(userList[index].User_Email));
                builder.Append("</td><td>");
                builder.Append(userList[index].User_Level);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_IsLock);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_HaveTime);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_HaveMoney);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_HaveIntegration);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_Sort);
                builder.Append("</td><td>");
                builder.Append(userList[index].User_RegTime);
                builder.Append("</td>");
                builder.Append("</tr>");
            }

            // When nothing matches, the response is just an empty table element.
            builder.Append("</table>");

            e.Response.Write(builder.ToString());
        }
        #endregion

        /// <summary>
        /// 获取模型
        /// </summary>
        private void Action_get_Module_Content_List(HttpContext e)
        {
            string v_What = e.Request["search"];
            int index = Convert.ToInt32(e.Request["index"]);
            // The same term again fills three search arguments, and results are ordered by ID
            // descending.
            System.Collections.Generic.IList<Entity.Module_ContentInfo> contentInfo = Data.Module_Content.Module_Content_Search_IList(v_What, v_What, 1, v_What, "ID", "DESC");
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("<table class=\"default_search_result\">");
            for (index = 0; index < contentInfo.Count; index++)
            {
                builder.Append("<tr index='");
                builder.Append(contentInfo[index].ID.ToString());
                builder.Append("'>");
                // The first cell stores the content id and the encoded title as attributes; the
                // remaining cells show module and author details.
                builder.Append("<td class=\"module_content_choice\" moduleContentId='" + contentInfo[index].ID + "' moduleContentTitle='" + HttpUtility.HtmlEncode(contentInfo[index].Title) + "'>");
                builder.Append(contentInfo[index].ID.ToString());
                builder.Append("</td><td>");
                builder.Append(HttpUtility.HtmlEncode(contentInfo[index].Title));
                builder.Append("</td><td>");
                builder.Append(contentInfo[index].Module_ID);
                builder.Append("</td><td>");
                builder.Append(HttpUtility.HtmlEncode(contentInfo[index].Module_Name));
                builder.Append("</td><td>");
                builder.Append(HttpUtility.HtmlEncode(contentInfo[index].Content_UserName));
                builder.Append("</td><td>");
                builder.Append(contentInfo[index].User_ID);
                builder.Append("</td>");
                builder.Append("</tr>");
            }

            builder.Append("</table>");

            e.Response.Write(builder.ToString());
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="e"></param>
        private void Action_UploadFile(System.Web.HttpContext e)
        {
            // The cached template supplies TemplateName, which becomes part of the storage folder
            // below.
            Entity.TemplateInfo template = (Entity.TemplateInfo)Data.Template.Cache(Web.UI.Page.All.DornerixTemplate());

            string path = e.Request["path"];
            string isVisible = e.Request["isVisible"];

            // Whitespace and '~' are trimmed from the requested path, which is then appended to
            // the physical application root. For example, "~/Model/a.html" becomes the root
            // followed by "/Model/a.html". A missing "path" parameter throws here.
            path = HttpContext.Current.Request.PhysicalApplicationPath + path.Trim().Trim('~');
            /*处理目录*/
            path = path.Replace(Util.File.GetNameOrPath(path), "");

            // The files go into a subfolder Model_Files/<template name>/<current user>/ under the
            // directory derived above.
            string appendToPath = "Model_Files/{TemplateName}/{UserName}/";
            appendToPath = appendToPath.Replace("{TemplateName}", template.TemplateName);
            appendToPath = appendToPath.Replace("{UserName}", Web.UI.Base.getUser());

            path += appendToPath;

            System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();

            HttpPostedFile file = e.Request.Files["file"];
            // The extension is compared without its dot and in lower case, so "Photo.JPG" gives
            // "jpg".
            string ext = Path.GetExtension(file.FileName).TrimStart('.').ToLower();
            Config.UploadConfigInfo config = Data.ClassSpace.Upload_Config_GetModel();
            // The upload is accepted only when the full target path stays under the application
            // root and the extension appears in the image, video or file list of the upload
            // config.
            if (!Path.GetFullPath(path + file.FileName).StartsWith(Path.GetFullPath(e.Request.PhysicalApplicationPath)) || !(InExtList(config.Img_ext, ext) || InExtList(config.Video_ext, ext) || InExtList(config.File_ext, ext)))
            {
                WriteMessage("不允许上传该文件!");
            }

            // The reply is built before saving. src is relative to the appended folder; path has
            // the physical root removed, after that root's forward slashes are turned into
            // backslashes so it matches the combined path.
            stringbuilder.Append("{src:'" + appendToPath + file.FileName + "',path:'" + path.Replace(e.Request.PhysicalApplicationPath.Replace("/", "\\"), "") + file.FileName + "',name:'" + file.FileName + "',ext:'" + Util.File.GetNameOrExt(file.FileName) + "',title:'" + Util.File.GetNameOrExt(file.FileName, false) + "',selected:'』',isDel:'1'}");
            // From here appendToPath holds the target directory and path holds the full file name.
            appendToPath = path;
            path += file.FileName;

            // CreateDirectory also creates any missing parent folders of the template and user
            // subfolder.
            if (!System.IO.Directory.Exists(appendToPath))
            {
                System.IO.Directory.CreateDirectory(appendToPath);
            }

            file.SaveAs(path);
            e.Response.Write(stringbuilder.ToString());
        }

        /// <summary>
        /// 打开目录
        /// </summary>
        private void Action_OpenPath(HttpContext e)
        {
            string v_PathSupport = HttpContext.Current.Request.PhysicalApplicationPath;
            string v_Path = e.Request["path"];

            // Several paths can be requested at once by separating them with '|', and each one is
            // handled on its own.
            string[] allV_Path = v_Path.Split('|');
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (string item in allV_Path)
            {
                v_Path = Web.Transfer.Function.FixPath(item).Trim('/');

                // Callers without the "Model/Template/Show" permission are confined to user/<their
                // name>/, so their relative path is prefixed with that folder.
                if (!Web.Transfer.Function.CheckPower("Model/Template/Show"))
                {
                    v_Path = "user/" + Web.Transfer.User.Name + "/" + v_Path;
                }

                v_Path = Web.Transfer.Function.FixPath(v_Path);

                // Non-empty paths get a trailing '/', while an empty path stays empty and resolves
                // to the application root itself.
                if (Web.Transfer.Function.IsNotNullOrEmpty(v_Path))
                {
                    v_Path = Util.File.EndWidth(v_Path, '/');
                }

                // OpenPath's result code picks the message. Code 1 adds nothing, each handled
                // negative code adds one line, and any other code is silently ignored.
                switch (Util.File.OpenPath(v_PathSupport + v_Path))
                {
                    case 1:
                        break;
                    case -1:
                        builder.Append("[[{Action}]]文件（夹）不存在：" + v_PathSupport + v_Path + "\r\n");
                        break;
                    case -2:
                        builder.Append("[[{Action}]]文件（夹）：" + v_PathSupport + v_Path + "编译错误\r\n");
                        break;
                    case -3:
                        builder.Append("[[{Action}]]文件（夹）：" + v_PathSupport + v_Path + "打开文件失败\r\n");
                        break;
                    case -4:
                        // The -4 message says "file path" when a '/' appears after the first
                        // character, and "data path" otherwise.
                        if (v_Path.IndexOf('/') > 0)
                        {
                            builder.Append("[[A]]file path:" + v_Path + " not exist.\r\n");
                        }
                        else
                        {
                            builder.Append("[[A]]data path:" + v_Path + " not exist.\r\n");
                        }
                        break;
                    case -5:
                        builder.Append("folder not special\r\n");
                        break;
                }
            }

            // If every path opened with code 1, the response is empty.
            e.Response.Write(builder.ToString());
        }
    }
}
