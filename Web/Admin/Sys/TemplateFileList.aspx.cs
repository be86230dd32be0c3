using System;
using Entity;
using Common;
using Data;
using System.Text;

namespace Web.Admin.Sys
{
    public class TemplateFileList : Web.Admin.ManageBasePage
    {
        protected string folderpath = "";
        protected string parentpath = "";
        protected System.Web.UI.WebControls.Literal litHead;
        protected System.Web.UI.WebControls.Literal litHtml;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("sys_template");
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder strTmp = new StringBuilder();
            int LanguageId = ManageBasePage.Get_LanguageId();
            TemplateInfo model = Template.Template_GetModel_ByLanguageId(LanguageId);
            if (model == null)
            {
                return;
            }
            folderpath = CMSRequest.GetString("folderpath").ToLower().Trim().Trim(new char[] { '/' }).Trim(new char[] { '~' }).Replace("..", "");
            parentpath = "";

            if (!Utils.StrIsNullOrEmpty(folderpath))
            {
                folderpath = Utils.ReplaceString(folderpath, "templet/" + model.TemplatePath, "");
                folderpath = Utils.CutString(folderpath, folderpath.IndexOf('/'));
                if (folderpath.LastIndexOf('/') > 0)
                {
                    parentpath = Utils.GetSubString(folderpath, folderpath.LastIndexOf('/'), "");
                }
            }
            if (!Utils.StrIsNullOrEmpty(folderpath))
            {
                parentpath = "/templet/" + model.TemplatePath + parentpath + "/";
            }
            folderpath = "/templet/" + model.TemplatePath + folderpath + "/";


            string[] folderList;
            string[] fileList;

            int i;
            folderList = Utils.GetAllFolder(Utils.GetMapPath(folderpath)).ToString().Split(new char[] { '|' });
            for (i = 0; i < folderList.Length; i++)
            {
                if (!Utils.StrIsNullOrEmpty(folderList[i]))
                {
                    strTmp.Append("<tr align=\"left\" bgcolor=\"#FFFFFF\"  onMouseMove=\"javascript:this.bgColor='#FAFAF1';\" onMouseOut=\"javascript:this.bgColor='#FFFFFF';\">");
                    strTmp.Append("  <td height=\"22\"><a href=\"TemplateFileList.aspx?folderpath=" + Server.UrlEncode(folderpath + folderList[i]) + "\"><img src=\"images/folder.gif\" width=\"15\" height=\"15\" border=\"0\" align=\"absmiddle\"> " + folderList[i] + "</a></td>");
                    strTmp.Append("  <td colspan=\"2\"> </td><td>");
                    strTmp.Append("<a href=\"TemplateFileList.aspx?folderpath=" + Server.UrlEncode(folderpath + folderList[i]) + "\">打开</a>");
                    strTmp.Append("</td></tr>");
                }
            }

            fileList = Utils.GetAllFile(Utils.GetMapPath(folderpath)).ToString().Split(new char[] { '|' });
            int j;
            for (j = 0; j < fileList.Length; j++)
            {
                if (!Utils.StrIsNullOrEmpty(fileList[j]) && Utils.GetFileExtName(fileList[j]) == "html")
                {
                    strTmp.Append("<tr align=\"left\" bgcolor=\"#FFFFFF\" id=\"tr" + j + "\" onMouseMove=\"javascript:this.bgColor='#FAFAF1';\" onMouseOut=\"javascript:this.bgColor='#FFFFFF';\">");
                    strTmp.Append("  <td height=\"22\">　<img src=\"images/file.gif\" width=\"15\" height=\"13\"> <a href=\"EditTemplateFile.aspx?path=" + folderpath + fileList[j] + "&PreviewHtml=N\">" + fileList[j] + "</a></td>");
                    strTmp.Append("  <td>" + fileList[j].ToLower().Replace(".html", "") + "</td><td>" + Utils.GetAutoSizeString(Utils.GetFileSize(Utils.GetMapPath(folderpath + fileList[j])), 2) + " </td>");
                    strTmp.Append("  <td> <a href=\"EditTemplateFile.aspx?path=" + folderpath + fileList[j] + "&PreviewHtml=N\">编辑</a>  　　<a id=\"visual" + j + "\" href=\"EditTemplateFile.aspx?path=" + folderpath + fileList[j] + "&PreviewHtml=Y\">可视化编辑</a></td>");
                    strTmp.Append(" </tr> ");
                }
            }
            litHtml.Text = strTmp.ToString();
            litHead.Text = "<td align=\"left\" bgcolor=\"#FFFFFF\">当前目录：" + folderpath + "</td>";

            if (parentpath != "")
            {
                litHead.Text = litHead.Text + "<td align=\"left\" bgcolor=\"#FFFFFF\"> <a href=\"TemplateFileList.aspx?folderpath=" + parentpath + "\"><img src=\"images/go_on.gif\" width=\"15\" height=\"15\" border=\"0\" align=\"absmiddle\">返回上级目录</a></td>";
            }
        }
    }
}
