/*
 * Admin-only JSON endpoint for the fields of a custom form: checking a proposed name, and adding,
 * updating, reading, showing, hiding and deleting fields. ProcessRequest requires a logged-in
 * admin, dispatches on the ActionsType query value and writes the handler's string as the
 * response. Name uniqueness is checked through Form_Field_SearchCount within one form id, and both
 * add and update apply that check before writing. Field rows go through Form_Field; deleting a
 * field also removes its stored values through Form_Value. Replies carry result "1" or "0", and
 * the single-field read returns the settings as an object literal.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using Data;
using WebSite.Admin;

namespace Web.Admin
{
    /// <summary>
    /// Ajax请求动作地址，验证层
    /// </summary>
    public partial class Field : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// An unmatched ActionsType leaves an empty body, and a failed login yields msg "Login".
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
                    case "field_checkfieldname":
                        Result = Form_Field_CheckFieldName();
                        break;
                    case "field_add":
                        Result = Form_Field_Add();
                        break;
                    case "field_status_noshow":
                        Result = Form_Field_NoShow();
                        break;
                    case "field_status_show":
                        Result = Form_Field_Show();
                        break;
                    case "field_update":
                        Result = Form_Field_Update();
                        break;
                    case "field_getmodel":
                        Result = Form_Field_GetModel();
                        break;
                    case "field_delete":
                        Result = Form_Field_Delete();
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

        /// <summary>
        /// Validates a field name before it is saved. The site configuration is loaded from the
        /// WebConfig row ("SiteConfig", 1, 1) and deserialized from XML. Its FormFieldReplace value
        /// is read as a comma-separated list of banned names. Both sides are lowercased, so the
        /// comparison ignores case: with "Id,Title" the list is {"id","title"} and "TITLE" is
        /// rejected. A name that passes is still rejected if Form_Field_SearchCount finds it
        /// already in form_id.
        /// </summary>
        private string Form_Field_CheckFieldName()
        {
            string fieldname = Utils.GetFormValue("fieldname");
            int form_id = Utils.StrToInt(Utils.GetFormValue("form_id"), 0);
            WebConfigInfo wmodel = WebConfig.WebConfig_GetModel("SiteConfig", 1, 1);
            var sd = Utils.XmlDeserialize<SiteConfig>(wmodel.Xml);
            string fs = sd.FormFieldReplace;
            System.Collections.ArrayList aList = new System.Collections.ArrayList();
            foreach (var f in fs.Split(','))
            {
                aList.Add(f.ToLower());
            }
            // An all-blank list skips the banned-name check. Without this guard, an empty setting
            // would still give one empty entry after Split, and that entry would match an empty
            // field name.
            if (!string.IsNullOrWhiteSpace(fs))
            {
                if (aList.Contains(fieldname.ToLower()))
                {
                    return "{\"result\":\"0\",\"msg\":\"关键字表单已被禁止使用\"}";
                }
            }
            if (Form_Field_SearchCount(fieldname, form_id) != 0)
            {
                return "{\"result\":\"0\",\"msg\":\"该表单字段名已经存在\"}";
            }
            else
            {
                return "{\"result\":\"1\",\"msg\":\"该表单字段名可以使用\"}";
            }
        }

        /// <summary>
        /// Adds a field to the form whose id comes from the query string, not from the posted form.
        /// Numeric settings go through Utils.StrToInt with 0 as the second argument. The duplicate
        /// check runs before anything is written, and on success the new field id is returned as
        /// msg.
        /// </summary>
        private string Form_Field_Add()
        {
            int form_Id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            string field_title = Utils.GetFormValue("title");
            string field_fieldname = Utils.GetFormValue("fieldname", 50);
            string field_fieldtype = Utils.GetFormValue("fieldtype");
            string field_fieldlen = Utils.GetFormValue("fieldlen");
            int field_searchable = Utils.StrToInt(Utils.GetFormValue("field_searchable"), 0);
            string field_isnull = Utils.GetFormValue("field_isnull");
            int field_def_type = Utils.StrToInt(Utils.GetFormValue("field_def_type"), 0);
            int field_ischeckbox = Utils.StrToInt(Utils.GetFormValue("field_ischeckbox"), 0);
            int field_status = Utils.StrToInt(Utils.GetFormValue("field_status"), 0);
            int displayOrder = Utils.StrToInt(Utils.GetFormValue("displayOrder"), 0);
            string field_defvalue = Utils.GetFormValue("defvalue");

            string field_css_class = Utils.GetFormValue("field_css_class");
            string field_boundary_type = Utils.GetFormValue("field_boundary_type");
            string field_boundary_encrypt_type = Utils.GetFormValue("field_boundary_encrypt_type");
            string field_effect = Utils.GetFormValue("field_effect");
            string field_mask = Utils.GetFormValue("field_mask");
            string field_preg = Utils.GetFormValue("field_preg");
            string field_preg_js = Utils.GetFormValue("field_preg_js");
            string field_required = Utils.GetFormValue("field_required");
            string field_placeholder = Utils.GetFormValue("field_placeholder");

            string DesTitle = Utils.GetFormValue("DesTitle");

            #region 重复判断
            // Any nonzero count counts as a clash within this form, not only a count of 1.
            if (Form_Field_SearchCount(field_fieldname, form_Id) != 0)
            {
                return "{\"result\":\"0\",\"msg\":\"该表单字段名已经存在\"}";
            }
            #endregion

            Form_FieldInfo info = new Form_FieldInfo();
            info.Form_ID = form_Id;
            info.FieldCssClass = field_css_class;
            info.FieldTitle = field_title;
            info.FieldDesTitle = DesTitle;
            info.FieldName = field_fieldname;
            info.FieldType = field_fieldtype;
            info.FieldLen = Utils.StrToInt(field_fieldlen, 0);
            info.Searchable = field_searchable;
            info.IsNull = Utils.StrToInt(field_isnull, 0);
            info.IsCheckbox = field_ischeckbox;
            info.DefType = field_def_type;
            info.Status = field_status;
            info.DisplayOrder = displayOrder;
            info.DefValue = field_defvalue;
            info.Mask = field_mask;
            info.Preg = field_preg;
            info.PregJs = field_preg_js;
            info.BoundaryType = field_boundary_type;
            info.BoundaryEncryptType = field_boundary_encrypt_type;
            info.Effect = field_effect;
            info.Required = Utils.StrToInt(field_required, 0);
            // FieldCss and FieldCssClass both receive the same posted field_css_class value.
            info.FieldCss = field_css_class;
            info.Placeholder = field_placeholder;

            int result = Form_Field.Form_Field_Add(info);
            if (result > 0)
            {
                AddLog("在{0}表单中添加了字段:" + field_fieldname);
                return "{\"result\":\"1\",\"msg\":\"" + result.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Hides a field: id selects the field row, and fid is passed to Form_Field_NoShow together
        /// with the field's stored name. The field is loaded first so the name comes from the
        /// database, not the request. A missing field or zero affected rows yields "failed".
        /// </summary>
        private string Form_Field_NoShow()
        {
            int fid = Utils.StrToInt(Utils.GetQueryStringValue("fid"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Form_FieldInfo info = Form_Field.Form_Field_GetModel(id);
            if (info != null)
            {
                if (Form_Field.Form_Field_NoShow(info.FieldName, fid, id) > 0)
                {
                    AddLog("在{0}表单中隐藏了字段" + info.FieldName);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Same flow as Form_Field_NoShow but calls Form_Field_Show: the same lookups and replies,
        /// with a different log text.
        /// </summary>
        private string Form_Field_Show()
        {
            int fid = Utils.StrToInt(Utils.GetQueryStringValue("fid"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Form_FieldInfo info = Form_Field.Form_Field_GetModel(id);
            if (info != null)
            {
                if (Form_Field.Form_Field_Show(info.FieldName, fid, id) > 0)
                {
                    AddLog("在{0}表单中发布了字段" + info.FieldName);
                    return "{\"result\":\"1\",\"msg\":\"" + id + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Returns every stored setting of one field for the edit dialog, read by the id query
        /// value. The body is a JavaScript object literal with bare keys and single-quoted strings,
        /// not strict JSON, so the client must accept that form. String values pass through
        /// HttpUtility.JavaScriptStringEncode, which escapes quotes and backslashes so a value
        /// cannot close its quoted string. Numeric values are appended raw. The leading say, error
        /// and dialog keys and the rule texts are fixed values.
        /// </summary>
        private string Form_Field_GetModel()
        {
            int fid = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);

            Form_FieldInfo info = Form_Field.Form_Field_GetModel(fid);
            if (info != null)
            {
                string json = "";
                json = "say:false,";
                json += "error:false,";
                json += "dialogAlert:false,";
                json += "dialogRule:false,";
                json += "ruleText:'请输入*或者有效的*',";
                json += "dialogText:'请输入有效的表单*',";
                json += "ID:" + info.ID + ",";
                json += "FieldTitle:'" + HttpUtility.JavaScriptStringEncode(info.FieldTitle) + "',";
                json += "FieldDesTitle:'" + HttpUtility.JavaScriptStringEncode(info.FieldDesTitle) + "',";
                json += "FieldName:'" + HttpUtility.JavaScriptStringEncode(info.FieldName) + "',";
                json += "FieldType:'" + HttpUtility.JavaScriptStringEncode(info.FieldType) + "',";
                json += "FieldLen:" + info.FieldLen + ",";
                json += "IsSearch:" + info.Searchable + ",";
                json += "IsNull:" + info.IsNull + ",";
                json += "IsCheckbox:" + info.IsCheckbox + ",";
                json += "DefType:" + info.DefType + ",";
                json += "Status:" + info.Status + ",";
                json += "DisplayOrder:" + info.DisplayOrder + ",";
                json += "DefValue:'" + HttpUtility.JavaScriptStringEncode(info.DefValue) + "',";
                json += "Form_ID:" + info.Form_ID + ",";
                json += "Mask:'" + HttpUtility.JavaScriptStringEncode(info.Mask) + "',";
                json += "Preg:'" + HttpUtility.JavaScriptStringEncode(info.Preg) + "',";
                json += "PregJs:'" + HttpUtility.JavaScriptStringEncode(info.PregJs) + "',";
                json += "FieldCssClass:'" + HttpUtility.JavaScriptStringEncode(info.FieldCssClass) + "',";
                json += "BoundaryType:'" + HttpUtility.JavaScriptStringEncode(info.BoundaryType) + "',";
                json += "BoundaryEncryptType:'" + HttpUtility.JavaScriptStringEncode(info.BoundaryEncryptType) + "',";
                json += "Effect:'" + HttpUtility.JavaScriptStringEncode(info.Effect) + "',";
                // Required is numeric but is wrapped in quotes, so the client receives it as a
                // string such as '1'.
                json += "Required:'" + info.Required + "',";
                json += "FieldCss:'" + HttpUtility.JavaScriptStringEncode(info.FieldCss) + "',";
                json += "Placeholder:'" + HttpUtility.JavaScriptStringEncode(info.Placeholder) + "',";
                // result is the last key, so every earlier line must end with a comma and this one
                // must not.
                json += "result:'1'";
                return "{" + json + "}";
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }

        /// <summary>
        /// Updates the field with the query id; fid is the owning form and is returned as msg on
        /// success. The duplicate check is skipped when the posted name equals the stored name, so
        /// saving a field without renaming it does not collide with itself. For example, field 7
        /// named "email" posted again as "email" passes. Posted as "phone", it fails if "phone"
        /// already exists in form fid.
        /// </summary>
        private string Form_Field_Update()
        {
            int fid = Utils.StrToInt(Utils.GetQueryStringValue("fid"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            string field_title = Utils.GetFormValue("title");
            string field_fieldname = Utils.GetFormValue("fieldname", 50);
            string field_fieldtype = Utils.GetFormValue("fieldtype");
            string field_fieldlen = Utils.GetFormValue("fieldlen");
            int field_searchable = Utils.StrToInt(Utils.GetFormValue("field_searchable"), 0);
            string field_isnull = Utils.GetFormValue("field_isnull");
            int field_def_type = Utils.StrToInt(Utils.GetFormValue("field_def_type"), 0);
            int field_ischeckbox = Utils.StrToInt(Utils.GetFormValue("field_ischeckbox"), 0);
            int displayOrder = Utils.StrToInt(Utils.GetFormValue("displayOrder"), 0);
            string field_defvalue = Utils.GetFormValue("defvalue");

            string field_css_class = Utils.GetFormValue("field_css_class");
            string field_boundary_type = Utils.GetFormValue("field_boundary_type");
            string field_boundary_encrypt_type = Utils.GetFormValue("field_boundary_encrypt_type");
            string field_effect = Utils.GetFormValue("field_effect");
            string field_mask = Utils.GetFormValue("field_mask");
            string field_preg = Utils.GetFormValue("field_preg");
            string field_preg_js = Utils.GetFormValue("field_preg_js");
            string field_required = Utils.GetFormValue("field_required");
            string field_placeholder = Utils.GetFormValue("field_placeholder");

            string DesTitle = Utils.GetFormValue("DesTitle");
            #region 重复判断
            Form_FieldInfo existing = Form_Field.Form_Field_GetModel(id);
            // When the id matches no field, existing is null and the duplicate check always runs.
            if ((existing == null || existing.FieldName != field_fieldname) && Form_Field_SearchCount(field_fieldname, fid) != 0)
            {
                return "{\"result\":\"0\",\"msg\":\"该表单字段名已经存在\"}";
            }
            #endregion

            Form_FieldInfo info = new Form_FieldInfo();
            info.ID = id;
            info.FieldCssClass = field_css_class;
            info.FieldTitle = field_title;
            info.FieldDesTitle = DesTitle;
            info.FieldName = field_fieldname;
            info.FieldType = field_fieldtype;
            info.FieldLen = Utils.StrToInt(field_fieldlen, 0);
            info.Searchable = field_searchable;
            info.IsNull = Utils.StrToInt(field_isnull, 0);
            info.IsCheckbox = field_ischeckbox;
            info.DefType = field_def_type;
            info.DisplayOrder = displayOrder;
            info.DefValue = field_defvalue;
            info.Mask = field_mask;
            info.Preg = field_preg;
            info.PregJs = field_preg_js;
            info.BoundaryType = field_boundary_type;
            info.BoundaryEncryptType = field_boundary_encrypt_type;
            info.Effect = field_effect;
            info.Required = Utils.StrToInt(field_required, 0);
            info.FieldCss = field_css_class;
            info.Placeholder = field_placeholder;

            int result = Form_Field.Form_Field_Update(info);
            if (result > 0)
            {
                AddLog("在{0}表单中编辑了字段:" + field_fieldname);
                return "{\"result\":\"1\",\"msg\":\"" + fid.ToString() + "\"}";
            }
            else
            {
                return "{\"result\":\"0\",\"msg\":\"failed\"}";
            }
        }

        /// <summary>
        /// Deletes one field: id selects the field and ff the form. Both the field row and its
        /// stored values are removed by field name and ff. Success depends only on the field
        /// delete. The values delete only decides whether AddLog is called, so a field with no
        /// saved values is deleted without a log entry.
        /// </summary>
        private string Form_Field_Delete()
        {
            int ff = Utils.StrToInt(Utils.GetQueryStringValue("ff"), 0);
            int id = Utils.StrToInt(Utils.GetQueryStringValue("id"), 0);
            Form_FieldInfo field = Form_Field.Form_Field_GetModel(id);
            if (field != null)
            {
                int n = Form_Field.Form_Field_Delete(field.FieldName, ff);
                if (n > 0)
                {
                    //删除该表单下的下属字段
                    int m = Form_Value.Form_Value_Delete_Field(field.FieldName, ff);
                    if (m > 0)
                    {
                        AddLog("在{0}表单中删除了字段:" + field.FieldName);
                    }
                    return "{\"result\":\"1\",\"msg\":\"" + HttpUtility.JavaScriptStringEncode(field.FieldName) + "\"}";
                }
            }
            return "{\"result\":\"0\",\"msg\":\"failed\"}";
        }
    }
}
