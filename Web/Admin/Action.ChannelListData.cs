/*
 * Builds JSON text by hand for channel pickers. table_list returns the channels whose ids are
 * listed in "val". channel_attribute returns channels selected by the ids with their ancestors, or
 * else by the children of pid, and can filter by a name keyword and page the results. Both methods
 * sort by channel_path, emit rows of value, text and url with the url from GetPageUrl, and send
 * the text through Write.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.SessionState;

namespace Web.Admin
{
	public partial class Action : IHttpHandler,IRequiresSessionState
	{
		/// <summary>
		/// Replies "[]" when val is empty or not all numeric; otherwise it fetches every match as
		/// one page sized to the id count, so "3,7" gives page size 2, page 1.
		/// </summary>
		private void table_list(HttpContext e)
		{
			string val = Common.Request.GetString("val");
			if (val == "")
			{
				Write("[]");
				return;
			}
			string[] arr = Common.Utils.SplitString(val, ",");
			if (!Common.Utils.IsNumberArray(arr))
			{
				Write("[]");
				return;
			}
			DataTable dt = Data.Channel.Channel_Search(arr.Length, arr.Length, 1, "channel_id in (" + val + ")", "channel_path", "*");
			StringBuilder sb = new StringBuilder();
			// mid is copied from the request unchanged.
			sb.Append("{\"mid\":" + Common.Request.GetInt("mid") + ",\"rows\":[");
			int i = 0;

			foreach (DataRow dr in dt.Rows)
			{
				if (i > 0)
				{
					sb.Append(",");
				}
				// Double quotes in names become single quotes so they can't close the JSON string
				// early.
				sb.Append("{\"value\":\"" + dr["channel_id"].ToString() + "\",\"text\":\"" + dr["channel_name"].ToString().Replace("\"", "'") + "\",\"url\":\"" + GetPageUrl(Convert.ToString(dr["channel_dir"]), Convert.ToString(dr["channel_url"]), dr["channel_id"].ToString(), Convert.ToInt32(dr["site_id"]), Common.Utils.StrToBool(dr["channel_turn"], false), dr["channel_path"].ToString()) + "\"}");
				i++;
			}
			sb.Append("]}");

			Write(sb.ToString());
		}

		/// <summary>
		/// With fu true every match comes back at once; otherwise pages of 8 are served using query
		/// value p.
		/// </summary>
		private void channel_attribute(HttpContext e, bool fu)
		{
			string ids = Common.Request.GetString("ids");
			int pid = Common.Request.GetInt("pid");
			string key = Common.Request.GetString("key");
			if (key != null)
			{
				// Doubling single quotes keeps key inside the SQL literals of the like clauses
				// below.
				key = key.Replace("'", "''");
			}
			int p = Common.Request.GetQueryInt("p");
			string[] arr = Common.Utils.SplitString(ids, ",");
			IList<Entity.ChannelInfo> list = new List<Entity.ChannelInfo>();

			if (pid > 0)
			{
				int total = Data.Channel.Channel_Count("channel_parent=" + pid);
				list = Data.Channel.Channel_Search_IList(total, total, 1, "channel_parent=" + pid, "channel_path", "*");
			}

			// Each id is replaced by its ancestor path plus itself, and ids already present are
			// skipped: "7" under path "1,3" becomes "1,3,7".
			if (Common.Utils.IsNumberArray(arr))
			{
				string all = "";
				foreach (string id in arr)
				{
					if (("," + all + ",").IndexOf("," + id + ",") >= 0)
					{
						continue;
					}
					string path = Data.Channel.Parent_Path(Convert.ToInt32(id));
					path = path + (path == "" ? "" : ",") + id;
					all = all + (all == "" ? "" : ",") + path;
				}
				ids = all;
			}
			else
			{
				// With pid 0 the list is empty, so ids ends up "" and only the keyword filters.
				ids = "";
				int num = 0;
				foreach (Entity.ChannelInfo model in list)
				{
					if (num > 0)
					{
						ids = ids + ",";
					}
					ids = ids + model.channel_id;
					num++;
				}
			}

			string where = "";
			if (ids != "")
			{
				where = "channel_id in (" + ids + ")";
				if (key != "")
				{
					where = where + " and channel_name like '%" + key + "%'";
				}
			}
			else if (key != "")
			{
				where = where + "channel_name like '%" + key + "%'";
			}

			int count = Data.Channel.Channel_Count(where);
			DataTable dt;
			StringBuilder sb = new StringBuilder();
			sb.Append("{\"rows\":[");

			if (fu)
			{
				dt = Data.Channel.Channel_Search(count, count, count, where, "channel_path", "*");
			}
			else
			{
				// p below 1, including a missing value, becomes page 1.
				if (p < 1)
				{
					p = 1;
				}
				dt = Data.Channel.Channel_Search(count, 8, p, where, "channel_path", "*");
			}

			int i = 0;
			foreach (DataRow dr in dt.Rows)
			{
				if (i > 0)
				{
					sb.Append(",");
				}
				sb.Append("{\"value\":\"" + dr["channel_id"].ToString() + "\",\"text\":\"" + dr["channel_name"].ToString().Replace("\"", "'") + "\",\"url\":\"" + GetPageUrl(Convert.ToString(dr["channel_dir"]), Convert.ToString(dr["channel_url"]), dr["channel_id"].ToString(), Convert.ToInt32(dr["site_id"]), Common.Utils.StrToBool(dr["channel_turn"], false), dr["channel_path"].ToString()) + "\"}");
				i++;
			}
			// total is the unpaged match count.
			sb.Append("],\"total\":" + count + ",\"page\":" + p + "}");

			Write(sb.ToString());
		}
	}
}
