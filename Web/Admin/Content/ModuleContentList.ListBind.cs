/*
 * Code-behind for the admin content list page. It loads the content list filtered to the channels
 * the current administrator may see. Query-string modes can replace the page with a different
 * response: a CKEditor channel link list, or dropdown options for a channel directory check. The
 * page also supports batch copy and batch re-sorting through a hidden comma-separated input.
 * Per-row labels are built from the module's field definitions, and single items can be
 * regenerated as static HTML. QueryPageFrist sets query_Channel_id and the hidden query fields
 * before ListBind runs, so the list always uses the first permitted channel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using Common;
using Entity;
using Config;
using WebSite;
using Data;
using System.IO;
namespace Web.Admin.Content
{
    public partial class ModuleContentList : ManageBasePage
    {
        /// <summary>
        /// 无间断批量页面操作排序顺序
        /// </summary>
        string[] sortlist;
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All of this runs only on the first GET, so postbacks from the sort button and
            // repeater commands never repeat the special query-string modes.
            if (!IsPostBack)
            {
                // Runs before the mode checks below, so channelList, moduleFieldList and the first
                // list binding are already prepared even when a mode later ends the response.
                QueryPageFrist();
                // CKEditor link-picker mode applies only when moduleid is 5. Nothing is written if
                // CheckedChannel is empty or "0"; in that case the normal page renders instead of
                // the script fragment.
                if (Request.QueryString["moduleid"] == "5" && Request.QueryString["type"] == "ckeditor")
                {
                    Administrator adminMod = this.adminBll.GetAdminInfo(this.currentAdminLogin.AdminID);
                    if (adminMod.CheckedChannel != "")
                    {
                        if (adminMod.CheckedChannel != "0")
                        {
                            // CheckedChannel is a comma-separated list of channel IDs the
                            // administrator may use; channels outside it are skipped.
                            string[] channelcheckid = adminMod.CheckedChannel.Split(',');
                            foreach (ChannelInfo info in channelList)
                            {
                                if (!Utils.InArray(info.ID.ToString(), channelcheckid))
                                {
                                    continue;
                                }
                                else
                                {
                                    // Emits one script line that appends [channel name, javascript
                                    // link] to a client-side array called data. For example, a
                                    // channel Url of "/news/index.html" with ListFileName
                                    // "list.html" becomes SiteUrl + "/news/list.html", which is
                                    // passed to CKEDITOR.tools.callFunction(2, ...).
                                    HttpContext.Current.Response.Write("data[data.length] = ['" + info.ChannelName + "','javascript:window.parent.CKEDITOR.tools.callFunction(2, \\\'" + SiteConfig.SiteInfo.SiteUrl + info.Url.Replace("/index.html", "/" + info.ListFileName) + "\\\')'];");
                                }
                            }
                            // Ends the response so only the script lines reach the client and no
                            // page markup follows them.
                            HttpContext.Current.Response.End();
                        }
                    }
                }
                // Directory-check mode returns HTML option tags for an AJAX caller instead of the
                // page.
                if (Request.QueryString["check"] == "checkdir")
                {
                    string returnpath = "";
                    if (!string.IsNullOrEmpty(Request.QueryString["returnpath"]))
                    {
                        // Only the lowercase "%2f" escape is turned back into "/"; an uppercase
                        // "%2F" stays as it is.
                        returnpath = Request.QueryString["returnpath"].Replace("%2f","/");
                    }
                    List<int> chid = new List<int>();
                    // A channelid of "0" means every channel in channelList. Otherwise the tree is
                    // read from the separate "channelidh" parameter, so both parameters must be
                    // sent.
                    if (Request.QueryString["channelid"] == "0")
                    {
                        foreach (ChannelInfo info in channelList)
                        {
                            chid.Add(info.ID);
                        }
                    }
                    else
                    {
                        fchil(Convert.ToInt32(Request.QueryString["channelidh"]),ref chid);
                    }
                    // Each result entry is rendered through the format "<option
                    // value={0}>{1}</option>", and the path is SiteFileDir followed by the
                    // returnpath value.
                    Response.Write(Utils.ConvertArrayToString(Data.Module_Content.Module_Content_check(chid.ToArray(), SiteConfig.SiteInfo.SiteFileDir+ returnpath, true), "<option value={0}>{1}</option>"));
                    Response.End();
                }
                if (Request.QueryString["isv"] == "view")
                {
                    // View mode stops with an empty response when the request has no referrer.
                    if (Request.UrlReferrer == null)
                    {
                        Response.End();
                    }
                    foreach (Module_FieldInfo field in moduleFieldList)
                    {
                        // Strips the field-name prefix from DesTitle a second time. QueryPageFrist
                        // already did this, so this call only matters if the prefix still occurs
                        // in the text.
                        field.DesTitle = field.DesTitle.Replace(Data.Form.Module_FieldNamePrefix, "");
                    }
                }
            }
        }

        /// <summary>
        /// 查询页面初始化
        /// </summary>
        private void QueryPageFrist()
        {
            //默认选择栏目
            Administrator adminMod = this.adminBll.GetAdminInfo(this.currentAdminLogin.AdminID);

            // badmin becomes true once any permitted channel is found; the binding at the end
            // depends on it.
            badmin = false;
            hideChannelList = new List<ChannelInfo>();
            foreach (ChannelInfo channelMod in channelList)
            {
                // A CheckedChannel value of "0" means unrestricted, so every channel counts as
                // permitted. Otherwise channels not in the list are collected into
                // hideChannelList.
                if (adminMod.CheckedChannel != "0")
                {
                    if (!Utils.InArray(channelMod.ID.ToString(), adminMod.CheckedChannel.Split(',')))
                    {
                        hideChannelList.Add(channelMod);
                        continue;
                    }
                }
                // Only the first permitted channel in channelList order becomes the default
                // query_Channel_id.
                if (!badmin)
                {
                    badmin = true;
                    query_Channel_id = channelMod.ID;
                }
            }

            // The placeholder value "默认" is turned into the title column before the list is
            // rendered.
            if (moduleMod.ShowField == "默认")
            {
                moduleMod.ShowField = "title";
            }
            foreach (Module_FieldInfo fieldMod in moduleFieldList)
            {
                fieldMod.DesTitle = fieldMod.DesTitle.Replace(Data.Form.Module_FieldNamePrefix, "");
            }
            foreach (ModuleInfo mbar in moduleBarList)
            {
                mbar.ShowField = mbar.ShowField.Replace(Data.Form.Module_FieldNamePrefix, "");
            }

            // With no permitted channel, the method returns before the hidden query fields are
            // filled and before any list is bound, so the page shows no rows.
            if (!badmin)
            {
                return;
            }
            txt_query_channelid.Value = query_Channel_id.ToString();
            txt_query_moduleid.Value = query_Module_id.ToString();;
            // A positive isSearch switches to SearchBind; otherwise the plain list is bound.
            if (isSearch > 0)
            {
                SearchBind();
                return;
            }
            ListBind();
        }
        /// <summary>
        /// 递归收集栏目及其所有子栏目id
        /// </summary>
        /// <param name="chs"></param>
        /// <param name="id"></param>
        private void fchil(int id,ref List<int> chs)
        {
            // Childs holds the IDs of a channel's direct children, separated by commas.
            // RemoveEmptyEntries drops the gaps from leading, trailing or doubled commas.
            string[] chList = WebSiteDictionary.GetChannel(id).Childs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The parent is added before its children (depth-first pre-order). For example,
            // channel 3 with Childs "5,7" and childless 5 and 7 gives [3,5,7]. Duplicates are not
            // removed.
            chs.Add(id);
            foreach(string s in chList)
            {
                // Convert.ToInt32 throws on any non-numeric entry in Childs.
                int cid = Convert.ToInt32(s);
                fchil(cid, ref chs);
            }    
        }
            /// <summary>
            /// 列表绑定
            /// </summary>
        private void ListBind()
        {
            
            //获得绑定查询条件
            StringBuilder newWhereSqlF = new StringBuilder();
            // The real query uses field1/2/11/12 textbox values together with the current search
            // state. whereSql is captured before trimming, so the query keeps the full text.
            newWhereSqlF.Append(Data.Module_Content.WhereSql(isSearch, query_keywords, query_dateStart, query_dateEnd, query_Module_id, query_Channel_id, txt_query_field1.Text.Trim(), txt_query_field2.Text.Trim(), txt_query_field11.Text.Trim(), txt_query_field12.Text.Trim()));
            string whereSql=newWhereSqlF.ToString();
            //显示
            Utils.SetStringBuilderLength(newWhereSqlF, newWhereSqlF.Length - 4);
            lit_query_field1.Text = newWhereSqlF.ToString();
            newWhereSqlF.Length = 0;
            // A second condition built from the field21/22/31/32 textboxes is only displayed in
            // lit_query_field2 and is not used in the query.
            newWhereSqlF.Append(Data.Module_Content.WhereSql(isSearch, query_keywords, query_dateStart, query_dateEnd, query_Module_id, query_Channel_id, txt_query_field21.Text.Trim(), txt_query_field22.Text.Trim(), txt_query_field31.Text.Trim(), txt_query_field32.Text.Trim()));
            Utils.SetStringBuilderLength(newWhereSqlF, newWhereSqlF.Length - 4);
            lit_query_field2.Text = newWhereSqlF.ToString();

            // The total count is set before the page of rows is fetched, so the pager can compute
            // page numbers from Pagesize and Pageno.
            pager.Itemcount = Data.Module_Content.Module_Content_SearchCount(whereSql);
            rptList.DataSource = Data.Module_Content.Module_Content_SearchList(pager.Pagesize, pager.Pageno, whereSql);
            rptList.DataBind();
            // Renders the pager links against the current page URL so paging keeps the existing
            // query string.
            pager.AdminPageList(Utils.GetCurrentPageUrl());
        }
        /// <summary>
        /// 绑定操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdateSort_Click(object sender, CommandEventArgs e)
        {
            // The hidden sort box doubles as a mode flag. The first click opens batch-edit mode;
            // the next click, or a copy command, applies the edits.
            if (txtSortBox.Visible == false)
            {
                // Every child of "pl_button" must be a Button, or the typed foreach throws
                // InvalidCastException.
                foreach (Button btn in wucPager.FindControl("pl_button").Controls)
                {
                    btn.Visible = false;
                }
                wucPager.FindControl("managebut").Visible = false;

                btnUpdateSort.ToolTip = "完成";
                btnUpdateSort.CssClass = "edit_ok";
                //批量排序
                Utils.SetVisible(txtSortBox, true);
                // Rebinds so the rows render again now that the sort box is visible.
                rptList.DataBind();
            }
            else
            {
                #region 批量复制
                // In copy mode each ID in the box is copied. Afterwards execution continues into
                // the sort-saving step, because the box is still non-empty.
                if (e.CommandName == "copy")
                {
                    string[] newcontentlist = txtSortBox.Value.Split(',');
                    foreach (string ss in newcontentlist)
                    {
                        // Empty entries come from leading, trailing or doubled commas and are
                        // skipped.
                        if (string.IsNullOrEmpty(ss))
                        {
                            continue;
                        }
                        // A copy result of 0 is logged as a failure; any other value is logged as
                        // success with the ID.
                        if (Data.Module_Content.Module_Content_copy(Convert.ToInt32(ss), true) == 0)
                        {
                            Utils.WriteLog("复制文章：错误", "");
                        }
                        else
                        {
                            Utils.WriteLog("复制文章：" + ss + "成功", "");
                        }
                    }
                    ListBind();
                }
                #endregion
                //保存排序
                if (txtSortBox.Value != "," && txtSortBox.Value != "")
                {
                    // Only entries that parse as integers go into the IN list, so the SQL text
                    // contains digits and commas only.
                    List<string> sortIds = new List<string>();
                    foreach (string sid in txtSortBox.Value.Split(','))
                    {
                        int sortId;
                        if (int.TryParse(sid, out sortId))
                        {
                            sortIds.Add(sortId.ToString());
                        }
                    }
                    // If no entry parses, "0" is used, giving "in (0)".
                    string idList = sortIds.Count > 0 ? string.Join(",", sortIds.ToArray()) : "0";
                    DataTable dt = Data.Module_Content.Module_Content_SearchList(0, 1, "Module_Content.Content_ID in (" + idList + ")");
                    // GetSortList combines the fetched rows with the raw box text. The loops below
                    // read the result in pairs and take the content ID from each odd index.
                    sortlist = Utils.GetSortList(dt, txtSortBox.Value);
                }
                else
                {
                    // An empty box or a lone comma leaves batch mode, restores the button, hides
                    // the box and rebinds without saving.
                    btnUpdateSort.ToolTip = "批量编辑";
                    btnUpdateSort.CssClass = "edit_log";
                    Utils.SetVisible(txtSortBox, false);//默认隐藏批量输入框
                    ListBind();
                    return;
                }
                if (sortlist != null)
                {

                    // With no channel selected or no keywords, the order is saved through the
                    // channel sort routine; otherwise through the content sort routine. Both
                    // receive the item's AddTime as yyyyMMdd and 0.
                    if (query_Channel_id ==0||string.IsNullOrEmpty(query_keywords))
                    {

                        // Steps by two because sortlist holds pairs. An odd-length array would
                        // index past the end at i + 1.
                        for (int i = 0; i < sortlist.Length; i += 2)
                        {
                            Entity.Module_ContentInfo contectMod = this.Module_ContentBll.GetModule_ContentInfo(Convert.ToInt32(sortlist[i + 1]));
                            // For items whose AspxPageFileName ends in html, the generated file is
                            // deleted when the file's upload date differs from the item's AddTime
                            // date. The comparison uses yyyyMMdd, so only the day counts.
                            if (Utils.GetFileExtName(contectMod.AspxPageFileName) == "html" && contectMod.AddTime.ToString("yyyyMMdd") != Utils.GetFileUploadDateTime(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName)).ToString("yyyyMMdd"))
                            {
                                if (File.Exists(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName)))
                                {
                                    File.Delete(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName));
                                }
                            }
                            // The sort call runs for every pair, whether or not a file was
                            // deleted.
                            Data.Channel.Channel_MoveSort(Convert.ToInt32(sortlist[i + 1]), contectMod.AddTime.ToString("yyyyMMdd"), 0);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < sortlist.Length; i += 2)
                        {
                            // Same pair handling and stale-file removal as the other branch. Only
                            // the sort routine called below differs.
                            Entity.Module_ContentInfo contectMod = this.Module_ContentBll.GetModule_ContentInfo(Convert.ToInt32(sortlist[i + 1]));
                            if (Utils.GetFileExtName(contectMod.AspxPageFileName) == "html" && contectMod.AddTime.ToString("yyyyMMdd") != Utils.GetFileUploadDateTime(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName)).ToString("yyyyMMdd"))
                            {
                                if (File.Exists(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName)))
                                {
                                    File.Delete(Server.MapPath(SiteConfig.SiteInfo.SiteFileDir + "/" + contectMod.TeachFileName));
                                }
                            }
                            Data.Module_Content.Module_Content_MoveSort(Convert.ToInt32(sortlist[i + 1]), contectMod.AddTime.ToString("yyyyMMdd"), 0);
                        }
                    }                    

                    // After saving, the button and sort box return to normal mode and the list is
                    // rebound with the new order.
                    btnUpdateSort.ToolTip = "批量编辑";
                    btnUpdateSort.CssClass = "edit_log";
                    Utils.SetVisible(txtSortBox, false);//默认隐藏批量输入框
                    ListBind();
                }
            }
        }

        /// <summary>
        /// 数据列表绑定操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rptList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item and are skipped.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
                return;

            DataRowView DataRowV = (DataRowView)e.Item.DataItem;
            Label lblIDComm = e.Item.FindControl("lblIDComm") as Label;
            Label lblIDComm2 = e.Item.FindControl("lblIDComm2") as Label;

            if (lblIDComm != null)
            {
                // When the module has no field definitions, every row shows a red notice and the
                // batch and add buttons are disabled. This check queries the field list again for
                // each row.
                if (Module_FieldBll.GetModule_FieldListByModuleID(query_Module_id).Count <= 0)
                {
                    lblIDComm.Text = "<i style=\"font-style:normal; color:red\">【此模型没有字段管理】</i>";
                    foreach (Button btn in wucPager.FindControl("pl_button").Controls)
                    {
                        btn.Enabled= false;
                    }
                    foreach (Button btn in addbutton.Controls)
                    {
                        btn.Enabled=false;
                    }

                }
                else
                {
                    // queryStr is split on & and = so that only parameter names remain; fields
                    // with those names are left out of the row text.
                    string[] queryField = queryStr.Split('&');
                    for (int qi = 0; qi < queryField.Length; qi++)//屏蔽查询字段
                    {
                        queryField[qi] = queryField[qi].Split('=')[0];
                    }
                    string strIDComm = "";
                    string strIDComm2 = "";
                    foreach (Module_FieldInfo fieldMod in moduleFieldList)
                    {
                        if (Utils.InArray(fieldMod.FieldName, queryField))
                            continue;
                        // Empty values go into the grey line (strIDComm) and non-empty values into
                        // lblIDComm2. Empty radio and select fields only add a separator.
                        if (DataRowV[fieldMod.FieldName].ToString() == "")
                        {
                            if (fieldMod.InputType == "radio")
                            {
                                strIDComm += "  |  ";
                            }
                            else if (fieldMod.InputType == "select")
                            {
                                strIDComm += "  |  ";
                            }
                            else if (fieldMod.FieldName == "ChannelName")
                            {
                                // Channel and module names are looked up from the row's Channel_ID
                                // and Module_ID rather than from the field value.
                                ChannelInfo channelMod = WebSiteDictionary.GetChannel(Convert.ToInt32(DataRowV["Channel_ID"].ToString()));
                                if (channelMod == null)
                                {
                                    // A missing channel adds the shorter four-character separator
                                    // " |  " and moves to the next field.
                                    strIDComm += " |  ";
                                    continue;
                                }
                                if (SiteConfig.BasicInfo.IfShowChannelPath)
                                {

                                    StringBuilder sbb = new StringBuilder();
                                    sbb.Append("");
                                    // fatherChannel fills sbb with the ancestor path of the
                                    // parent. A channel whose parent is not found is shown with
                                    // the "(没有父栏目)" marker instead.
                                    ChannelInfo supChannel = WebSiteDictionary.GetChannel(channelMod.Parent_ID);
                                    if (supChannel == null)
                                    {
                                        strIDComm += "(没有父栏目)" + channelMod.ChannelName + "  |  ";
                                        continue;
                                    }
                                    WebSiteDictionary.fatherChannel(ref sbb, supChannel);
                                    strIDComm += sbb.ToString() + channelMod.ChannelName + "  |  ";
                                }
                                else
                                {
                                    strIDComm += channelMod.ChannelName + "  |  ";
                                }
                            }
                            else if (fieldMod.FieldName == "ModuleName")
                            {
                                ModuleInfo moduleMod = WebSiteDictionary.GetModule(Convert.ToInt32(DataRowV["Module_ID"].ToString()));
                                if (moduleMod == null)
                                {
                                    strIDComm += " |  ";
                                    continue;
                                }
                                strIDComm += moduleMod.Module_Name + "  |  ";
                            }
                            else
                            {
                                strIDComm += DataRowV[fieldMod.FieldName].ToString() + "  |  ";
                            }
                        }
                        else
                        {
                            if (fieldMod.InputType == "radio")
                            {
                                // Radio options are stored in DesTitle separated by |, and the
                                // stored value is the option's index. For example, DesTitle
                                // "No|Yes" with value 1 shows "Yes". A value outside the range
                                // throws.
                                strIDComm2 += fieldMod.DesTitle.Split('|')[Convert.ToInt32(DataRowV[fieldMod.FieldName])] + "  |  ";
                            }
                            else if (fieldMod.InputType == "select")
                            {
                                // Select options are separated by commas and indexed the same way,
                                // so a value of 2 picks the third option.
                                strIDComm2 += fieldMod.DesTitle.Split(',')[Convert.ToInt32(DataRowV[fieldMod.FieldName])] + "  |  ";
                            }
                            else if (fieldMod.FieldName == "ChannelName")
                            {
                                ChannelInfo channelMod = WebSiteDictionary.GetChannel(Convert.ToInt32(DataRowV["Channel_ID"].ToString()));
                                if (channelMod == null)
                                {
                                    strIDComm2 += " |  ";
                                    continue;
                                }
                                if (SiteConfig.BasicInfo.IfShowChannelPath)
                                {

                                    StringBuilder sbb = new StringBuilder();
                                    sbb.Append("");
                                    ChannelInfo supChannel = WebSiteDictionary.GetChannel(channelMod.Parent_ID);
                                    if (supChannel == null)
                                    {
                                        strIDComm2 += "(没有父栏目)" + channelMod.ChannelName + "  |  ";
                                        continue;
                                    }
                                    WebSiteDictionary.fatherChannel(ref sbb, supChannel);
                                    strIDComm2 += sbb.ToString() + channelMod.ChannelName + "  |  ";
                                }
                                else
                                {
                                    strIDComm2 += channelMod.ChannelName + "  |  ";
                                }
                            }
                            else if (fieldMod.FieldName == "ModuleName")
                            {
                                ModuleInfo moduleMod = WebSiteDictionary.GetModule(Convert.ToInt32(DataRowV["Module_ID"].ToString()));
                                if (moduleMod == null)
                                {
                                    strIDComm2 += " |  ";
                                    continue;
                                }
                                strIDComm2 += moduleMod.Module_Name + "  |  ";
                            }
                            else
                            {
                                strIDComm2 += DataRowV[fieldMod.FieldName].ToString() + "  |  ";
                            }
                        }
                    }
                    // Each entry ends with the five-character separator "  |  ", and dropping four
                    // characters leaves one trailing space. For example, "A  |  B  |  " (12
                    // characters) becomes "A  |  B ".
                    if (strIDComm.Length > 0)
                    {
                        lblIDComm.Text = "<span style=\"color:#808080; border-top:1px;\">" + strIDComm.Substring(0, strIDComm.Length - 4) + "</span><br>";
                    }
                    if (strIDComm2.Length > 0)
                    {
                        lblIDComm2.Text = strIDComm2.Substring(0, strIDComm2.Length - 4);
                    }
                }                
            }
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="imgUrl"></param>
        /// <param name="chanelid"></param>
        /// <returns></returns>
        protected string GetThumbPath(string fileType, string imgUrl, int chanelid)
        {
            // Returns an empty path when CheckStrLength rejects the file type for length 1.
            if (!Utils.CheckStrLength(fileType, 1))
                return "";
            // File type "0" marks a path relative to the channel directory. For example,
            // "news/index.html" with DirName "/cn" becomes "/cn/news/". A channel ID with no
            // channel makes DirName throw.
            if (fileType == "0")
            {
                ChannelInfo channelMod = WebSiteDictionary.GetChannel(chanelid);
                imgUrl = imgUrl.Replace("index.html", "");
                imgUrl = imgUrl.Replace("home.aspx", "");
                imgUrl = channelMod.DirName + "/" + imgUrl;
            }
            // Every other path is used as given, prefixed with FileAddress and a slash.
            return SiteConfig.SiteOption.FileAddress + "/" + imgUrl;
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        protected void rptList_ItemCommand(object sender, RepeaterCommandEventArgs e)
        {
            // CommandArgument must be a numeric content ID, otherwise Convert.ToInt32 throws
            // before the command name is checked.
            int id = Convert.ToInt32(e.CommandArgument);
            switch (e.CommandName)
            {
                case "HTML":
                    Module_ContentInfo contentMod = Data.Module_Content.GetModule_Content(id);
                    // Single-page items are regenerated through the single-channel builder; other
                    // items through the module content builder by ID.
                    if (contentMod.IsSinglePage)
                    {
                        Data.HTMLBuilder.BuildSingleChannelContent(contentMod);
                    }
                    else
                    {
                        Data.HTMLBuilder.BuildModuleContent(id);
                    }
                    // Rebinds so the list reflects the regenerated state.
                    ListBind();
                    break;
            }
        }
    }
}
