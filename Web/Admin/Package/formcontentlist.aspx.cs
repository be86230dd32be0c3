/*
 * Lists the submitted entries of one custom form in the admin area, optionally narrowed to the
 * entries tied to one content item. Page_Load decides the columns, fills fieldlist with lowercase
 * field keys and header titles, and marks file and image fields in filesfield. It then writes the
 * col and header markup, counts and fetches one page of entries, and binds them to replist.
 * replist_ItemDataBound runs once per bound row and reads the fieldlist, filesfield, model, style
 * and pageorderstr values that Page_Load set. These members are filled only on the first,
 * non-postback request.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using Common;
using Entity;
using System.Text;

namespace Web.Admin.Package
{
    public class FormContentList : ManageBasePage
    {
        protected int id = CMSRequest.GetInt("id");//主键
        protected int contentid = CMSRequest.GetInt("contentid");//内容id
        /// <summary>
        /// Column key (lowercased field name) to header title; both the header loop and each row's
        /// cell loop walk this same dictionary, so cells line up with headers.
        /// </summary>
        protected Dictionary<string, string> fieldlist = new Dictionary<string, string>();//模板字段
        /// <summary>
        /// Lowercased field key to its type ("file", "image" or "multifile"); a key found here is
        /// rendered as a link instead of plain text.
        /// </summary>
        protected Dictionary<string, string> filesfield = new Dictionary<string, string>();//模板文件字段 
        /// <summary>
        /// Query-string tail carrying the content-list return state; stays null when no contentid
        /// is given, so it adds nothing to the edit links.
        /// </summary>
        protected string pageorderstr;//页面排序字段
        private FormInfo model = null;
        /// <summary>
        /// IP location lookup, created only when an "iparea" column is shown; otherwise it stays
        /// null.
        /// </summary>
        IPScanner style;
        protected Literal LitFormName;
        protected Literal litAdd;
        protected Literal litReturnContentList;
        protected Literal litReturnFormList;
        protected Literal LitCol;
        protected Literal LitTh;
        protected Literal litPage;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Checks the general view right before Page_Load runs its form-specific check.
            CheckPower(DTEnums.ActionEnum.View.ToString()); //检查权限
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // GetInt parses the "id" query value; values below 1 are rejected before any database
            // call.
            if (id < 1)
            {
                PrintError("[ID CallError]", Request.UrlReferrer.ToString(), true);
            }
            CheckPowerFormContent(id.ToString());//检查权限
            if (!Page.IsPostBack)
            {
                model = Data.FormDiy.Form_GetModel(id);
                if (model == null)
                {
                    PrintError("[Form CallError]", Request.UrlReferrer.ToString(), true);
                }
                StringBuilder sb = new StringBuilder();
                // ShowField is a comma-separated list of field names picked for the list, e.g.
                // "name,phone,ip".
                string[] showfield = Utils.SplitString(model.ShowField, ",");
                // With no configured columns, asks for one field row of this form, ordered by
                // Order_ID descending, and shows only that field.
                if (showfield.Length < 1)
                {
                    DataTable table = Data.Form_Field.Form_Field_Search(1, 1, 1, "Form_Id=" + id, "Order_ID", "desc");
                    if (table.Rows.Count > 0)
                    {
                        showfield = Utils.SplitString(table.Rows[0]["FieldName"].ToString(), ",");
                        fieldlist.Add(table.Rows[0]["FieldName"].ToString().ToLower(), table.Rows[0]["DesTitle"].ToString());
                        if (table.Rows[0]["FieldType"].ToString() == "file" || table.Rows[0]["FieldType"].ToString() == "image" || table.Rows[0]["FieldType"].ToString() == "multifile")
                        {
                            filesfield[table.Rows[0]["FieldName"].ToString().ToLower()] = table.Rows[0]["FieldType"].ToString();
                        }
                    }
                }
                // Adds one plain col per shown field; the ContainsKey check stops Add from
                // throwing when a key is already present, such as the fallback field added above
                // or a name repeated in ShowField.
                for (int i = 0; i < showfield.Length; i++)
                {
                    string fieldname = showfield[i];
                    sb.Append("<col />");
                    if (!fieldlist.ContainsKey(fieldname.ToLower()))
                    {
                        fieldlist.Add(fieldname.ToLower(), "");
                    }
                }
                // Extra fixed-width columns for the audit and reply status cells that each row
                // appends after the field cells.
                if (model.NeedAudit)
                {
                    sb.Append("<col width=\"60\" />");
                }
                if (model.NeedReply)
                {
                    sb.Append("<col width=\"60\" />");
                }
                if (showfield.Length > 0)
                {
                    // The field count is passed both as the total and as the page size, so one
                    // call returns every field of the form.
                    int FieldCount = Data.Form_Field.Form_Field_SearchCount("Form_Id=" + id);
                    DataTable fieldtable = Data.Form_Field.Form_Field_Search(FieldCount, FieldCount, 1, "Form_Id=" + id, "Order_ID", "desc");
                    foreach (DataRow row in fieldtable.Rows)
                    {
                        // Form fields that are not shown are skipped; shown fields get their title
                        // and, for file kinds, an entry in filesfield.
                        if (!fieldlist.ContainsKey(row["FieldName"].ToString().ToLower()))
                        {
                            continue;
                        }
                        fieldlist[row["FieldName"].ToString().ToLower()] = row["DesTitle"].ToString();
                        if (row["FieldType"].ToString() == "file" || row["FieldType"].ToString() == "image" || row["FieldType"].ToString() == "multifile")
                        {
                            filesfield[row["FieldName"].ToString().ToLower()] = row["FieldType"].ToString();
                        }
                    }
                }
                // Built-in entry properties get fixed titles, but only when ShowField names them;
                // e.g. ShowField "name,ip" gives {name: its DesTitle, ip: "IP"}.
                string[,] str = { { "isaudit", "审核" }, { "reply", "回复" }, { "replytime", "回复时间" }, { "username", "昵称" }, { "user_id", "用户ID" }, { "ip", "IP" }, { "iparea", "IP定位" } };
                for (int i = 0; i < str.GetLength(0); i++)
                {
                    if (fieldlist.ContainsKey(str[i, 0]))
                    {
                        fieldlist[str[i, 0]] = str[i, 1];
                    }
                }
                if (fieldlist.ContainsKey("iparea"))
                {
                    style = new IPScanner(Utils.GetMapPath("~/FormDate/qqwry.dat"));
                }
                LitCol.Text = sb.ToString();
                // Clears the builder so the same one can be reused for the header row.
                sb.Length = 0;
                foreach (KeyValuePair<string, string> field in fieldlist)
                {
                    sb.Append("<th noWrap>" + field.Value + "</th>");
                }
                if (model.NeedAudit)
                {
                    sb.Append("<th noWrap>审核</th>");
                }
                if (model.NeedReply)
                {
                    sb.Append("<th noWrap>回复</th>");
                }
                LitTh.Text = sb.ToString();

                // Without a requested sort, the list is ordered by ID descending, newest first.
                if (Utils.StrIsNullOrEmpty(GetOrderBy))
                {
                    GetOrderBy = "ID";
                    GetOrderSort = "DESC";
                }
                // id and contentid come from GetInt, so only integers go into this filter text.
                string where = "WebGroup_Id=" + Get_WebGroupId() + " and Language_Id=" + Get_LanguageId() + " and Form_Id=" + id;
                if (contentid > 0)
                {
                    Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(contentid);
                    if (content == null)
                    {
                        PrintError("[ContentID CallError]", Request.UrlReferrer.ToString(), true);
                    }
                    // Keeps the content list's page, id and sort so the edit links on each row and
                    // the content-management link can lead back; string parts pass through
                    // UrlPart.
                    pageorderstr = "&contentid=" + contentid + "&returnpage=" + CMSRequest.GetInt("returnpage") + "&returnid=" + CMSRequest.GetInt("returnid") + "&returnorderby=" + UrlPart(CMSRequest.GetString("returnorderby")) + "&returnordersort=" + UrlPart(CMSRequest.GetString("returnordersort"));
                    where = where + " and Content_Id=" + contentid;
                    // The content title is shortened to 20 by GetSubString for display, and the
                    // full title goes in the span's title attribute.
                    LitFormName.Text = "<span title=\"" + content.Title + "\">" + Utils.GetSubString(content.Title, 20, "") + "</span> 和\"" + model.Form_name + "\"相关内容";
                    litReturnContentList.Text = "<input type='button' value='返回' onclick=\"location='module_contentlist.aspx?page=" + CMSRequest.GetInt("returnpage") + "&id=" + CMSRequest.GetInt("returnid") + "&orderby=" + UrlPart(CMSRequest.GetString("returnorderby")) + "&ordersort=" + UrlPart(CMSRequest.GetString("returnordersort")) + "'\" class=\"asBtn\" />";
                    litAdd.Text = "<div class=\"LocationAdd\" onclick=\"self.location.href='?type=content&id=" + id + pageorderstr + "'\"><img class=\"op_bigico_img\" src=\"images/icon_content.gif\" border=\"0\" align=\"absmiddle\" />内容管理</div>";//内容管理
                }
                else
                {
                    LitFormName.Text = "\"" + model.Form_name + "\"";
                    litAdd.Text = "<div class=\"LocationAdd\" onclick=\"self.location.href='FormContentAdd.aspx?formid=" + id + "'\"><img class=\"op_bigico_img\" src=\"images/icon_add.gif\" border=\"0\" align=\"absmiddle\" />发布新内容</div>";
                }
                litReturnFormList.Text = "<input type='button' value='返回' onclick=\"location='FormList.aspx'\" class=\"asBtn\" />";

                // The total is set on the pager first, because the page query and the pager links
                // use it.
                pager.Itemcount = Data.Form_Content.Form_Content_SearchCount(where);
                IList<Form_ContentInfo> list = Data.Form_Content.Form_Content_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, where, GetOrderBy, GetOrderSort);
                //绑定列表
                this.replist.DataSource = list;
                this.replist.DataBind();
                litPage.Text = pager.AdminPageList;
            }
        }

        /// <summary>
        /// Encodes a value for a URL placed inside a single-quoted JavaScript string;
        /// HttpUtility.UrlEncode leaves apostrophes as they are, so they are replaced with %27, and
        /// null becomes an empty string.
        /// </summary>
        private static string UrlPart(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s ?? "").Replace("'", "%27");
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Label label = null;
            // Header, footer and separator items have no data item, so only item and alternating
            // rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)//绑定列表
            {
                Form_ContentInfo info = (Form_ContentInfo)e.Item.DataItem;
                Literal literal = (Literal)e.Item.FindControl("LitContent");
                // Holds this entry's display value for each lowercase key; built-in properties are
                // added first, then stored form values.
                Dictionary<string, string> form = new Dictionary<string, string>();
                StringBuilder sb = new StringBuilder();
                if (fieldlist.ContainsKey("isaudit"))
                {
                    form.Add("isaudit", info.IsAudit ? "已审核" : "未审核");
                }
                if (fieldlist.ContainsKey("reply"))
                {
                    form.Add("reply", info.Reply);
                }
                if (fieldlist.ContainsKey("replytime"))
                {
                    // The fixed time 2010-10-10 10:10:10 marks an entry without a reply time and
                    // shows as blank; any other time shows like "2024-03-05 14:30".
                    form.Add("replytime", (info.ReplyTime == Utils.StrToDateTime("2010-10-10 10:10:10") ? "" : info.ReplyTime.ToString("yyyy-MM-dd HH:mm")));
                }
                if (fieldlist.ContainsKey("username"))
                {
                    form.Add("username", info.UserName);
                }
                if (fieldlist.ContainsKey("user_id"))
                {
                    form.Add("user_id", info.User_Id.ToString());
                }
                if (fieldlist.ContainsKey("ip"))
                {
                    form.Add("ip", info.Ip);
                }
                if (fieldlist.ContainsKey("iparea"))
                {
                    // When the lookup throws, the raw IP is shown in place of the location.
                    try
                    {
                        IPLocation ipLocation = style.Query(info.Ip);
                        form.Add("iparea", ipLocation.Country + ipLocation.Local);
                    }
                    catch
                    {
                        form.Add("iparea", info.Ip);
                    }
                }

                // Loads up to 1000 stored values for this entry, ordered by Field_ID, with one
                // query per bound row.
                info.Valuelist = Data.Form_Value.Form_ValueFieldName_Search_Reader(1000, 1000, 1, "Content_ID=" + info.ID, "Field_ID", "asc");
                foreach (Form_ValueFieldNameInfo content in info.Valuelist)
                {
                    // A key already present keeps its first value, so a built-in property wins
                    // over a stored field with the same name.
                    if (form.ContainsKey(content.FieldName.ToLower()))
                    {
                        continue;
                    }
                    form.Add(content.FieldName.ToLower(), content.FieldValue);
                }

                // Writes one cell per column in header order: "-" when the entry has no value,
                // HTML-encoded text for ordinary fields, a 40-pixel linked thumbnail for images,
                // and a download link labelled with the file extension for the other file kinds.
                foreach (KeyValuePair<string, string> field in fieldlist)
                {
                    if (!form.ContainsKey(field.Key))
                    {
                        sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\"> - </td>");
                    }
                    else if (!filesfield.ContainsKey(field.Key))
                    {
                        sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\">" + System.Web.HttpUtility.HtmlEncode(form[field.Key]) + "</td>");
                    }
                    else if (filesfield[field.Key] == "image")
                    {
                        sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\"><a href=\"" + System.Web.HttpUtility.HtmlEncode(form[field.Key]) + "\" target=\"_blank\"><img src=\"" + System.Web.HttpUtility.HtmlEncode(form[field.Key]) + "\" height=\"40\" border=\"0\" /></a></td>");
                    }
                    else
                    {
                        sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\"><a href=\"" + System.Web.HttpUtility.HtmlEncode(form[field.Key]) + "\" target=\"_blank\">下载[" + System.Web.HttpUtility.HtmlEncode(Utils.GetFileExtName(form[field.Key])) + "]</a></td>");
                    }
                }
                // Status cells that fill the extra columns added in Page_Load; both link to the
                // entry's edit page.
                if (model.NeedAudit)
                {
                    sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\"><a href=\"FormContentAdd.aspx?id=" + info.ID + "\">" + (info.IsAudit ? "<span style=\"color:green\">已审核</span>" : "<span style=\"color:red\">未审核</span>") + "</a></td>");
                }
                if (model.NeedReply)
                {
                    // A reply counts as present only if StrIsNullOrEmptyNoSpace says it is not
                    // empty.
                    sb.Append("<td align=\"center\" nowrap=\"nowrap\" bgcolor=\"#FFFFFF\"><a href=\"FormContentAdd.aspx?id=" + info.ID + "\">" + (!Utils.StrIsNullOrEmptyNoSpace(info.Reply) ? "<span style=\"color:green\">已回复</span>" : "<span style=\"color:red\">未回复</span>") + "</a></td>");
                }
                literal.Text = sb.ToString();

                label = (Label)e.Item.FindControl("lblEdit");
                label.Text = "[";
                // The edit link carries the current page, the sort and pageorderstr, so the edit
                // page can send the user back to the same view.
                label.Text = label.Text + "<a href=\"FormContentAdd.aspx?id=" + info.ID + "&page=" + pageno + "&formid=" + info.Form_Id + "&orderby=" + GetOrderBy + "&ordersort=" + GetOrderSort + pageorderstr;
                label.Text = label.Text + "\">修改</a>]";

                label = (Label)e.Item.FindControl("lblDelete");
                label.Text = "[";
                // Deletion goes through the shared Action.ashx handler, and the onclick confirm
                // stops navigation when the user cancels.
                label.Text = label.Text + "<a href=\"../Action.ashx?action=FormContent_Delete&id=" + info.ID + "\"";
                label.Text = label.Text + " onclick=\"return confirm('确定要删除该内容吗？');\">删除</a>]";
            }
        }
    }
}
