/*
 * Admin-only JSON endpoint for creating, editing and deleting custom forms, and for removing or
 * hiding submitted form content. ProcessRequest checks the admin login through ManageBasePage,
 * picks a private handler from the ActionsType query value and writes the returned string as the
 * response body. Each handler reads ids from the query string and its payload from the posted
 * form. It then calls the FormDiy, Form_Field, Form_Content, Form_Value and Task data classes,
 * calls AddLog on success, and answers with result "1" or "0" plus a msg. Deleting a form removes
 * the form row first, then its fields, its content and its values, in that order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using WebSite.Admin;
using WebSite.Schedule;
using System.Data;
using System.Data.OleDb;
using Data;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// The switch has no default action, so an unknown or missing ActionsType after a
        /// successful login writes an empty body with the JSON content type. A failed login gets
        /// the msg "Login" whatever the ActionsType is.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            ManageBasePage adminAction = new ManageBasePage();
            var ActionsType = Utils.GetQueryStringValue("ActionsType");
            string Result = string.Empty;
            if (adminAction.CheckAdminLogin() == true)
            {
                switch (ActionsType)
                {
                    case "form_add":
                        Result = Form_Add();
                        break;
                    case "form_update":
                        Result = Form_Update();
                        break;
                    case "form_delete":
                        Result = Form_Delete();
                        break;
                    case "formaudit_doaudit":
                        Result = Form_Audit();
                        break;
                    case "formaudit_delete":
                        Result = FormAudit_Delete();
                        break;
                    case "formaudit_noaudit":
                        Result = FormAudit_NoAudit();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                Result = "{\"result\":\"0\",\"msg\":\"Login\"}";
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(Result);
        }

        #region 表单编辑
        /// <summary>
        /// Creates a form together with its default field group. The name is checked for duplicates
        /// first; on a clash the reply is result 0 with the JSON-escaped name as msg instead of
        /// "failed", so the client can tell the two cases apart. The flag fields arrive as numeric
        /// strings: Convert.ToInt32 turns them into numbers and Convert.ToBoolean maps any nonzero
        /// value to true, so needReply "1" gives NeedReply true. A non-numeric value makes
        /// Convert.ToInt32 throw FormatException, and these conversions run outside the try block
        /// below.
        /// </summary>
        private string Form_Add()
        {
            string form_name = Utils.GetFormValue("form_name", 50);
            string form_fieldname = Utils.GetFormValue("form_fieldname", 4000);
            string needlogin = Utils.GetFormValue("needlogin");
            string maxsubmit = Utils.GetFormValue("maxsubmit");
            string listfield = Utils.GetFormValue("listfield");
            string needReply = Utils.GetFormValue("needReply");
            string isRefresh = Utils.GetFormValue("isRefresh");
            string isLocation = Utils.GetFormValue("isLocation");
            string needAudit = Utils.GetFormValue("needAudit");
            string exportField = Utils.GetFormValue("exportField");
            FormInfo info = new FormInfo();
            info.Form_name = form_name;
            info.FormFieldName = form_fieldname;
            info.NeedLogin = Convert.ToInt32(needlogin);
            // New forms start with EditDelete, ShowList and Status at 0 whatever was posted.
            info.EditDelete = 0;
            info.ShowList = 0;
            info.EveryoneSubnum = Convert.ToInt32(maxsubmit);
            info.ShowField = listfield;
            info.Status = 0;
            info.NeedReply = Convert.ToBoolean(Convert.ToInt32(needReply));
            info.IsRefresh = Convert.ToBoolean(Convert.ToInt32(isRefresh));
            info.IsLocation = Convert.ToBoolean(Convert.ToInt32(isLocation));
            info.NeedAudit = Convert.ToBoolean(Convert.ToInt32(needAudit));
            info.ExportField = exportField;

            Form_Field_GroupInfo group = new Form_Field_GroupInfo();
            group.FieldGroupName = Utils.GetFormValue("group_title");
            // group_type goes through Convert.ToInt32 as well, so a non-numeric value throws here
            // before any database call.
            group.FieldGroupMode = Convert.ToInt32(Utils.GetFormValue("group_type"));

            // The duplicate check runs before anything is written, so a clash leaves the database
            // untouched.
            if (FormDiy.Form_SearchCount(form_name) > 0)
            {
                return "{\"result\":\"0\",\"msg\":\"" + HttpUtility.JavaScriptStringEncode(form_name) + "\"}";
            }
            else
            {
                // Form_Add returns the new form id; only a positive id goes on to create the
                // group.
                int form_id = FormDiy.Form_Add(info);
                if (form_id > 0)
                {
                    try
                    {
                        //初始化表单默认分组信息
                        List<FormInfo> forminfo = FormDiy.Form_GetModelList(form_id, form_name);
                        // The default group needs the stored row's ID and FormFieldName. The form
                        // is therefore read back by id and name, and the first match is used. An
                        // empty list means the read-back found nothing, and the reply is "failed".
                        if (forminfo.Count > 0)
                        {
                            group.FieldGroupName = Utils.GetFormValue("group_title");
                            group.FieldGroupMode = Convert.ToInt32(Utils.GetFormValue("group_type"));
                            // The group's CSS class comes from the site-wide ColumnClassName
                            // setting, not from the request.
                            group.FieldCss = SiteConfig.CommonConfig.ColumnClassName;//列表演示样式类
                            group.FormID = forminfo[0].ID;
                            group.FormFieldname = forminfo[0].FormFieldName;

                            // gid is returned to the client in the "duang" property, next to the
                            // form id in msg.
                            int gid = Task.Task_Form_Add(group);

                            AddLog("添加了表单:" + form_name);
                            return "{\"result\":\"1\",\"msg\":\"" + form_id.ToString() + "\",\"duang\":\"" + gid.ToString() + "\"}";
                        }
                        else
                        {
                            return "{\"result\":\"0\",\"msg\":\"failed\"}";
                        }
                    }
                    catch
                    {
                        // Any exception while reading back or creating the group is reported as
                        // "failed". The form row already inserted by Form_Add is not removed on
                        // this path.
                        return "{\"result\":\"0\",\"msg\":\"failed\"}";
                    }
                }
                else
                {
                    return "{\"result\":\"0\",\"msg\":\"failed\"}";
                }
            }
        }

        /// <summary>
        /// Updates the form whose id is in the query string. The duplicate-name check passes this
        /// id together with the name. A clash returns the escaped name as msg, the same way
        /// Form_Add does.
        /// </summary>
        private string Form_Update()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            string form_name = Utils.GetFormValue("form_name", 50);
            string form_fieldname = Utils.GetFormValue("form_fieldname", 4000);
            string needlogin = Utils.GetFormValue("needlogin");
            string maxsubmit = Utils.GetFormValue("maxsubmit");
            string listfield = Utils.GetFormValue("listfield");
            string needReply = Utils.GetFormValue("needReply");
            string isRefresh = Utils.GetFormValue("isRefresh");
            string isLocation = Utils.GetFormValue("isLocation");
            string needAudit = Utils.GetFormValue("needAudit");
            string exportField = Utils.GetFormValue("exportField");
            FormInfo info = new FormInfo();
            info.ID = id;
            info.Form_name = form_name;
            info.FormFieldName = form_fieldname;
            info.NeedLogin = Convert.ToInt32(needlogin);
            info.EveryoneSubnum = Convert.ToInt32(maxsubmit);
            info.ShowField = listfield;
            info.NeedReply = Convert.ToBoolean(Convert.ToInt32(needReply));
            info.IsRefresh = Convert.ToBoolean(Convert.ToInt32(isRefresh));
            info.IsLocation = Convert.ToBoolean(Convert.ToInt32(isLocation));
            info.NeedAudit = Convert.ToBoolean(Convert.ToInt32(needAudit));
            info.ExportField = exportField;
            if (FormDiy.Form_SearchCount(form_name, id) > 0)
            {
                return "{\"result\":\"0\",\"msg\":\"" + HttpUtility.JavaScriptStringEncode(form_name) + "\"}";
            }
            else
            {
                int result = FormDiy.Form_Update(info);
            }
            AddLog("修改了表单:" + form_name);
            return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
        }

        /// <summary>
        /// Deletes a form and then what belongs to it. The form is looked up by id first because
        /// every later delete is keyed by its Form_name. Each step runs only when the previous one
        /// reported affected rows: the form row through Form_Delete with groupid and lang, then
        /// fields, then content, then values. Success is returned once the form delete affects
        /// rows, even if the later steps affect none.
        /// </summary>
        private string Form_Delete()
        {
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            int groupid = Utils.StrToInt(Utils.GetQueryStringValue("groupid"), 0);
            int lang = Utils.StrToInt(Utils.GetQueryStringValue("lang"), 0);
            FormInfo info = FormDiy.Form_GetModel(id);
            if (info != null)
            {
                int n = FormDiy.Form_Delete(info.Form_name, groupid, lang);
                if (n > 0)
                {
                    //删除该表单下的下属字段
                    int m = Form_Field.Form_Field_Delete_Form(info.Form_name);
                    if (m > 0)
                    {
                        //删除该表单下的下属内容
                        int m1 = Form_Content.Form_Content_Delete_Form(info.Form_name, n, m);
                        // If the content delete that also receives the counts n and m affects no
                        // rows, the overload that takes only n is tried before the values are
                        // removed.
                        if (m1 > 0)
                        {
                            //删除该表单下的下属内容值
                            int m2 = Form_Value.Form_Value_Delete_Form(info.Form_name);
                        }
                        else
                        {
                            //删除该表单下的下属内容
                            int m1_2 = Form_Content.Form_Content_Delete_Form(info.Form_name, n);
                            if (m1_2 > 0)
                            {
                                //删除该表单下的下属内容值
                                int m2 = Form_Value.Form_Value_Delete_Form(info.Form_name);
                            }
                        }
                    }
                    AddLog("删除了表单:" + info.Form_name);
                    return "{\"result\":\"1\",\"msg\":\"" + HttpUtility.JavaScriptStringEncode(info.Form_name) + "\"}";
                }
            }
            // Reached when the id matches no form or when Form_Delete affects no rows.
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }
        #endregion

        #region 内容编辑

        /// <summary>
        /// Deletes one submitted content entry. The form is found through cid, and top identifies
        /// the entry inside that form. Form_Content_Field_Search decides the path. A null table
        /// returns "failed_val". An empty table returns success with top without deleting anything.
        /// Otherwise the content and its values are deleted and the action is logged.
        /// </summary>
        private string FormAudit_Delete()
        {
            int top = Utils.StrToInt(Utils.GetQueryStringValue("top"), 0);
            int cid = Utils.StrToInt(Utils.GetQueryStringValue("cid"), 0);
            FormInfo info = FormDiy.Form_GetModel(cid);
            if (info != null)
            {
                DataTable dt = FormDiy.Form_Content_Field_Search(info.Form_name, top);
                if (dt != null)
                {
                    if (dt.Rows.Count <= 0)
                        return "{\"result\":\"1\",\"msg\":\"" + top + "\"}";
                }
                else
                {

                    return "{\"result\":\"0\",\"msg\":\"failed_val\"}";
                }
                // Content rows are removed before their values. The reply does not depend on total
                // or on the value delete; it is success once these calls return.
                int total = Form_Content.Form_Content_Delete_Form(info.Form_name, info.ID, top);
                Form_Value.Form_Value_Delete(top, info.Form_name);
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
            AddLog("删除了表单内容:" + info.Form_name);
            return "{\"result\":\"1\",\"msg\":\"" + top + "\"}";
        }

        /// <summary>
        /// Hides one content entry: fid selects the form and cid the entry. Success needs both an
        /// existing form and affected rows from Form_Content_NoAudit, and the reply echoes cid.
        /// </summary>
        private string FormAudit_NoAudit()
        {
            int fid = Utils.StrToInt(Utils.GetQueryStringValue("fid"), 0);
            int cid = Utils.StrToInt(Utils.GetQueryStringValue("cid"), 0);
            FormInfo info = FormDiy.Form_GetModel(fid);
            if (info != null)
            {
                if (Form_Content.Form_Content_NoAudit(info.Form_name, cid, fid) > 0)
                {
                    AddLog("隐藏了表单内容thd: " + info.Form_name);
                    return "{\"result\":\"1\",\"msg\":\"" + cid + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        #endregion
    }
}
