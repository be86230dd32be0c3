/*
 * Handles two admin requests: moving a channel, and building channel-tree markup for a list box.
 * MoveChannel checks a right, reads source, target and position from the query, and loads both
 * channels. It requires the source's parent id to equal the target id, then moves the channel and
 * clears the channel cache. LoadChannelTree either renders the channels named in a supplied id
 * list, or joins the NodePath of every matching channel. It then passes that joined string to
 * BindListBoxChannel, which recurses down from parent id 0.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;

namespace Web.Admin
{
	public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
		void MoveChannel(System.Web.HttpContext context)
		{
			if (!HasRight(Resources.AdminStrings.Get(283688)))
				WriteEnd(Resources.AdminStrings.Get(283714));

			int sourceId = GetQueryInt(Resources.AdminStrings.Get(283774), 0);
			int targetId = GetQueryInt(Resources.AdminStrings.Get(283782), 0);
			int position = GetQueryInt(Resources.AdminStrings.Get(283792), 0);

			if (sourceId <= 0)
				WriteEnd(Resources.AdminStrings.Get(283812));

			Entity.ChannelInfo source = LoadChannel(sourceId);
			if (source == null)
				WriteEnd(Resources.AdminStrings.Get(283848));

			Entity.ChannelInfo target = LoadChannel(targetId);
			if (target == null)
				WriteEnd(Resources.AdminStrings.Get(283884));

			// The source's P_ID must equal the target's ID, so only a channel already under the
			// target gets past this check.
			if (source.P_ID != target.ID)
				WriteEnd(Resources.AdminStrings.Get(283920));

			DoMoveChannel(source, target, position);
			// The cache is cleared only after DoMoveChannel has returned.
			ClearChannelCache();

			WriteEnd(Resources.AdminStrings.Get(284030) + targetId + Resources.AdminStrings.Get(284076));
		}

		void LoadChannelTree(System.Web.HttpContext context)
		{
			int parentId = GetQueryInt(Resources.AdminStrings.Get(282896));

			// The filter always carries the current site and language ids. A parent clause is
			// added only when parentId is positive, so 0 leaves every channel of that site and
			// language.
			string where = string.Concat(new object[] { Resources.AdminStrings.Get(282908), GetCurrentSiteId(), Resources.AdminStrings.Get(282952), GetCurrentLangId() });
			if (parentId > 0)
				where = where + Resources.AdminStrings.Get(282990) + parentId;

			string idlist = GetQueryString(Resources.AdminStrings.Get(283024));
			string url = Resources.AdminStrings.Get(283040) + UrlEncode(ConvertToString(GetCurrentLangId())) + Resources.AdminStrings.Get(283058);

			// When idlist is non-empty, each id is rendered directly. Ids that resolve to no
			// channel are skipped, and the appended flag puts a separator only between entries
			// that were actually written.
			if (idlist != "")
			{
				int selectedId = GetFormInt(Resources.AdminStrings.Get(283064));
				string[] ids = SplitString(idlist, Resources.AdminStrings.Get(283078));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(Resources.AdminStrings.Get(283084) + selectedId + Resources.AdminStrings.Get(283104));

				bool appended = false;
				foreach (string id in ids)
				{
					Entity.ChannelInfo channel = GetChannel(StrToInt(id));
					if (channel == null)
						continue;

					if (appended)
						sb.Append(Resources.AdminStrings.Get(283122));

					sb.Append(string.Concat(new object[] { Resources.AdminStrings.Get(283128), channel.ID, Resources.AdminStrings.Get(283140), channel.ChannelName.Replace(Resources.AdminStrings.Get(283160), Resources.AdminStrings.Get(283166)), Resources.AdminStrings.Get(283174), url, string.IsNullOrEmpty(channel.DirName) ? "" : channel.DirName + Resources.AdminStrings.Get(283192), Resources.AdminStrings.Get(283198) }));
					appended = true;
				}

				sb.Append(Resources.AdminStrings.Get(283226));
				WriteEnd(sb.ToString());
			}
			else
			{
				int count = GetChannelCount(where);
				IList<Entity.ChannelInfo> list = Data.Channel.Channel_Search_IList(count, count, 1, where, Resources.AdminStrings.Get(283236), Resources.AdminStrings.Get(283256));

				idlist = "";
				foreach (Entity.ChannelInfo channel in list)
				{
					if (idlist != "")
						idlist += Resources.AdminStrings.Get(283266);
					// The paths are joined so the recursion can test each channel id against one
					// combined string.
					idlist += channel.NodePath;
				}

				// Recursion starts at the root parent id 0, with no indent and an empty line
				// prefix.
				WriteEnd(BindListBoxChannel(idlist, 0, false, 0, "", url));
			}
		}

		//Bind List Box item
		protected string BindListBoxChannel(string idlist, int p_id, bool islast, int nbsp, string line, string url)
		{
			// Emits one entry per child of p_id that appears in idlist, recursing into children.
			// nbsp and line carry the indentation down the levels.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int count = GetChannelCount(Resources.AdminStrings.Get(283272) + p_id);
			if (count <= 0)
				return "";

			IList<Entity.ChannelInfo> list = Data.Channel.Channel_Search_IList(count, count, 1, string.Concat(new object[] { Resources.AdminStrings.Get(283298), p_id, Resources.AdminStrings.Get(283324), GetCurrentSiteId(), Resources.AdminStrings.Get(283362), GetCurrentLangId() }), Resources.AdminStrings.Get(283400), Resources.AdminStrings.Get(283420));
			if (list.Count <= 0)
				return "";

			string space = "";
			char blank = '\u00A0';
			// Builds nbsp-1 non-breaking spaces, so nbsp 3 gives two and nbsp 0 or 1 gives none.
			for (int j = 0; j < nbsp - 1; j++)
				space += blank;

			for (int i = 0; i < list.Count; i++)
			{
				// Both the list and the id are wrapped in delimiter strings before IndexOf. The
				// channel is skipped when its wrapped id is absent.
				if ((Resources.AdminStrings.Get(283430) + idlist + Resources.AdminStrings.Get(283436)).IndexOf(Resources.AdminStrings.Get(283442) + list[i].ID + Resources.AdminStrings.Get(283448)) < 0)
					continue;

				string branch;
				if (i == list.Count - 1)
					branch = Resources.AdminStrings.Get(283454);
				else
					branch = Resources.AdminStrings.Get(283460);

				// Depth is the comma count of NodePath, so "1,5,9" gives 2.
				sb.Append(string.Concat(new object[] { Resources.AdminStrings.Get(283466), list[i].ID.ToString(), Resources.AdminStrings.Get(283500), list[i].ChannelName.Replace(Resources.AdminStrings.Get(283534), Resources.AdminStrings.Get(283540)), Resources.AdminStrings.Get(283548), url, string.IsNullOrEmpty(list[i].DirName) ? "" : list[i].DirName + Resources.AdminStrings.Get(283566), Resources.AdminStrings.Get(283572), list[i].NodePath.Split(',').Length - 1, Resources.AdminStrings.Get(283612), list[i].IsShow.ToString().ToLower(), Resources.AdminStrings.Get(283650), line, space, branch, list[i].ChannelName, Resources.AdminStrings.Get(283660) }));

				// The indent grows by one only below a last item and otherwise resets to 1. The
				// prefix adds a blank under last items and another marker otherwise.
				if (list[i].ChildCount > 0)
					sb.Append(BindListBoxChannel(idlist, list[i].ID, i == list.Count - 1, islast ? nbsp + 1 : 1, line + space + (i == list.Count - 1 ? blank.ToString() : Resources.AdminStrings.Get(283682)), url));
			}

			return sb.ToString();
		}
	}
}
