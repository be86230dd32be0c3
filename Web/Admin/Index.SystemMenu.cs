/*
 * Builds the admin index page's navigation menu as one HTML string and assigns it to the litWeb
 * literal. It also holds a redirect helper and a block-wise decryption helper for the page. Search
 * uses IsSuperAdmin to choose between querying every web group and language and querying only the
 * IDs listed on the admin's group. Those ID lists pass through SafeIDList before they go into the
 * query filters. RSA_Decrypt works on a hex string with D and N supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;

using Config;

using Entity;

using WebSite;

namespace Web.Admin
{
	public partial class Index : Page
	{
		#region 系统菜单
		/// <summary>
		/// Decides whether Search emits the system-management block, and returns the same value as
		/// IsSuperAdmin.
		/// </summary>
		private bool ShowSystemMenu()
		{
			return IsSuperAdmin();
		}
		#endregion

		#region 检索菜单
		private void Search(AdminGroupInfo AdminGroupInfo)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<div class=\"l-menu\">");
			sb.Append("<div class=\"l-menu-header\">");
			sb.Append("<a href=\"Index.aspx\">");
			sb.Append("首页");
			sb.Append("</a>");
			sb.Append("</div>");
			sb.Append("<div class=\"l-menu-body\">");
			sb.Append("<ul class=\"l-list\">");
			sb.Append("<li class=\"l-list-header\">我的账户</li>");
			sb.Append("<li class=\"l-list-content\"><a href=\"Sys/Password.aspx\" target=\"main\">修改密码</a></li></ul>");

			IList<WebGroupInfo> WebGroupInfoList;

			//搜索所有可管理的网站
			if (IsSuperAdmin())
			{
				WebGroupInfoList = Data.WebGroup.WebGroup_Search_IList(100, 100, 1, "", "ID", "DESC");
			}
			else
			{
				// An admin who is not a super admin sees only the web groups whose IDs appear in
				// the group's comma-separated WebGroup_Id, reduced to digits and commas before
				// being placed in the ID in (...) filter.
				WebGroupInfoList = Data.WebGroup.WebGroup_Search_IList(100, 100, 1, string.Format("ID in ({0})", SafeIDList(AdminGroupInfo.WebGroup_Id)), "ID", "DESC");
			}

			if (ShowSystemMenu())
			{
				sb.Append("<ul class=\"l-list\"><li class=\"l-list-header\">系统管理</li>");
				sb.Append("<li class=\"l-list-content\"><a href=\"Sys/WebGroupList.aspx\" target=\"main\">网站</a> | <a href=\"Sys/AdminGroupList.aspx\" target=\"main\">管理组</a> | <a href=\"Sys/AdminUserList.aspx\" target=\"main\">管理员</a></li></ul>");
			}

			if (WebGroupInfoList.Count > 0)
			{
				sb.Append("<div class=\"l-menu-title\">网站列表</div>");
			}

			IList<LanguageInfo> LanguageInfoList;
			for (int i = 0; i < WebGroupInfoList.Count; i++)
			{
				// Only the first site's list gets the extra l-list-open class, so with three sites
				// just the first one carries it.
				if (i == 0)
				{
					sb.Append("<ul class=\"l-list l-list-open\">");
				}
				else
				{
					sb.Append("<ul class=\"l-list\">");
				}
				sb.Append("<li class=\"l-list-header\">");
				sb.Append("<span>" + WebGroupInfoList[i].WebName + "</span>");
				sb.Append("</li>");
				sb.Append("<li class=\"l-list-content\">");

				//搜索网站的语言版本列表
				if (IsSuperAdmin())
				{
					LanguageInfoList = Data.Language.Language_Search_IList(100, 100, 1, string.Format("WebGroup_ID = {0}", WebGroupInfoList[i].ID), "ID", "DESC");
				}
				else
				{
					// Languages are limited both to the group's Language_Id list and to the
					// current site, so a language ID from another site is not shown here.
					LanguageInfoList = Data.Language.Language_Search_IList(100, 100, 1, string.Format("ID in ({0}) and WebGroup_ID = {1}", SafeIDList(AdminGroupInfo.Language_Id), WebGroupInfoList[i].ID), "ID", "DESC");
				}

				for (int j = 0; j < LanguageInfoList.Count; j++)
				{
					sb.Append(string.Format("<a href=\"Index.aspx?langid={0}&amp;webid={1}\">{2}</a>", LanguageInfoList[j].ID, LanguageInfoList[j].WebGroup_ID, LanguageInfoList[j].LanguageName));
					// The separator goes only between links, so three languages give A | B | C
					// with no trailing bar.
					if (j < LanguageInfoList.Count - 1)
					{
						sb.Append(" | ");
					}
				}
				sb.Append("</li></ul>");
			}

			sb.Append("</div>");
			sb.Append("</div>");
			sb.Append("<div class=\"l-clear\">");
			sb.Append("</div>");

			litWeb.Text = sb.ToString();
		}

		/// <summary>
		/// Keeps only digits and commas, so "3, 5;x7" becomes "3,57". Null or empty input is
		/// returned unchanged.
		/// </summary>
		private static string SafeIDList(string IDList)
		{
			if (string.IsNullOrEmpty(IDList))
			{
				return IDList;
			}

			StringBuilder sb = new StringBuilder();
			foreach (char c in IDList)
			{
				if ((c >= '0' && c <= '9') || c == ',')
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
		#endregion

		#region 切换权限
		/// <summary>
		/// Returns true when Response.Redirect returns normally and false when it throws.
		/// </summary>
		private bool ReWrite(string Path)
		{
			try
			{
				this.Response.Redirect(Path);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region RSA解密
		private string RSA_Decrypt(string EncryptString, WebBI D, WebBI N)
		{
			int Length = EncryptString.Length;
			int SplitCount;
			int SplitLength;
			// Input is read in 256-character blocks, and a partial tail adds one more block, so
			// 600 characters give three blocks of 256, 256 and 88.
			if (Length % 256 != 0)
			{
				SplitCount = Length / 256 + 1;
			}
			else
			{
				SplitCount = Length / 256;
			}

			string Block = "";
			string Result = "";
			for (int i = 0; i < SplitCount; i++)
			{
				if (Length < 256)
				{
					SplitLength = Length;
				}
				else
				{
					SplitLength = 256;
				}
				Block = EncryptString.Substring(i * 256, SplitLength);
				// Each block is parsed as base 16 and passed through modPow with D and N. The
				// resulting bytes are decoded as UTF-8 and appended in block order.
				WebBI Cipher = new WebBI(Block, 16);
				WebBI Plain = Cipher.modPow(D, N);
				string Text = Encoding.UTF8.GetString(Plain.getBytes());
				Result += Text;
				Length -= SplitLength;
			}
			return Result;
		}

		private string RSA_Exponent
		{
			get
			{
				// Builds a four-character string from fixed ASCII byte values.
				byte[] Exponent = new byte[4];
				Exponent[0] = 65;
				Exponent[1] = 81;
				Exponent[2] = 65;
				Exponent[3] = 66;
				return Encoding.ASCII.GetString(Exponent);
			}
		}
		#endregion
	}
}
