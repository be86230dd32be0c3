/*
 * Adds two things to the content list page: a helper that builds each row's extension dropdown
 * from the cached channel lookup, and the repeater handler for up and down commands. For a row
 * tied to a channel, the handler reorders the channel itself. It then queries channels on one side
 * of it in the current sort and passes each found channel's OrderIndex to that channel's contents.
 * For other rows it reorders the content record directly. Both paths invert the direction when the
 * list is not in descending order, then rebuild the list and print it.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using System.Collections.Generic;

namespace Web.Admin.Content
{
    /// <summary>
    ///功能描述：内容数据列表页
    /// </summary>
    public partial class ModuleContentList : ManageBasePage
    {
        /// <summary>
        /// 获取站点栏目
        /// </summary>
        /// <param name="channelid">栏目编码</param>
        /// <param name="content_id">内容编码</param>
        /// <returns></returns>
        protected string GetChannelName(string channelid, int content_id)
        {
            // The channellist lookup is keyed by the channel id string; an id not in it yields the
            // placeholder text instead of markup.
            if (channellist.ContainsKey(channelid))
            {
                // Only a positive content_id produces the dropdown, so a known channel with
                // content_id 0 or less returns an empty string and the cell stays blank.
                string extstr = "";
                //扩展地址显示
                if (content_id > 0)
                {
                    // The link carries both ids as query values and the label shows the channel
                    // name; channel 5 and content 12 give
                    // ModuleContentContent.aspx?cid=5&content_id=12.
                    extstr = "<a>扩展<span class=\"fa fa-angle-down\"></span></a><ul id=\"module_ext\" role=\"menu\" class=\"dropdown-menu\">" + " <li><a href=\"ModuleContentContent.aspx?cid=" + channellist[channelid].ChannelId + "&content_id=" + content_id + "\">地址<span class=\"label label-info\">" + channellist[channelid].ChannelName + "</span></a></li>" + "</ul>";
                }
                return extstr;
            }
            return "-未知-";
        }
        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Other command names fall through with no change, no rebuild and no message.
            if (e.CommandName == "up" || e.CommandName == "down")
            {
                // The command argument is read as the row's content id and used to load the
                // record.
                int Int_Id = e.CommandArgument.ToInt();
                Entity.Module_ContentInfo info = BLLContent.Module_Content_GetModel(Int_Id);

                // A missing record skips the move but still reaches the rebuild and completion
                // message below.
                if (info != null)
                {
                    if (info.IsChannelContent)
                    {
                        // An empty sort setting is treated as descending order index, so the
                        // comparisons below take the descending branches.
                        if (GetOrderSort == "")
                            GetOrderSort = "[orderindex] DESC";

                        Entity.ChannelInfo chanInfo = Entity.ChannelInfo.Get_ChannelInfo(info.ChannelId_ma);

                        if (chanInfo != null)
                        {
                            // Channel_Sort receives the command unchanged only under descending
                            // order; any other sort inverts it, so "up" on screen is sent as
                            // "down".
                            if (GetOrderSort == "[orderindex] DESC")
                            {
                                Data.Channel.Channel_Sort(chanInfo.ChannelId, e.CommandName.ToLower(), SiteId());
                            }
                            else if (e.CommandName.ToLower() == "up")
                            {
                                Data.Channel.Channel_Sort(chanInfo.ChannelId, "down", SiteId());
                            }
                            else
                            {
                                Data.Channel.Channel_Sort(chanInfo.ChannelId, "up", SiteId());
                            }

                            IList<ChannelInfo> lstChannelInfo = new List<ChannelInfo>();
                            // Up under descending order, or down under ascending order, selects
                            // channels with a larger orderindex than the moved one; every other
                            // combination selects smaller ones. Each query is limited to the same
                            // module, the same site and the same fitlerain value as the moved
                            // channel.
                            if (e.CommandName.ToLower() == "up")
                            {
                                if (GetOrderSort == "[orderindex] DESC")
                                {
                                    lstChannelInfo = Data.Channel.Channel_Search_IList(2, 2, 1, " AND [bid]=" + ModuleID() + " AND [orderindex]>(SELECT [orderindex] FROM [Channel] WHERE [cid]=" + chanInfo.ChannelId + ") AND [fitlerain]=(SELECT [fitlerain] FROM [Channel] WHERE [bid]=" + ModuleID() + " AND [cid]=" + chanInfo.ChannelId + ") AND [siteid]=" + SiteId(), "[cid],[ChannelName],[LinkUrl],[PageType],[bid]", "*");
                                }
                                else
                                {
                                    lstChannelInfo = Data.Channel.Channel_Search_IList(2, 2, 1, " AND [bid]=" + ModuleID() + " AND [orderindex]<(SELECT [orderindex] FROM [Channel] WHERE [cid]=" + chanInfo.ChannelId + ") AND [fitlerain]=(SELECT [fitlerain] FROM [Channel] WHERE [bid]=" + ModuleID() + " AND [cid]=" + chanInfo.ChannelId + ") AND [siteid]=" + SiteId(), "[cid],[ChannelName],[LinkUrl],[PageType],[bid]", "*");
                                }
                            }
                            else
                            {
                                if (GetOrderSort == "[orderindex] ASC")
                                {
                                    lstChannelInfo = Data.Channel.Channel_Search_IList(2, 2, 1, " AND [bid]=" + ModuleID() + " AND [orderindex]>(SELECT [orderindex] FROM [Channel] WHERE [cid]=" + chanInfo.ChannelId + ") AND [fitlerain]=(SELECT [fitlerain] FROM [Channel] WHERE [bid]=" + ModuleID() + " AND [cid]=" + chanInfo.ChannelId + ") AND [siteid]=" + SiteId(), "[cid],[ChannelName],[LinkUrl],[PageType],[bid]", "*");
                                }
                                else
                                {
                                    lstChannelInfo = Data.Channel.Channel_Search_IList(2, 2, 1, " AND [bid]=" + ModuleID() + " AND [orderindex]<(SELECT [orderindex] FROM [Channel] WHERE [cid]=" + chanInfo.ChannelId + ") AND [fitlerain]=(SELECT [fitlerain] FROM [Channel] WHERE [bid]=" + ModuleID() + " AND [cid]=" + chanInfo.ChannelId + ") AND [siteid]=" + SiteId(), "[cid],[ChannelName],[LinkUrl],[PageType],[bid]", "*");
                                }
                            }

                            foreach (Entity.ChannelInfo channelInfo in lstChannelInfo)
                            {
                                // For each row returned, covering this channel, the current
                                // language, the site and an update_time no later than now, the
                                // content is given the found channel's OrderIndex; the using block
                                // disposes the table.
                                using (DataTable dtContents = Data.Module_Content.Contents_GetList(1, 1, 1, " AND [ChannelId_ma]=" + channelInfo.ChannelId + " AND [update_time]<='" + DateTime.Now.ToString() + "' AND [languageid]=" + LanguageID() + " AND [siteid]=" + SiteId(), "[content_id]", "*"))
                                {
                                    foreach (DataRow row in dtContents.Rows)
                                    {
                                        Data.Module_Content.Update_OrderIndex(row["content_id"].ToInt(), channelInfo.OrderIndex, SiteId());
                                    }
                                }
                            }
                        }
                    }
                    else if (GetOrderSort == "[orderindex] ASC")
                    {
                        // Under ascending order, non-channel rows invert the direction in the same
                        // way as the channel branch.
                        if (e.CommandName.ToLower() == "up")
                        {
                            Data.Module_Content.Content_Sort(Int_Id, "down", SiteId());
                        }
                        else
                        {
                            Data.Module_Content.Content_Sort(Int_Id, "up", SiteId());
                        }
                    }
                    else
                    {
                        // Descending or any other sort setting passes the command name straight
                        // through.
                        Data.Module_Content.Content_Sort(Int_Id, e.CommandName.ToLower(), SiteId());
                    }
                }

                // The list is rebuilt after every up or down command and its output is shown in
                // the message; a null output becomes an empty string for the second argument.
                string out_str = GetListOutput();
                PrintOk("操作完成（" + out_str + "）", out_str ?? "", false);
            }
        }
    }
}
