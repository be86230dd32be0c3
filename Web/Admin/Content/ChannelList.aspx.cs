namespace Web.Admin.Content
{
    #region 命名空间引用

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;

    using Config;

    using Common;

    using Data;

    using Entity;

    using WebSite;

    #endregion

    public class ChannelList : ManageBasePage
    {
        protected Literal litHtml;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("Channel");

            int id = CMSRequest.GetInt("ID");
            int p_id = CMSRequest.GetInt("PID");

            CheckPowerChannel(id.ToString());
            CheckPowerChannel(p_id.ToString());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            string act = CMSRequest.GetString("act");

            if (act == "move" || act == "up" || act == "down")
            {
                CheckPower("Channel");

                int id = CMSRequest.GetInt("ID");
                int p_id = CMSRequest.GetInt("PID");

                ChannelInfo channel = (ChannelInfo)WebSiteDictionary.GetChannelPath(id);
                WebSiteDictionary.GetChannelPath(p_id);

                //移动排序
                if (act == "move")
                {
                    if (id < 1 || p_id < 1)
                    {
                        PrintError("不存在所操作栏目！", true);
                    }

                    if (channel != null && channel.IsSinglePage)
                    {
                        Data.Channel.Channel_MoveSort(id, p_id, Get_LanguageId(), CMSRequest.GetString("Action") == "up");

                        IList<ChannelInfo> ichanel = Data.Channel.Channel_Search_IList(1000, 1000, 1,
                            "[P_ID]=" + channel.P_ID + " and [IsShow]=" + DbHelper.Provider.SqlTrue(), "", "");

                        foreach (ChannelInfo chl in ichanel)
                        {
                            using (DataTable dt = Module_Content.Module_Content_Search(1, 1, 1,
                                "[Channel_ID]=" + chl.ID + " and [IsShow]=" + DbHelper.Provider.SqlTrue() + " and [WebGroup_Id]=" + Get_WebGroupId() +
                                " and [Language_Id]=" + Get_LanguageId(), "", ""))
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    int contentid = Utils.ObjectToInt(dr["ID"]);
                                    Module_Content.Module_Content_UpdateOrder(contentid, chl.Order_ID, Get_LanguageId());
                                }
                            }
                        }
                    }
                    else
                    {
                        Data.Channel.Channel_MoveSort(id, p_id, Get_LanguageId(), CMSRequest.GetString("Action") == "up");
                    }

                    WebSiteDictionary.Reset_Language_ChannelTree(Get_LanguageId());

                    string url = CMSRequest.GetUrlReferrer();
                    PrintOk("排序成功！<a href=\"" + HttpUtility.HtmlAttributeEncode(url ?? "") + "\">返回</a>", url ?? "", false);
                }
                //向上排序
                else if (act == "up")
                {
                    int pg = CMSRequest.GetInt("pg");

                    if (pg < 1)
                    {
                        PrintError("没有结果符合当前参数！", true);
                    }

                    if (channel != null && channel.IsSinglePage)
                    {
                        int channelid = channel.ID;
                        IList<ChannelInfo> ichanel;

                        if (CMSRequest.GetString("dir") == "top")
                        {
                            Data.Channel.Channel_MoveSort(channelid, "top", pg, Get_LanguageId());

                            ichanel = Data.Channel.Channel_Search_IList(pg + 1, pg + 1, 1,
                                "([ID]=" + channelid + " or " +
                                "[P_ID]=" + channelid + ") and [Language_Id]=" + Get_LanguageId(), "Order_ID", "ASC");
                        }
                        else
                        {
                            Data.Channel.Channel_MoveSort(channelid, act, pg, Get_LanguageId());

                            ichanel = Data.Channel.Channel_Search_IList(pg + 1, pg + 1, 1,
                                "([ID]=" + channelid + " or " +
                                "[P_ID]=" + channelid + ") and [Language_Id]=" + Get_LanguageId(), "Order_ID", "ASC");
                        }

                        foreach (ChannelInfo chl in ichanel)
                        {
                            if (chl.IsSinglePage)
                            {
                                using (DataTable dt = Module_Content.Module_Content_Search(1, 1, 1,
                                    "[Channel_ID]=" + chl.ID + " and [IsShow]=" + DbHelper.Provider.SqlTrue() + " and [WebGroup_Id]=" + Get_WebGroupId() +
                                    " and [Language_Id]=" + Get_LanguageId(), "", ""))
                                {
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        int contentid = Utils.ObjectToInt(dr["ID"]);
                                        Module_Content.Module_Content_UpdateOrder(contentid, chl.Order_ID, Get_LanguageId());
                                    }
                                }
                            }
                        }
                    }
                    else if (CMSRequest.GetString("dir") == "top")
                    {
                        Data.Channel.Channel_MoveSort(id, "top", pg, Get_LanguageId());
                    }
                    else
                    {
                        Data.Channel.Channel_MoveSort(id, act, pg, Get_LanguageId());
                    }

                    WebSiteDictionary.Reset_Language_ChannelTree(Get_LanguageId());

                    string url = CMSRequest.GetUrlReferrer();
                    PrintOk("排序成功！<a href=\"" + HttpUtility.HtmlAttributeEncode(url ?? "") + "\">返回</a>", url ?? "", false);
                }
                //向下排序
                else if (act == "down")
                {
                    int pg = CMSRequest.GetInt("pg");

                    if (id < 1 || pg < 1)
                    {
                        PrintError("没有结果符合当前参数！", true);
                    }

                    if (channel != null && channel.IsSinglePage)
                    {
                        int channelid = channel.ID;
                        IList<ChannelInfo> ichanel;

                        if (CMSRequest.GetString("dir") == "bottom")
                        {
                            Data.Channel.Channel_MoveSort(channelid, "bottom", pg, Get_LanguageId());

                            ichanel = Data.Channel.Channel_Search_IList(pg + 1, pg + 1, 1,
                                "([ID]=" + channelid + " or " +
                                "[P_ID]=" + channelid + ") and [Language_Id]=" + Get_LanguageId(), "Order_ID", "ASC");
                        }
                        else
                        {
                            Data.Channel.Channel_MoveSort(channelid, act, pg, Get_LanguageId());

                            ichanel = Data.Channel.Channel_Search_IList(pg + 1, pg + 1, 1,
                                "([ID]=" + channelid + " or " +
                                "[P_ID]=" + channelid + ") and [Language_Id]=" + Get_LanguageId(), "Order_ID", "ASC");
                        }

                        foreach (ChannelInfo chl in ichanel)
                        {
                            if (chl.IsSinglePage)
                            {
                                using (DataTable dt = Module_Content.Module_Content_Search(1, 1, 1,
                                    "[Channel_ID]=" + chl.ID + " and [IsShow]=" + DbHelper.Provider.SqlTrue() + " and [WebGroup_Id]=" + Get_WebGroupId() +
                                    " and [Language_Id]=" + Get_LanguageId(), "", ""))
                                {
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        int contentid = Utils.ObjectToInt(dr["ID"]);
                                        Module_Content.Module_Content_UpdateOrder(contentid, chl.Order_ID, Get_LanguageId());
                                    }
                                }
                            }
                        }
                    }
                    else if (CMSRequest.GetString("dir") == "bottom")
                    {
                        Data.Channel.Channel_MoveSort(id, "bottom", pg, Get_LanguageId());
                    }
                    else
                    {
                        Data.Channel.Channel_MoveSort(id, act, pg, Get_LanguageId());
                    }

                    WebSiteDictionary.Reset_Language_ChannelTree(Get_LanguageId());

                    string url = CMSRequest.GetUrlReferrer();
                    PrintOk("排序成功！<a href=\"" + HttpUtility.HtmlAttributeEncode(url ?? "") + "\">返回</a>", url ?? "", false);
                }
            }

            StringBuilder sb = new StringBuilder();

            sb.Append(BindChannelChild(0, false, 0, ""));

            litHtml.Text = sb.ToString();
        }

        /// <summary>
        /// 绑定递归栏目
        /// </summary>
        protected string BindChannelChild(int p_id, bool islast, int nbsp, string line)
        {
            StringBuilder sb = new StringBuilder();

            int count = Data.Channel.Channel_SearchCount("[P_ID]=" + p_id + " and [WebGroup_Id]=" + Get_WebGroupId() +
                " and [Language_Id]=" + Get_LanguageId());

            if (count <= 0)
            {
                return "";
            }

            IList<ChannelInfo> ichanel = Data.Channel.Channel_Search_IList(count, count, 1, "[P_ID]=" + p_id + " and [WebGroup_Id]=" +
                Get_WebGroupId() + " and [Language_Id]=" + Get_LanguageId(), "Order_ID", "ASC");

            if (ichanel.Count < 1)
            {
                return "";
            }

            string hovertext = "";

            char nbsp2 = (char)12288;

            for (int j = 0; j < nbsp - 1; j++)
            {
                hovertext = hovertext + nbsp2;
            }

            for (int i = 0; i < ichanel.Count; i++)
            {
                string img = "";

                if (i == ichanel.Count - 1)
                {
                    img = "└ ";
                }
                else
                {
                    img = "├ ";
                }

                sb.Append("<tr id=\"tr_" + ichanel[i].ID + "\" pid=\"" + ichanel[i].P_ID + "\" single=\"" +
                    ichanel[i].IsSinglePage.ToString() + "\">");

                sb.Append("<td align=\"center\"><input type=\"checkbox\" name=\"ID\" value=\"" + ichanel[i].ID + "\" /></td>");

                sb.Append("<td align=\"center\">" + ichanel[i].ID + "</td>");

                sb.Append(string.Concat(new string[] { "<td>", line, hovertext, img, ichanel[i].IsSinglePage ? HttpUtility.HtmlEncode(ichanel[i].ChannelName) : "<a href=\"ModuleContentList.aspx?channelid=" + ichanel[i].ID + "\">" + HttpUtility.HtmlEncode(ichanel[i].ChannelName) + "</a>", "</td>" }));

                sb.Append("<td align=\"center\"><input type=\"text\" size=\"3\" name=\"OrderID\" value=\"" + ichanel[i].Order_ID + "\" /></td>");

                sb.Append("<td align=\"center\">" + ichanel[i].Addtime.ToString("yyyy-MM-dd") + "</td>");

                sb.Append("<td align=\"center\">");

                sb.Append(Utils.ReplaceString(line, "<img", "<img src=\"images/line.gif\" />"));

                //向上排序
                if (i == 0)
                {
                    sb.Append("<span style=\"color:#999999;\">上移</span>");
                }
                else
                {
                    sb.Append("<a href=\"javascript:void(0);\" onclick=\"onChangeSort(this,'up');\">上移</a>");
                }

                //向下排序
                if (i == ichanel.Count - 1)
                {
                    sb.Append(" <span style=\"color:#999999;\">下移</span>");
                }
                else
                {
                    sb.Append(" <a href=\"javascript:void(0);\" onclick=\"onChangeSort(this,'down');\">下移</a>");
                }

                sb.Append("</td><td>");

                sb.Append("<a href=\"ChannelAdd.aspx?pid=" + ichanel[i].ID + "\">添加</a> " +
                    "<a href=\"ChannelAdd.aspx?id=" + ichanel[i].ID + "\">编辑</a> " +
                    "<a href=\"ChannelAdd.aspx?id=" + ichanel[i].ID + "#ddlP_id\">移动</a> " +
                    "<a href=\"../Action.ashx?action=DeleteChannel&amp;id=" + ichanel[i].ID + "\">删除</a>");

                sb.Append("</td></tr>");

                //子栏目
                if (ichanel[i].ChildCount > 0)
                {
                    sb.Append(BindChannelChild(ichanel[i].ID, (i == ichanel.Count - 1 ? true : false),
                        islast ? nbsp + 1 : 1, line + hovertext + (i == ichanel.Count - 1 ? nbsp2.ToString() : "│")));
                }
            }

            return sb.ToString();
        }
    }
}
