using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Common;
using Entity;

namespace Web.Admin.Content
{
    /// <summary>
    /// 栏目（channelid）的内容列表：按标题筛选（keyword）、分页、排序、显示/隐藏、上移/下移、删除（act、id），移动走 Action.ashx?action=MoveContent
    /// </summary>
    public partial class ModuleContentList
    {
        /// <summary>
        /// 列表中显示的模型字段
        /// </summary>
        private List<Module_FieldInfo> showfields = new List<Module_FieldInfo>();

        protected void Page_Load(object sender, EventArgs e)
        {
            channelid = CMSRequest.GetQueryInt("channelid");
            channelmodel = Data.Channel.Channel_GetModel(channelid);
            if (channelmodel == null || channelmodel.Language_Id != Get_LanguageId() || channelmodel.IsSinglePage)
            {
                PrintErrorGoBack("请选择内容所在的栏目", false);
            }
            CheckPowerChannel(channelid.ToString());
            contentid = CMSRequest.GetQueryInt("id");
            string act = CMSRequest.GetQueryString("act");
            if (contentid > 0 && act != "")
            {
                DoAction(act);
                Response.Redirect("ModuleContentList.aspx?channelid=" + channelid + "&keyword=" + HttpUtility.UrlEncode(CMSRequest.GetQueryString("keyword")));
            }
            foreach (Module_FieldInfo field in WebSite.WebSiteDictionary.GetModuleFieldsList(channelmodel.Module_ID))
            {
                if (field.IsShow && field.ID < 1000000)
                {
                    showfields.Add(field);
                }
            }
            StringBuilder th = new StringBuilder();
            foreach (Module_FieldInfo field in showfields)
            {
                th.Append("<th>" + HttpUtility.HtmlEncode(field.DesTitle) + "</th>");
            }
            LitTh.Text = th.ToString();
            litModuleId.Text = channelmodel.Module_ID.ToString();
            litActionName.Text = HttpUtility.HtmlEncode(channelmodel.ChannelName);
            litAdd.Text = "<a href=\"ModuleContentAdd.aspx?channelid=" + channelid + "\">添加内容</a>";
            string keyword = CMSRequest.GetQueryString("keyword").Trim();
            litFormIsSearch.Text = "<input type=\"text\" name=\"keyword\" value=\"" + HttpUtility.HtmlAttributeEncode(keyword) + "\" />";
            string where = "where Channel_ID=" + channelid + " and Language_Id=" + Get_LanguageId();
            if (keyword != "")
            {
                where = where + " and Title like '%" + keyword.Replace("'", "''").Replace("[", "[[]") + "%'";
                litReturnContentList.Text = "<a href=\"ModuleContentList.aspx?channelid=" + channelid + "\">全部内容</a>";
            }
            if (Utils.StrIsNullOrEmpty(GetOrderBy) || !Utils.InArray(GetOrderBy.ToLower(), new string[] { "id", "order_id", "title", "hits", "addtime" }))
            {
                GetOrderBy = "Order_ID";
                GetOrderSort = "asc";
            }
            pager.Itemcount = Data.Module_Content.Module_Content_SearchCount(where);
            replist.DataSource = Data.Module_Content.Module_Content_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
            replist.DataBind();
            litPage.Text = pager.AdminPageList;
            StringBuilder js = new StringBuilder("<select name=\"tochannelid\">");
            int count = Data.Channel.Channel_SearchCount("Module_ID=" + channelmodel.Module_ID + " and Language_Id=" + Get_LanguageId());
            foreach (ChannelInfo c in Data.Channel.Channel_Search_IList(count, count, 1, "Module_ID=" + channelmodel.Module_ID + " and Language_Id=" + Get_LanguageId(), "Order_ID", "ASC"))
            {
                if (!c.IsSinglePage)
                {
                    js.Append("<option value=\"" + c.ID + "\">" + HttpUtility.HtmlEncode(c.ChannelName) + "</option>");
                }
            }
            litJs.Text = js.Append("</select>").ToString();
        }

        /// <summary>
        /// 列表中某内容的显示字段值
        /// </summary>
        protected string FieldCells(int id)
        {
            Dictionary<int, string> values = new Dictionary<int, string>();
            foreach (Module_ValueInfo value in Data.Module_Value.Module_Value_Search_IList(1000, 1000, 1, "Content_ID=" + id, "ID", "ASC"))
            {
                values[value.Field_ID] = value.Field_Value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (Module_FieldInfo field in showfields)
            {
                sb.Append("<td>" + HttpUtility.HtmlEncode(values.ContainsKey(field.ID) ? values[field.ID] : "") + "</td>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 显示、隐藏、上移、下移、删除一条内容
        /// </summary>
        private void DoAction(string act)
        {
            Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(contentid);
            if (content == null || content.Channel_ID != channelid)
            {
                return;
            }
            switch (act)
            {
                case "show":
                case "hide":
                    content.IsShow = act == "show";
                    Data.Module_Content.Module_Content_Update(content);
                    break;
                case "up":
                case "down":
                    Data.Module_Content.Module_Content_MoveSort(contentid, act, Get_LanguageId());
                    break;
                case "del":
                    if (channelmodel.PageType == "html")
                    {
                        WebSite.WebAction.DelDetailHtml(contentid, content);
                    }
                    Data.Module_Value.Module_Value_Delete(contentid);
                    Data.Module_Price.Module_Price_Delete(contentid);
                    Data.Module_Content.Module_Content_Delete(contentid);
                    Data.Channel.Channel_DelItemCount(channelid);
                    break;
            }
        }
    }
}
