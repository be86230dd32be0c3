/*
 * Lists a module's fields and reorders them from drag requests, multi-step up/down query requests
 * or the repeater's row buttons. GetFieldList merges the fields from XmlModule_FieldList with the
 * module's database fields for the current language and sorts them by Order_ID. It also stores the
 * loaded module in model, which the save calls and the heading read, so it must run first.
 * Reordering shifts each Order_ID between a field's old and new position by one, saves each
 * changed field and clears the module's cached field list. Page_Load then binds the merged list,
 * and ItemDataBound uses itemcount to set each row's links and buttons.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Common;
using Entity;

namespace Web.Admin.Content
{
    public partial class ModuleFieldList : ManageBasePage
    {

        /// <summary>
        /// Row count of the bound list. It is set before DataBind because ItemDataBound compares
        /// each row index with it to disable the last row's down button.
        /// </summary>
        protected int itemcount;
        /// <summary>
        /// Module loaded by the latest GetFieldList call. The save paths pass it to
        /// ResetModule_ContentXml, and Page_Load reads its name and ID for the heading and the add
        /// link.
        /// </summary>
        protected ModuleInfo model;
        /// <summary>
        /// The 33 names ItemDataBound treats as fixed. A field whose lower-cased name is listed
        /// gets an edit link by name and no delete link.
        /// </summary>
        protected string[] arrayfieldname = new string[] { "modifytime", "category_id", "writer_id", "articlegroup_id", "module_id", "articletitle", "articletag", "categoryalias", "modelname", "articleauthor", "articlesource", "articleabstract", "content", "articlepicture", "articlecreatetime", "keywords", "description", "templetname", "modeltemplet", "addtime", "istop", "isdel", "ishot", "hitcount", "newstype", "downsite", "downurl", "downpath", "downfile", "downerror", "downtime", "albumpath", "orderid" };
        protected Literal litActionName;
        protected Literal litAdd;
        protected HtmlForm Form1;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Running in Page_Init puts the CheckPower call before any of Page_Load's reading or
            // saving.
            CheckPower("ModuleCode");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks come from the repeater buttons and are handled in replist_ItemCommand, so
            // load-time reordering and binding run only on the first request.
            if (IsPostBack)
                return;

            int id = CMSRequest.GetInt("id");
            string action = CMSRequest.GetString("action");
            // Each branch finds top, the moved field's current Order_ID, and tail, the Order_ID it
            // should end up with. The shared code below then shifts the fields between them.
            if (action == "drag" || action == "sort_up" || action == "sort_down")
            {
                Common.Utils.BaseBusinessObjectList<Module_FieldInfo> sortList = null;
                //原始序号
                int top = 0;
                //目标序号
                int tail = 0;
                // step stays -1 until the loop meets the moved field, then counts the fields
                // walked past it.
                int step = -1;
                int targetId = 0;
                int count = 0;
                if (action == "drag")
                {
                    targetId = CMSRequest.GetInt("targetid");
                    if (id < 1)
                    {
                        // When id is not given, it comes from the second underscore-separated
                        // piece of source, so "row_12" gives 12; target is read the same way.
                        string[] sourceValues = Common.Utils.SplitString(CMSRequest.GetString("source"), "_");
                        if (sourceValues.Length > 1)
                            id = Common.Utils.StrToInt(sourceValues[1]);
                    }
                    if (targetId < 1)
                    {
                        string[] targetValues = Common.Utils.SplitString(CMSRequest.GetString("target"), "_");
                        if (targetValues.Length > 1)
                            targetId = Common.Utils.StrToInt(targetValues[1]);
                    }
                    if (id < 1 || targetId < 1)
                    {
                        PrintError("缺少必须参数", true);
                    }

                    bool targetFound = false;
                    sortList = GetFieldList(CMSRequest.GetInt("mid"), true);
                    // position "after" drops the field after the target; any other value drops it
                    // before.
                    bool after = CMSRequest.GetString("position") == "after";
                    // Source met first means a move down. tail follows each field between source
                    // and target, takes the target's own order only when after is set, and the
                    // loop breaks as "down". Example with orders 1–5, source 2, target 4: before
                    // gives tail 3, after gives tail 4.
                    foreach (Module_FieldInfo field in sortList)
                    {
                        if (field.ID == id)
                        {
                            top = field.Order_ID;
                            // If the source directly follows the target with after set, action is
                            // still "after" here, so tail becomes top and nothing moves.
                            if (action == "after" || !targetFound)
                                tail = top;
                            // Once the target has been seen, meeting the source ends the scan with
                            // tail already fixed.
                            if (tail > 0 && targetFound)
                            {
                                action = "up";
                                break;
                            }
                        }
                        else if (field.ID == targetId)
                        {
                            // Target met before the source means a move up, and tail starts at the
                            // target's order. With after set, the next field replaces it through
                            // the branch below, and action turns to "up" so later fields are
                            // skipped. Example with target 2, source 5: before gives tail 2, after
                            // gives 3.
                            if (top <= 0)
                            {
                                tail = field.Order_ID;
                                action = after ? "after" : "up";
                                targetFound = true;
                            }
                            else
                            {
                                // Without after, tail keeps the order of the field just before the
                                // target, or top when the target directly follows the source,
                                // which moves nothing.
                                if (tail < 1 || after)
                                    tail = field.Order_ID;
                                action = "down";
                                break;
                            }
                        }
                        else if (action == "drag" || action == "after")
                        {
                            tail = field.Order_ID;
                            if (action == "after")
                                action = "up";
                        }
                    }
                }
                else
                {
                    // step is how many places to move; both it and id must be at least 1.
                    count = CMSRequest.GetInt("step");
                    if (id < 1 || count < 1)
                    {
                        PrintError("缺少必须参数", true);
                    }

                    // sort_down reads the list with true and sort_up with false, which the sort
                    // note marks ascending and descending. Either way, the loop walks from the
                    // moved field in the direction of the move.
                    if (action == "sort_down")
                        sortList = GetFieldList(CMSRequest.GetInt("mid"), true);
                    else
                        sortList = GetFieldList(CMSRequest.GetInt("mid"), false);

                    // After the moved field, tail takes each following field's order until count
                    // of them are passed. Going down with orders 1–5, id at 2 and step 2 gives
                    // tail 4. Near the list's end, tail stops at the last field.
                    foreach (Module_FieldInfo field in sortList)
                    {
                        if (field.ID == id)
                        {
                            top = field.Order_ID;
                            step = 0;
                        }
                        else if (step > -1)
                        {
                            if (step >= count)
                                break;
                            tail = field.Order_ID;
                            step++;
                        }
                    }
                }

                //重新排序
                if (top < tail)
                {
                    // Moving down, orders in (top, tail] drop by one and the moved field takes
                    // tail. With top 2 and tail 4, orders 3 and 4 become 2 and 3 and the moved
                    // field becomes 4. The moved field's own order is top, so it is never shifted.
                    for (int i = 0; i < sortList.Count; i++)
                    {
                        if (sortList[i].Order_ID > top && sortList[i].Order_ID <= tail)
                        {
                            sortList[i].Order_ID = sortList[i].Order_ID - 1;
                            // At every save on this page, IDs above 1000000 go through
                            // ResetModule_ContentXml with model and others through
                            // Module_Field_Update.
                            if (sortList[i].ID > 1000000)
                                ResetModule_ContentXml(model, sortList[i]);
                            else
                                Data.Module_Field.Module_Field_Update(sortList[i]);
                        }
                        if (sortList[i].ID == id)
                        {
                            sortList[i].Order_ID = tail;
                            if (sortList[i].ID > 1000000)
                                ResetModule_ContentXml(model, sortList[i]);
                            else
                                Data.Module_Field.Module_Field_Update(sortList[i]);
                        }
                    }
                }
                else if (top > tail)
                {
                    // Moving up, orders in [tail, top) rise by one and the moved field takes tail.
                    // With top 5 and tail 2, orders 2, 3 and 4 become 3, 4 and 5. Equal top and
                    // tail change nothing.
                    for (int i = 0; i < sortList.Count; i++)
                    {
                        if (sortList[i].Order_ID < top && sortList[i].Order_ID >= tail)
                        {
                            sortList[i].Order_ID = sortList[i].Order_ID + 1;
                            if (sortList[i].ID > 1000000)
                                ResetModule_ContentXml(model, sortList[i]);
                            else
                                Data.Module_Field.Module_Field_Update(sortList[i]);
                        }
                        else if (sortList[i].ID == id)
                        {
                            sortList[i].Order_ID = tail;
                            if (sortList[i].ID > 1000000)
                                ResetModule_ContentXml(model, sortList[i]);
                            else
                                Data.Module_Field.Module_Field_Update(sortList[i]);
                        }
                    }
                }

                //删除页面缓存
                WebSite.WebSiteDictionary.ResetModuleFieldsList(CMSRequest.GetInt("mid"));

                // The referrer is attribute-encoded for the link and replaced by an empty string
                // when null for the redirect argument.
                string url_referrer = CMSRequest.GetUrlReferrer();
                PrintOk("排序已保存，<a href=\"" + HttpUtility.HtmlAttributeEncode(url_referrer) + "\">点击返回</a>", url_referrer ?? "", false);
            }

            // itemcount must be set before DataBind, since ItemDataBound reads it for every row.
            Common.Utils.BaseBusinessObjectList<Module_FieldInfo> infolist = GetFieldList(CMSRequest.GetInt("mid"), true);
            itemcount = infolist.Count;
            replist.DataSource = infolist;
            replist.DataBind();

            // model is the one loaded by the GetFieldList call just above.
            litActionName.Text = string.Format("管理{0}模型", model.Module_Name);
            litAdd.Text = string.Format("<a href=\"ModuleFieldAdd.aspx?mid={0}\">新增模型字段</a>", model.ID);
        }


        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Only the up and down row buttons are handled.
            if (e.CommandName != "sort_up" && e.CommandName != "sort_down")
                return;

            // CommandArgument carries the clicked row's field ID.
            int curr_id = Common.Utils.ObjectToInt(e.CommandArgument);
            Common.Utils.BaseBusinessObjectList<Module_FieldInfo> fields = null;
            // The list orders are the reverse of Page_Load's, so the field just before the clicked
            // one in this list is the neighbour it swaps with.
            if (e.CommandName == "sort_down")
                fields = GetFieldList(CMSRequest.GetInt("mid"), false);
            else
                fields = GetFieldList(CMSRequest.GetInt("mid"), true);

            Module_FieldInfo fieldInfo = null;
            // The scan does not stop at the match; fieldInfo is the same object the swap loop
            // below changes.
            foreach (Module_FieldInfo f in fields)
            {
                if (f.ID == curr_id)
                    fieldInfo = f;
            }

            if (fieldInfo == null)
            {
                PrintErrorGoBack("字段不存在", false);
                return;
            }
            //与前一个元素交换序号
            Module_FieldInfo second = new Module_FieldInfo();
            // second holds the previous field, and ID 0 marks that none exists yet, so the first
            // row swaps with nothing.
            second.ID = 0;
            foreach (Module_FieldInfo f in fields)
            {
                if (f.ID == curr_id && second.ID != 0)
                {
                    // Swaps the two orders, so previous 3 and clicked 4 become 4 and 3, then saves
                    // both.
                    int order = second.Order_ID;
                    second.Order_ID = fieldInfo.Order_ID;
                    fieldInfo.Order_ID = order;

                    if (second.ID > 1000000)
                        ResetModule_ContentXml(model, second);
                    else
                        Data.Module_Field.Module_Field_Update(second);

                    if (fieldInfo.ID > 1000000)
                        ResetModule_ContentXml(model, fieldInfo);
                    else
                        Data.Module_Field.Module_Field_Update(fieldInfo);
                }
                // second advances after the check, so it always refers to the field before f.
                second = f;
            }

            //删除页面缓存
            WebSite.WebSiteDictionary.ResetModuleFieldsList(fieldInfo.Module_ID);

            string url_referrer = CMSRequest.GetUrlReferrer();
            PrintOk("排序已保存，<a href=\"" + HttpUtility.HtmlAttributeEncode(url_referrer) + "\">点击返回</a>", url_referrer ?? "", false);
        }


        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no field.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
                return;

            Module_FieldInfo fieldInfo = (Module_FieldInfo)e.Item.DataItem;
            // Index is -1 for an unlisted name; lower-casing lets "ArticleTitle" match.
            int Index = Array.IndexOf(arrayfieldname, fieldInfo.FieldName.ToLower());

            Literal lit = (Literal)e.Item.FindControl("lit_name");
            Label lb = (Label)e.Item.FindControl("lb_fixed");
            // The bound 33 equals the array length, so any listed name counts. Fixed fields get no
            // lb_open span, and their check div is keyed by name and module ID.
            if (Index >= 0 && Index < 33)
            {
                lit.Text = string.Format("<a href=\"ModuleFieldAdd.aspx?mid={0}&amp;fieldname={1}\">修改</a>", fieldInfo.Module_ID, fieldInfo.FieldName);
                lb.Text = string.Format("<div class=\"eb_fixed_ckture\" onmousedown=\"Get_Parameter('{0}',{1})\" id=\"check_{0}_{1}\"></div>", fieldInfo.FieldName, fieldInfo.Module_ID);
            }
            else
            {
                // Other fields are edited and deleted by ID, and their check div and open span use
                // that ID.
                lit.Text = string.Format("<a href=\"ModuleFieldAdd.aspx?id={0}\">修改</a> <a href=\"../Action.ashx?action=DeleteModuleField&amp;id={0}\">删除</a>", fieldInfo.ID);
                lb.Text = string.Format("<div class=\"eb_fixed_ckfalse\" onmousedown=\"Get_Parameter({0})\" id=\"check_{0}\"></div>", fieldInfo.ID);
                lb = (Label)e.Item.FindControl("lb_open");
                lb.Text = string.Format("<span id=\"open_{0}\"></span>", fieldInfo.ID);
            }

            LinkButton lbtn = (LinkButton)e.Item.FindControl("lbtn_top");
            // The first row's up button and the last row's down button are disabled and given the
            // "2" style.
            if (e.Item.ItemIndex == 0)
            {
                lbtn.CssClass = "eb_topBtn2";
                lbtn.Enabled = false;
            }
            else
            {
                lbtn.CssClass = "eb_topBtn";
                lbtn.Enabled = true;
                lbtn.ToolTip = "上移";
            }

            lbtn = (LinkButton)e.Item.FindControl("lbtn_down");
            // itemcount - 1 is the last row's index.
            if (e.Item.ItemIndex < this.itemcount - 1)
            {
                lbtn.CssClass = "eb_downBtn";
                lbtn.Enabled = true;
                lbtn.ToolTip = "下移";
            }
            else
            {
                lbtn.CssClass = "eb_downBtn2";
                lbtn.Enabled = false;
            }
        }


        /// <summary>
        /// 获得模型中的XML中模型
        /// </summary>
        /// <param name="id"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        protected Common.Utils.BaseBusinessObjectList<Module_FieldInfo> GetFieldList(int id, bool orderby)
        {
            // Loading model here is a side effect the rest of the page depends on.
            if (id > 0)
            {
                model = Data.Module.Module_GetModel(id);
            }
            else
            {
                // A mid that is not positive goes to PrintError with the referrer, or an empty
                // string when there is none.
                PrintError("您请求的地址存在错误", Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString(), true);
            }

            //初始页加载每个模型数据
            #region 获取数据库中字段集合

            string sql = "[Module_ID]=" + id + " and [Language_ID]=" + ManageBasePage.Get_LanguageId();

            // Setting the page size to the total count and requesting page 1 brings back every
            // matching database row at once.
            pager.Itemcount = Data.Module_Field.Module_Field_SearchCount(sql);
            pager.Pagesize = pager.Itemcount;
            IList<Module_FieldInfo> dblist = Data.Module_Field.Module_Field_Search_IList(pager.Itemcount, pager.Itemcount, 1, sql, "*", "");

            #endregion

            #region 获取XML中集合
            // The XML fields come from model through XmlModule_FieldList and are added ahead of
            // the database rows.
            IList<Module_FieldInfo> xmllist = null;
            // 常规字段部分
            xmllist = XmlModule_FieldList(model);


            #endregion

            #region 截取的数据库和XMl数据实现排序
            //排序类型：0 降序 || 1 升序
            Common.Utils.BaseBusinessObjectList<Module_FieldInfo> fieldList = new Common.Utils.BaseBusinessObjectList<Module_FieldInfo>();
          

            foreach (Module_FieldInfo f in xmllist)
            {
                fieldList.Add(f);
            }
            foreach (Module_FieldInfo f in dblist)
            {
                fieldList.Add(f);
            }
            // After the merge, both sources share one Order_ID numbering, which is why the reorder
            // code shifts them together.
            fieldList.Sort("Order_ID", orderby);
            #endregion

            return fieldList;
        }

    }
}
