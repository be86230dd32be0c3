/*
 * Sends an admin user to the public address of a channel, chosen by the "Type" query value. A
 * negative value ends the response. A positive value is looked up as a channel; its language site
 * and directory then form a redirect to either its single page or its index page. Zero falls back
 * to the home index of the current admin language.
 */
using Common;

namespace Web.Admin.Content{
	/// <summary>
	/// 栏目浏览
	/// </summary>
	public class ChannelView : ManageBasePage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			#region 数据验证
			int nType = CMSRequest.GetInt("Type");
			if (nType < 0)
			{
				Response.End();
				return;
			}
			// Zero becomes -1 and, like zero, takes the home-page branch below.
			if (nType == 0)
			{
				nType = -1;
			}
			if (nType > 0)
			{
				Entity.ChannelInfo channelInfo = WebSite.WebSiteDictionary.GetChannelPath(nType);
				if (channelInfo == null)
				{
					Response.End();
					return;
				}
				Entity.VisitWebInfo visitWebInfo = WebSite.WebSiteDictionary.GetWebLanguageInfo(channelInfo.Language_Id);
				if (visitWebInfo == null)
				{
					Response.Write("这个语言无法访问");
					Response.End();
					return;
				}
				string sHost = CMSRequest.GetCurrentFullHost();
				if (!visitWebInfo.WebUrl.StartsWith("www.") && sHost.StartsWith("www."))
				{
					sHost = Utils.CutString(sHost, 4);
					if (sHost == visitWebInfo.WebUrl)
					{
						visitWebInfo.WebUrl = "www." + visitWebInfo.WebUrl;
					}
				}
				// The trimmed path is only tested for emptiness. A non-empty path gets "/"
				// appended untrimmed: "en" gives "en/", while "/" gives "".
				string _tmpLanguageDir = visitWebInfo.LanguageInfo.LanguagePath.Trim(new char[] { '/' });
				_tmpLanguageDir = (_tmpLanguageDir == "") ? _tmpLanguageDir : visitWebInfo.LanguageInfo.LanguagePath + "/";

				//单页
				if (channelInfo.IsSinglePage)
				{
					// The file name is the lowercased AspxHomeFileName, or the channel ID when
					// that is empty. Dir "about", ID 12 and PageType "html" give
					// ".../about/12.html".
					Response.Redirect("http://" + visitWebInfo.WebUrl + "/" + _tmpLanguageDir
						+ ((channelInfo.DirName == null || channelInfo.DirName.Length == 0) ? "" : channelInfo.DirName + @"/")
						+ ((channelInfo.AspxHomeFileName == null || channelInfo.AspxHomeFileName.Length == 0) ? channelInfo.ID.ToString() : channelInfo.AspxHomeFileName.ToLower())
						+ "." + channelInfo.PageType);
					return;
				}
				else
				{
					Response.Redirect("http://" + visitWebInfo.WebUrl + "/" + _tmpLanguageDir
						+ ((channelInfo.DirName == null || channelInfo.DirName.Length == 0) ? "" : channelInfo.DirName + @"/")
						+ "index." + channelInfo.PageType);
					return;
				}
			}
			else
			{
				Entity.VisitWebInfo visitWebInfo = WebSite.WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());
				if (visitWebInfo == null)
				{
					Response.Write("这个语言无法访问");
					Response.End();
					return;
				}
				string sHost = CMSRequest.GetCurrentFullHost();
				if (!visitWebInfo.WebUrl.StartsWith("www.") && sHost.StartsWith("www."))
				{
					sHost = Utils.CutString(sHost, 4);
					if (sHost == visitWebInfo.WebUrl)
					{
						visitWebInfo.WebUrl = "www." + visitWebInfo.WebUrl;
					}
				}
				Entity.ChannelInfo channelInfo = WebSite.WebSiteDictionary.GetChannelPath_Home(visitWebInfo.LanguageId);
				string _tmpLanguageDir = visitWebInfo.LanguageInfo.LanguagePath.Trim(new char[] { '/' });
				_tmpLanguageDir = (_tmpLanguageDir == "") ? _tmpLanguageDir : visitWebInfo.LanguageInfo.LanguagePath + "/";
				// The extension is html only when the home channel's PageType is "Index";
				// otherwise it is aspx.
				Response.Redirect("http://" + visitWebInfo.WebUrl + "/" + _tmpLanguageDir + "index." + (channelInfo.PageType == "Index" ? "html" : "aspx"));
			}
			#endregion
		}
	}
}
