/*
 * Loads one file from the current language's template folder into the txbHtml text box on the
 * first request, and writes the box's text back to that file when lnbBtn is clicked. Both handlers
 * build the target path from the "path" request value in the same way and map it to disk. Each
 * rejects the path through IsInFolder when it resolves outside the template root. folderpath is
 * rebuilt on every request and is not carried between them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Data;
using Entity;


namespace Web.Admin.Sys
{
    public partial class EditTemplateFile : ManageBasePage
    {
        protected string folderpath = "";
		protected string parentpath = ""; //上级目录

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower(Power.PowerCheckType.UpdateValue);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
			if (!IsPostBack)
			{
				TemplateInfo modelM = Template.Template_GetModel_ByLanguageId(Get_LanguageId());
				if (modelM == null)
				{
					return;
				}

				folderpath = CMSRequest.GetString("path").ToLower().Trim().Trim('/');
				folderpath = folderpath.Trim('~');

				// Because of the break, this body runs at most once, and it is skipped when the
				// path is empty.
				while (!Utils.StrIsNullOrEmpty(folderpath))
				{
					folderpath = Utils.ReplaceString(folderpath, "templet/" + modelM.TemplatePath, "");
					folderpath = Utils.CutString(folderpath, Math.Max(0, folderpath.IndexOf('/')));
					break;
					
				}

				folderpath = "/templet/" + modelM.TemplatePath + folderpath;

				// The comparison uses mapped disk paths, so IsInFolder can resolve ".." segments
				// before checking.
				if (!IsInFolder(Utils.GetMapPath(folderpath), Utils.GetMapPath("/templet/" + modelM.TemplatePath)))
				{
					PrintError("路径错误！", false);
					return;
				}

				if (!Utils.FileExists(Utils.GetMapPath(folderpath)))
				{
					PrintError("请先在多终端独立管理版块中开启主站！", false);
				}

				txbHtml.Text = Utils.GetFileText(Utils.GetMapPath(folderpath));

			}
		}

		protected void lnbBtn_Click(object sender, EventArgs e)
		{
			TemplateInfo modelM = Template.Template_GetModel_ByLanguageId(Get_LanguageId());
			if (modelM == null)
			{
				return;
			}

			folderpath = CMSRequest.GetString("path").ToLower().Trim().Trim('/');
			folderpath = folderpath.Trim('~');

			while (!Utils.StrIsNullOrEmpty(folderpath))
			{
				folderpath = Utils.ReplaceString(folderpath, "templet/" + modelM.TemplatePath, "");
				folderpath = Utils.CutString(folderpath, Math.Max(0, folderpath.IndexOf('/')));
				break;

			}

			folderpath = "/templet/" + modelM.TemplatePath + folderpath;
			folderpath = Utils.GetMapPath(folderpath);

			if (!IsInFolder(folderpath, Utils.GetMapPath("/templet/" + modelM.TemplatePath)))
			{
				PrintError("路径错误！", false);
				return;
			}

			Utils.CreatFile(folderpath, txbHtml.Text);

		PrintOkBox("保存成功！",false);
		}

		/// <summary>
		/// Adding a separator to the root makes a sibling such as templet\defaultX fail for the
		/// root templet\default; case is ignored.
		/// </summary>
		private static bool IsInFolder(string filePath, string basePath)
		{
			string fullPath = System.IO.Path.GetFullPath(filePath);
			string root = System.IO.Path.GetFullPath(basePath).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
    }
}
