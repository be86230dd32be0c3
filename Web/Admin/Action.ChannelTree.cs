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
			if (!HasRight(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283688)))
				WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283714));

			int sourceId = GetQueryInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283774), 0);
			int targetId = GetQueryInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283782), 0);
			int position = GetQueryInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283792), 0);

			if (sourceId <= 0)
				WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283812));

			Entity.ChannelInfo source = LoadChannel(sourceId);
			if (source == null)
				WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283848));

			Entity.ChannelInfo target = LoadChannel(targetId);
			if (target == null)
				WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283884));

			if (source.P_ID != target.ID)
				WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283920));

			DoMoveChannel(source, target, position);
			ClearChannelCache();

			WriteEnd(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(284030) + targetId + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(284076));
		}

		void LoadChannelTree(System.Web.HttpContext context)
		{
			int parentId = GetQueryInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(282896));

			string where = string.Concat(new object[] { dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(282908), GetCurrentSiteId(), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(282952), GetCurrentLangId() });
			if (parentId > 0)
				where = where + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(282990) + parentId;

			string idlist = GetQueryString(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283024));
			string url = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283040) + UrlEncode(ConvertToString(GetCurrentLangId())) + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283058);

			if (idlist != "")
			{
				int selectedId = GetFormInt(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283064));
				string[] ids = SplitString(idlist, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283078));

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283084) + selectedId + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283104));

				bool appended = false;
				foreach (string id in ids)
				{
					Entity.ChannelInfo channel = GetChannel(StrToInt(id));
					if (channel == null)
						continue;

					if (appended)
						sb.Append(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283122));

					sb.Append(string.Concat(new object[] { dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283128), channel.ID, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283140), channel.ChannelName.Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283160), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283166)), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283174), url, string.IsNullOrEmpty(channel.DirName) ? "" : channel.DirName + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283192), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283198) }));
					appended = true;
				}

				sb.Append(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283226));
				WriteEnd(sb.ToString());
			}
			else
			{
				int count = GetChannelCount(where);
				IList<Entity.ChannelInfo> list = Data.Channel.Channel_Search_IList(count, count, 1, where, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283236), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283256));

				idlist = "";
				foreach (Entity.ChannelInfo channel in list)
				{
					if (idlist != "")
						idlist += dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283266);
					idlist += channel.NodePath;
				}

				WriteEnd(BindListBoxChannel(idlist, 0, false, 0, "", url));
			}
		}

		//Bind List Box item
		protected string BindListBoxChannel(string idlist, int p_id, bool islast, int nbsp, string line, string url)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int count = GetChannelCount(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283272) + p_id);
			if (count <= 0)
				return "";

			IList<Entity.ChannelInfo> list = Data.Channel.Channel_Search_IList(count, count, 1, string.Concat(new object[] { dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283298), p_id, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283324), GetCurrentSiteId(), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283362), GetCurrentLangId() }), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283400), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283420));
			if (list.Count <= 0)
				return "";

			string space = "";
			char blank = '\u00A0';
			for (int j = 0; j < nbsp - 1; j++)
				space += blank;

			for (int i = 0; i < list.Count; i++)
			{
				if ((dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283430) + idlist + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283436)).IndexOf(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283442) + list[i].ID + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283448)) < 0)
					continue;

				string branch;
				if (i == list.Count - 1)
					branch = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283454);
				else
					branch = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283460);

				sb.Append(string.Concat(new object[] { dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283466), list[i].ID.ToString(), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283500), list[i].ChannelName.Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283534), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283540)), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283548), url, string.IsNullOrEmpty(list[i].DirName) ? "" : list[i].DirName + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283566), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283572), list[i].NodePath.Split(',').Length - 1, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283612), list[i].IsShow.ToString().ToLower(), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283650), line, space, branch, list[i].ChannelName, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283660) }));

				if (list[i].ChildCount > 0)
					sb.Append(BindListBoxChannel(idlist, list[i].ID, i == list.Count - 1, islast ? nbsp + 1 : 1, line + space + (i == list.Count - 1 ? blank.ToString() : dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(283682)), url));
			}

			return sb.ToString();
		}
	}
}
