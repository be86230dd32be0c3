/*
 * Admin page that lists the site's user fields and lets an administrator reorder them. The fields
 * come from two stores: Form_Field rows with Form_ID -1 for the current web group, and the
 * UserFieldXml web-config record for the group and language. GetFieldList merges both and sorts
 * them by Order_ID. On a first request Page_Load handles up, down and drag actions from the query
 * string by finding the moved field's old and new Order_ID, shifting the fields between them by
 * one and saving each change. It then binds the merged list to the repeater, whose commands swap a
 * field with its neighbour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using Entity;
using Common;
using WebSite;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web.Admin.User
{
    public partial class UserFieldList : ManageBasePage
    {
        /// <summary>
        /// Set by GetFieldList to the Form_Field row count only, then overwritten in Page_Load with
        /// the merged list's count before binding, so replist_ItemDataBound can detect the last
        /// row.
        /// </summary>
        protected int itemcount = 0;
        /// <summary>
        /// Built-in field names; a field whose name is at index 0–44 here is shown as fixed,
        /// without edit or delete links.
        /// </summary>
        protected string[] arrayfieldname = UserFieldNames;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs in Init so the permission check comes before any reordering in Page_Load.
            CheckPower("user_field");
        }

        #region 绑定
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WebConfigInfo configmodel = new WebConfigInfo();
                int id = CMSRequest.GetInt("id");
                string action = CMSRequest.GetString("action");
                if (action == "up" || action == "down" || action == "drag")
                {
                    Utils.BaseBusinessObjectList<Form_FieldInfo> list = null;
                    int oldorder = 0;
                    int neworder = 0;
                    int count = -1;
                    // The list is read in ascending Order_ID. Example with A1 B2 C3 D4 E5:
                    // dragging B onto E sets neworder to 3 at C and 4 at D, then stops at E, so B
                    // goes to 4 (before E), or to 5 when after=1. Dragging D onto B: A sets 1, B
                    // sets 2 and marks found, and C is skipped because action is no longer "drag".
                    // D then breaks, so D goes to 2. The after flag is ignored when the target
                    // comes first.
                    if (action == "drag")//拖动到目标字段的位置
                    {
                        int targetid = CMSRequest.GetInt("targetid");
                        if (id < 1 || targetid < 1)
                        {
                            PrintError("失败！参数id无效！", true);
                        }
                        bool found = false;
                        bool after = CMSRequest.GetString("after") == "1";
                        list = GetFieldList(true, ref configmodel);
                        foreach (Form_FieldInfo model in list)
                        {
                            if (model.ID == id)
                            {
                                oldorder = model.Order_ID;
                                // Reached when the target was met earlier, so neworder already
                                // holds the target's order and the scan can stop.
                                if (neworder > 0 && found)
                                {
                                    break;
                                }
                                if (!found)
                                {
                                    neworder = oldorder;
                                }
                            }
                            else if (model.ID == targetid)
                            {
                                if (oldorder <= 0)
                                {
                                    neworder = model.Order_ID;
                                    // Changing action stops the last branch from overwriting
                                    // neworder with fields that come between the target and the
                                    // dragged field.
                                    action = "found";
                                    found = true;
                                }
                                else
                                {
                                    // The target follows the dragged field: without after,
                                    // neworder keeps the order of the field just before the
                                    // target.
                                    if (neworder < 1 || after)
                                    {
                                        neworder = model.Order_ID;
                                    }
                                    break;
                                }
                            }
                            else if (action == "drag")
                            {
                                neworder = model.Order_ID;
                            }
                        }
                    }
                    else//按步数上升或下降
                    {
                        int step = CMSRequest.GetInt("step");
                        if (id < 1 || step < 1)
                        {
                            PrintError("失败！参数id无效！", true);
                        }
                        // "up" scans ascending, so it walks toward higher Order_ID values; "down"
                        // scans descending. Example ascending 1–5, moving the field at 2 up with
                        // step 2: 3 sets count 1, 4 sets count 2, then 5 breaks, so the field goes
                        // from 2 to 4. If id is not in the list, both orders stay 0 and nothing is
                        // saved.
                        if (action == "up")
                        {
                            list = GetFieldList(true, ref configmodel);
                        }
                        else
                        {
                            list = GetFieldList(false, ref configmodel);
                        }
                        foreach (Form_FieldInfo model in list)
                        {
                            if (model.ID == id)
                            {
                                oldorder = model.Order_ID;
                                count = 0;
                            }
                            else
                            {
                                if (count >= step)
                                {
                                    break;
                                }
                                if (count > -1)
                                {
                                    neworder = model.Order_ID;
                                    count++;
                                }
                            }
                        }
                    }

                    // Moving to a higher order: every field with Order_ID in (oldorder, neworder]
                    // moves down one. Example: 2→4 turns 3 and 4 into 2 and 3, and the moved field
                    // becomes 4.
                    if (oldorder < neworder)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i].Order_ID > oldorder && list[i].Order_ID <= neworder)
                            {
                                list[i].Order_ID = list[i].Order_ID - 1;
                                // The ID decides where the field is saved: above 1000000 it is
                                // written back into the UserFieldXml config record obtained by
                                // GetFieldList, otherwise its Form_Field row is updated.
                                if (list[i].ID > 1000000)
                                {
                                    ResetUserFieldXml(configmodel, list[i]);
                                }
                                else
                                {
                                    Data.Form_Field.Form_Field_Update(list[i]);
                                }
                            }
                            if (list[i].ID == id)
                            {
                                list[i].Order_ID = neworder;
                                if (list[i].ID > 1000000)
                                {
                                    ResetUserFieldXml(configmodel, list[i]);
                                }
                                else
                                {
                                    Data.Form_Field.Form_Field_Update(list[i]);
                                }
                            }
                        }
                    }
                    else if (oldorder > neworder)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i].Order_ID < oldorder && list[i].Order_ID >= neworder)
                            {
                                list[i].Order_ID = list[i].Order_ID + 1;
                                if (list[i].ID > 1000000)
                                {
                                    ResetUserFieldXml(configmodel, list[i]);
                                }
                                else
                                {
                                    Data.Form_Field.Form_Field_Update(list[i]);
                                }
                            }
                            else if (list[i].ID == id)
                            {
                                list[i].Order_ID = neworder;
                                if (list[i].ID > 1000000)
                                {
                                    ResetUserFieldXml(configmodel, list[i]);
                                }
                                else
                                {
                                    Data.Form_Field.Form_Field_Update(list[i]);
                                }
                            }
                        }
                    }
                    // Uses the moduleid from the query string, not the field id.
                    WebSiteDictionary.ResetModuleFieldsList(CMSRequest.GetInt("moduleid"));
                    string urlreferrer = CMSRequest.GetUrlReferrer();
                    // A missing referrer becomes an empty string, and the link is
                    // attribute-encoded before it is written into the HTML.
                    PrintOk("恭喜你，操作成功！<br /><a href='" + HttpUtility.HtmlAttributeEncode(urlreferrer ?? "") + "'>返回</a>", urlreferrer ?? "", false);
                }

                // Always ascending for display; itemcount is then reset to the merged count.
                Utils.BaseBusinessObjectList<Form_FieldInfo> newlist = GetFieldList(true, ref configmodel);
                itemcount = newlist.Count;
                replist.DataSource = newlist;
                replist.DataBind();
            }
        }

        /// <summary>
        /// 取出该排序字段
        /// </summary>
        /// <param name="orderby">true=正序，false=倒序</param>
        protected Utils.BaseBusinessObjectList<Form_FieldInfo> GetFieldList(bool orderby,ref WebConfigInfo configmodel)
        {
            // configmodel is passed by ref so callers get the same record that ResetUserFieldXml
            // later writes changed XML fields into.
            configmodel = Data.WebConfig.WebConfig_GetModel("UserFieldXml", Get_WebGroupId(), Get_LanguageId());
            // On first use for a group and language, a UserFieldXml record with the default field
            // XML is created and stored.
            if (configmodel==null)
            {
                configmodel = new WebConfigInfo();
                configmodel.WebGroup_Id = Get_WebGroupId();
                configmodel.Language_Id = Get_LanguageId();
                configmodel.Type = "UserFieldXml";
                configmodel.Xml = ResetWebConfigUserFieldXml();
                Data.WebConfig.WebConfig_Add(configmodel);
            }
            IList<Form_FieldInfo> systemlist = GetUserFieldList(configmodel);
            // The row count is read first and passed to the search call along with the same
            // filter.
            itemcount = Data.Form_Field.Form_Field_SearchCount("Form_ID=-1 and Webgroup_id=" + Get_WebGroupId());
            IList<Form_FieldInfo> tablelist = Data.Form_Field.Form_Field_Search_IList(itemcount, itemcount, 1, "Form_ID=-1 and Webgroup_id=" + Get_WebGroupId(), "Order_ID", "desc");
            Utils.BaseBusinessObjectList<Form_FieldInfo> list = new Utils.BaseBusinessObjectList<Form_FieldInfo>();
            foreach (Form_FieldInfo model in tablelist)
            {
                list.Add(model);
            }
            foreach (Form_FieldInfo model in systemlist)
            {
                list.Add(model);
            }
            // Table rows and XML fields are mixed here, so both kinds share one Order_ID sequence.
            list.Sort("Order_ID", orderby);
            return list;
        }
        #endregion


        #region 列表操作
        protected void replist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "top" || e.CommandName == "bottom")
            {
                int id = Utils.ObjectToInt(e.CommandArgument);

                WebConfigInfo configmodel = new WebConfigInfo();
                Utils.BaseBusinessObjectList<Form_FieldInfo> list = null;
                // "top" reads descending, so the previous item is the next higher Order_ID;
                // "bottom" reads ascending, so it is the next lower one.
                if (e.CommandName == "top")//order_id增加
                {
                    list = GetFieldList(false, ref configmodel);
                }
                else//order_id减小
                {
                    list = GetFieldList(true, ref configmodel);
                }

                Form_FieldInfo model = null;
                foreach (Form_FieldInfo info in list)
                {
                    if (info.ID == id)
                    {
                        model = info;
                    }
                }
                if (model == null)
                {
                    PrintError("失败！没有查找到记录！", true);
                }
                // An ID of 0 marks "no previous item", so the field that comes first in the list
                // is never swapped.
                Form_FieldInfo modelif = new Form_FieldInfo();
                modelif.ID = 0;
                foreach (Form_FieldInfo info in list)
                {
                    // Swaps Order_ID with the item just before the field and saves both, each to
                    // its own store. Example descending 5,4,3: "top" on the field at 4 gives it 5
                    // and gives the other field 4.
                    if (info.ID == id && modelif.ID != 0)
                    {
                        int i = modelif.Order_ID;
                        modelif.Order_ID = model.Order_ID;
                        model.Order_ID = i;
                        if (modelif.ID > 1000000)
                        {
                            ResetUserFieldXml(configmodel, modelif);
                        }
                        else
                        {
                            Data.Form_Field.Form_Field_Update(modelif);
                        }
                        if (model.ID > 1000000)
                        {
                            ResetUserFieldXml(configmodel, model);
                        }
                        else
                        {
                            Data.Form_Field.Form_Field_Update(model);
                        }
                    }
                    // Remembers the current item as the previous one for the next pass.
                    modelif = info;
                }
                string urlreferrer = CMSRequest.GetUrlReferrer();
                PrintOk("恭喜你，操作成功！<br /><a href='" + HttpUtility.HtmlAttributeEncode(urlreferrer ?? "") + "'>返回</a>", urlreferrer ?? "", false);
            }
        }

        protected void replist_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Form_FieldInfo model = (Form_FieldInfo)e.Item.DataItem;
                int index = Array.IndexOf<string>(arrayfieldname, model.FieldName);
                Literal lt = (Literal)e.Item.FindControl("litorder");
                Label label = (Label)e.Item.FindControl("labfieldname");
                // Fixed fields show only their name in black, and their delete label is hidden.
                // Other fields get an edit link in the name label and a delete link that asks for
                // confirmation.
                if (index >= 0 && index < 45)
                {
                    lt.Text = "<a>" + model.ID + "</a>";
                    label.Text = "<a style=\"color:#000000;\">" + model.FieldName + "</a>";
                    label = (Label)e.Item.FindControl("labdel");
                    label.Visible = false;
                }
                else
                {
                    lt.Text = "<a>" + model.ID + "</a>";
                    label.Text = "<a style=\"color:#860011;\" href=\"UserFieldAdd.aspx?menuid=" + model.ID + "\" id=\"field" + model.ID + "\">编辑</a>";
                    label = (Label)e.Item.FindControl("labdel");
                    label.Text = "<a href=\"../Action.ashx?action=UserField_Delete&id=" + model.ID + "\" data-confirm=\"确定删除？\">删除</a>";
                }
                LinkButton myLinkButton1 = (LinkButton)e.Item.FindControl("LinkButton1");
                // The first row's LinkButton1 and the last row's LinkButton2 are disabled; the
                // last row is judged by itemcount, so it must hold the full merged count.
                if (e.Item.ItemIndex == 0)
                {
                    myLinkButton1.CssClass = "FakeButton_Disable";
                    myLinkButton1.Enabled = false;
                }
                else
                {
                    myLinkButton1.CssClass = "FakeButton_Enable";
                    myLinkButton1.Enabled = true;
                    myLinkButton1.ToolTip = "下降";
                }
                LinkButton myLinkButton2 = (LinkButton)e.Item.FindControl("LinkButton2");
                if (e.Item.ItemIndex >= itemcount - 1)
                {
                    myLinkButton2.CssClass = "FakeButton_Disable";
                    myLinkButton2.Enabled = false;
                }
                else
                {
                    myLinkButton2.CssClass = "FakeButton_Enable";
                    myLinkButton2.Enabled = true;
                    myLinkButton2.ToolTip = "上升";
                }
            }
        }
        #endregion
    }
}
