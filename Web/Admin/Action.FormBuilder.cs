/*
 * Handles admin requests for submitted form data, choosing one branch by the TypeName request
 * value. The branches cover Excel export, process stop or reset, visit-log paging, export-progress
 * tracking, deleting records and changing their status (with SMS and email notices), image upload,
 * IP location lookup, linkage-menu children, form password checks, payment records and style
 * saving. Each branch reads its own request values and writes straight to the response. The form
 * kept in session is shared by the export, delete and status branches, and the "_excel" session
 * entry is shared by the two progress branches. Any branch that does not return ends at the final
 * -9999 log write.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Config;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using Common;
using Data;
using Utils;
using Entity;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Reads the session form and the TypeName value, then runs exactly one branch of the
        /// if/else chain. An empty TypeName returns before anything is written, including the
        /// trailing log.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The session form supplies FormId, FormTable, FormId_Status, ActiveId and the export
            // mode that the later branches rely on.
            FormInfo model = SessionInfo.GetForm(context);
            int FormId = WSRequest.Get("FormId", 0);
            string actionType = WSRequest.Get("TypeName");
            if (String.IsNullOrEmpty(actionType)) return;
            if (actionType == "DataExport")
            {
                // Column headers always begin with the serial-number title. The field-based export
                // then appends one header per field after it.
                ArrayList cols = new ArrayList();
                cols.Add("序号");
                int pageIndex = WSRequest.Get("PageIndex", 0);
                int pageSize = WSRequest.Get("PageSize", 10);
                // The posted ids pass through SafeIdList, so only integer tokens reach the IN
                // clause. The page index defaults to 0 and the page size to 10.
                DataTable items = Data.Form_Value.Form_ValueFieldName_Search_Reader(pageIndex, pageSize, 1, "DataID IN (" + SafeIdList(context.Request.Form["ids"]) + ")", "", "");

                // Mode 1 exports the query rows as they stand. The key list is "DataID" followed
                // by the third column (index 2) of every returned row.
                if (model.DataExport_Field == 1)
                {
                    ArrayList vals = new ArrayList();
                    vals.Add("DataID");
                    foreach (DataRow item in items.Rows)
                        vals.Add(item[2].ToString());
                    ArrayList field = new ArrayList();
                    // In this mode cols holds only the serial title, so field gets a single
                    // title/key pair.
                    for (int i = 0; i < cols.Count; i++)
                    {
                        field.Add(cols[i].ToString());
                        field.Add(vals[i].ToString());
                    }
                    Data.Form_Post.Form_Post_Output_Excel(context, field, vals, items);
                }
                else
                {
                    int count = 0;
                    // Loads up to 100 field definitions for the form, ordered by OrderId then Id.
                    // Each one adds its title as a header and FieldName plus "_Val" as the source
                    // column name.
                    IList<Form_ValueFieldNameInfo> valueNameList = Data.Form_Value.Form_ValueFieldName_Search(1, 100, 1, " FormId=" + FormId, "OrderId ASC, Id ASC", "*",ref count);
                    ArrayList names = new ArrayList();
                    foreach (Form_ValueFieldNameInfo info in valueNameList)
                    {
                        cols.Add(info.FieldTitle.ToString());
                        names.Add(info.FieldName + "_Val");
                    }
                    // With no field definitions, the column list comes from the second element of
                    // ValueField_Get. DataID is skipped because the export adds it as its own
                    // leading column.
                    if (valueNameList.Count <= 0)
                    {
                        foreach (string content in ValueField_Get(FormId.ToString())[1].Split(','))
                        {
                            if (content == "DataID") continue;
                            cols.Add(content);
                            names.Add(content);
                        }
                    }
                
                    // vals lines up index for index with the columns of dt: 0 is DataID, 1 is the
                    // serial number, and the rest are source column names. For example, fields
                    // Name and Phone give vals [DataID, serial, Name_Val, Phone_Val] and dt
                    // columns [DataID, serial title, Name title, Phone title].
                    ArrayList vals = new ArrayList();
                    vals.Add("DataID");
                    vals.Add("序号");
                    foreach (string content in names)
                        vals.Add(content);
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("DataID"));
                    foreach (string col in cols)
                        dt.Columns.Add(new DataColumn(col));
                    int index = 0;
                    foreach (DataRow item in items.Rows)
                    {
                        // The serial number counts from 1 in the order the query returned the
                        // rows.
                        index++;
                        DataRow dr = dt.NewRow();
                        for (var j = 0; j < vals.Count; j++)
                        {
                            if (j == 0)
                            {
                                dr[j] = item["DataID"];
                            }
                            else if (j == 1)
                                dr[j] = index;
                            else
                            {
                                // Looks for the source column by exact name. If no column matches,
                                // the cell stays DBNull.
                                foreach (DataColumn c in items.Columns)
                                {
                                    if (c.ColumnName == vals[j].ToString())
                                    {
                                        dr[j] = item[c.ColumnName];
                                        break;
                                    }
                                }
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                    // Builds a flat list that alternates header and key, pairing cols[i] with
                    // vals[i] for every header.
                    ArrayList field = new ArrayList();
                    for (int i = 0; i < cols.Count; i++)
                    {
                        field.Add(cols[i].ToString());
                        field.Add(vals[i].ToString());
                    }
                    Data.Form_Post.Form_Post_Output_Excel(context, field, vals, dt);
                }
            }
            // DataExport end
            else if (actionType == "ProcessList")
            {
                // State "1" logs a stop and clears the process data. Any other non-empty state
                // sets the process state to 0, resets its data id list and logs that. Id goes
                // through int.Parse, so a non-numeric value throws a FormatException. The branch
                // always returns, so the trailing log is skipped.
                string state = WSRequest.Get("state");
                string Id = WSRequest.Get("Id");
                if (!String.IsNullOrEmpty(state) && !String.IsNullOrEmpty(Id))
                {
                    if (state == "1")
                    {
                        DB_Process_Data.Process_Log_Add(1, int.Parse(Id), DB_Process_Data.Process_State_Stop_Name1, SessionInfo.GetUserInfo(context).UserId, SessionInfo.GetUserInfo(context).UserName);
                        DB_Process_Data.Data_ClearProcessData(context, int.Parse(Id));
                    }
                    else
                    {
                        DB_Process.Process_State_Set(int.Parse(Id), 0);
                        DB_Process_Data.Process_DataIdList_Reset(int.Parse(Id));
                        DB_Process_Data.Process_Log_Add(1, int.Parse(Id), DB_Process_Data.Process_State_Stop_Name0, SessionInfo.GetUserInfo(context).UserId, SessionInfo.GetUserInfo(context).UserName);
                    }
                }
                return;
            }
            else if (actionType == "VisitList")
            {
                // The page index defaults to 1 here. The total is counted separately, and the list
                // is filtered by ValueId with the newest entry first.
                int pageSize = WSRequest.Get("pageSize", 10);
                int pageIndex = WSRequest.Get("pageIndex", 1);
                int formId = WSRequest.Get("formId", 0);
                int valId = WSRequest.Get("valId", 0);
                int total = Visit_Log.Visit_Log_Get_Total_By_DataId(valId);
                List<Entity.VisitlogInfo> list = Visit_Log.Visit_Log_Get_List(pageIndex, pageSize, "ValueId=" + valId, "ID DESC", "");
                WSResponse.Echo(0, total, list);
            }
            else if (actionType == "AdminMonitor_Add")
            {
                // Reuses the progress object already in session or creates one. A progress of
                // exactly 100 marks it finished (status 1); any other value marks it running
                // (status 0). A missing or non-numeric progress makes Int32.Parse throw.
                string progress = WSRequest.Get("progress");
                FilesInfo file = context.Session["_excel"] as FilesInfo ?? new FilesInfo();
                file.FileProgress = Int32.Parse(progress);
                if (Int32.Parse(progress) == 100)
                {
                    file.FileStatus = 1;
                    file.FileStatusDesc = "导出成功！";
                }
                else
                {
                    file.FileStatus = 0;
                    file.FileStatusDesc = "导出中…";
                }
                context.Session["_excel"] = file;
            }
            else if (actionType == "AdminMonitor_Get")
            {
                // Writes the stored progress as JSON, or an empty string when no progress object
                // is in session.
                context.Response.Write(context.Session["_excel"] as FilesInfo == null ? "" : (context.Session["_excel"] as FilesInfo).ToJson());
            }
            else if (actionType == "Export_Check")
            {
                // Counts the files in the configured Excel directory. 100 or more writes "-2";
                // fewer writes "1".
                string[] file = System.IO.Directory.GetFiles(PluginConfig.Application(PluginConfig.Key_ExcelPath));
                if (file != null && file.Length >= 100)
                {
                    context.Response.Write("-2");
                }
                else
                {
                    context.Response.Write("1");
                }
            }
            else if (actionType == "JsFormCheck")
            {
                // A formId that is missing or unparsable becomes 0 and returns with no output.
                // Otherwise the stored JavaScript check text for that form is written.
                string formIdStr = context.Request.Form["formId"];
                int formId = WSValidate.ToInt(formIdStr, 0);
                if (formId < 1) return;
                string jsData = Data.Form.Form_Get_JsCheck(formId);
                context.Response.Write(jsData);
            }
            else if (actionType == "Form_Data_Del")
            {
                // Deletes the listed values of the session form. The visit-log deletion uses only
                // the first id in the list, while the XML data removal gets the whole list. A JSON
                // result is written at the end.
                string ids = context.Request.Form["ids"];
                if (String.IsNullOrEmpty(ids)) return;
                Data.Form_Value.Form_Value_Collection_Del(true, model.FormId, ids);

                int dataId = -1; //是否有访问记录表
                string[] tmp = ids.Split(',');
                // Split always returns at least one element, so dataId comes from the first token.
                // A non-numeric first token makes Int32.Parse throw.
                if (tmp.Length > 0) dataId = Int32.Parse(tmp[0]);
                Visit_Log.Visit_Log_Del_ByValueId(dataId);

                DataXmlService serv = new DataXmlService();
                serv.DataXmlDel(ids, model.FormId.ToString());

                SessionInfo.WriteJsonResult(context);
            }
            else if (actionType == "Form_Data_Status")
            {
                string ids = context.Request.Form["ids"];
                if (String.IsNullOrEmpty(ids)) return;

                IList<Form_ContentInfo> contents = new List<Form_ContentInfo>();
                int dataId = -1;
                // When FormId_Status is 0, the DataID_Status column of every filtered id is set to
                // the session form's ActiveId. If the column does not exist, an error is reported
                // through Plugin.Err and the method carries on to the notification step.
                if (model.FormId_Status == 0)
                {
                    if (Data.Form.Form_Table_isFieldExist(model.FormId, "DataID_Status"))
                    {
                        OleDbConnection conn = new OleDbConnection(PluginConfig.Application(PluginConfig.Key_OleDbConnStr));
                        OleDbCommand comm = new OleDbCommand();
                        comm.CommandText = "UPDATE " + model.FormTable + " SET DataID_Status=@DataID_Status " + " WHERE DataID IN (" + SafeIdList(ids) + ")";
                        comm.Parameters.Add(new OleDbParameter("@DataID_Status", OleDbType.VarWChar));
                        comm.Parameters["@DataID_Status"].Value = model.ActiveId;
                        comm.Connection = conn;
                        conn.Open();
                        comm.ExecuteNonQuery();
                        comm.Dispose();
                        conn.Close();
                    }
                    else
                    {
                        Common.Plugin.Err(context,model.FormTable + " 表不存在字段：DataID_Status，请联系系统管理员！");
                    }
                }

                // ids is non-empty after the earlier check, so the notice targets the first listed
                // record. WSValidate.ToInt converts its id.
                if (ids != "")
                    dataId = WSValidate.ToInt(ids.Split(',')[0]);
                
                switch (model.FormId_Status)
                {
                    case 0:
                        // Builds the notice text from the record's state template. It first fills
                        // {$DataID} and {$Now}, then any {$Field} placeholders from up to 1000 of
                        // the record's field values.
                        Form_PageState state = Data.Form_Post.Form_Post_State_ToString(dataId);
                        string sms = state.MessageTemplate.Replace("{$DataID}", state.ValueId.ToString()).Replace("{$Now}", DateTime.Now.ToString());
                        contents = Data.Form_Post.Form_Post_State_Get_FormData(1000, 0, string.Format("DataID=" + dataId, model.FormTable));
                        sms = Form_Replace_Sms(contents, sms);
                        contents = null;
                        // The SMS is built from the fields named in SendSmsField, limited to
                        // SendSmsNum values, and sent to the user who posted the record.
                        if (state.IsSendSms == 1)
                        {
                            contents = Data.Form_Post.Form_Post_State_Get_FormData(state.SendSmsNum, 0, string.Format(" DataID=" + dataId, model.FormTable), state.SendSmsField);
                            sms = Form_Replace_Sms(contents, sms);
                            contents = null;
                            BasePlugin.Use().Send_Sms(state.PostUserId, 0, sms);
                        }

                        if (state.IsSendEmail == 1)
                        {
                            // Accepts word-character local parts with optional "-" or "."
                            // segments, then "@", alphanumeric domain labels joined by "." or "-",
                            // and a final dot label. For example, "a.b@x-y.com" matches.
                            Regex r = new Regex(@"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$");
                            contents = Data.Form_Post.Form_Post_State_Get_FormData(state.SendEmailNum, 0, string.Format(" DataID=" + dataId, model.FormTable), state.SendEmailField);
                            // Mails the notice text only to values that are non-empty, whose field
                            // name is listed in SendEmailField, and that match the address
                            // pattern.
                            foreach (Form_ContentInfo item in contents)
                            {
                                if (WSValidate.ToStr(item) != "" && ConverterUtil.ContainsIgnorecase(state.SendEmailField, item.FieldName) && r.IsMatch(WSValidate.ToStr(item)))
                                {
                                    SmtpUtil.SendMail(WSValidate.ToStr(item), sms, "", "", "", "", "");
                                }
                            }
                        }
                        // Logs the record id, both notice flags and the final SMS text.
                        Common.Plugin.Write(context, Data.Form_Post.Form_Post_Result(0, "dataId: " + dataId + " | Sms（是否通知短信）：" + state.IsSendSms + ", isEmail（是否通知邮件）：" + state.IsSendEmail + "，Sms[" + sms + "]"));
                        break;
                }
                // The JSON result is written whatever FormId_Status is, including values that
                // match no case.
                SessionInfo.WriteJsonResult(context);
            }
            else if (actionType == "UploadImage")
            {
                // The reply is a bracket followed by comma-separated quoted items that are
                // appended as the steps run.
                context.Response.ContentType = "text/plain";
                string text = "[" + "";
                if (context.Request.Files != null && context.Request.Files.Count > 0)
                {
                    // The file field name comes from the "upload" query value and falls back to
                    // "upfile" when it is missing or empty.
                    string ufile = context.Request.QueryString["upload"];
                    if (ufile == null || ufile.Equals(""))
                        ufile = "upfile";

                    HttpPostedFile postedFile = context.Request.Files[ufile];
                    string text2 = postedFile.FileName + "";

                    try
                    {
                        // Uploads go ahead only when IsPermitIo passes. If FileImageIsUp rejects
                        // the file name, nothing is written before the return.
                        if (IsPermitIo())
                        {
                            bool flag = BasePlugin.Use().File.FileImageIsUp(text2);
                            if (flag)
                            {
                                // The size limit is in KB from config, with 500 used when the
                                // setting is zero or below. The file size is truncated to whole
                                // KB: 600,000 bytes gives 585, which is over a 500 limit.
                                int num = PluginConfig.Application(PluginConfig.Key_FilesMaxSize).ToInt();
                                if (num <= 0)
                                {
                                    num = 500;
                                }
                                long num2 = postedFile.ContentLength / 1024L;
                                if (num2 <= (long)num)
                                {
                                    // The new name is a 14-digit timestamp, a random number from
                                    // 100 to 998 (Next excludes its upper bound), and the original
                                    // extension taken from the last dot. A name with no dot makes
                                    // Substring throw, and the catch below reports it.
                                    string text3 = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                    int num3 = new Random().Next(100, 999);
                                    string text4 = text2.Substring(text2.LastIndexOf("."));
                                    text3 = text3 + num3 + text4;
                                    // The virtual folder is the app path, upload dir and files dir
                                    // followed by year/month/day folders. It is created on disk if
                                    // it does not exist.
                                    string virtualDir = string.Concat(new object[]
									{
										PluginConfig.Application(PluginConfig.Key_Path),
										PluginConfig.Application(PluginConfig.Key_UploadDir),
										"/",
										PluginConfig.Application(PluginConfig.Key_Web_FilesDir),
										"/",
										string.Format("{0:yyyy}/{0:MM}/{0:dd}/", System.DateTime.Now)
									});
                                    string text5 = HttpContext.Current.Server.MapPath(virtualDir);
                                    bool flag2 = !System.IO.Directory.Exists(text5);
                                    if (flag2)
                                    {
                                        System.IO.Directory.CreateDirectory(text5);
                                    }
                                    string filePath = text5 + text3;
                                    postedFile.SaveAs(filePath);
                                    // On success the reply becomes the alt-image tuple built from
                                    // the virtual path and the new file name.
                                    text = string.Concat(new string[]
									{
										"'altImg','", 
										virtualDir,
										text3,
										"', '文章插图'"
									});
                                    // Rebuilds the saved file's virtual URL from the same config
                                    // parts and the current date, then passes it to the redirect
                                    // helper.
                                    string redirect_url = PluginConfig.Application(PluginConfig.Key_Path) + PluginConfig.Application(PluginConfig.Key_UploadDir) + "/" +PluginConfig.Application(PluginConfig.Key_Web_FilesDir) + "/" + DateTime.Now.ToString("yyyy") + "/" + DateTime.Now.ToString("MM") + "/" + DateTime.Now.ToString("dd") + "/" + text3;
                                    WSResponse.RedirectToUrl(redirect_url, context);
                                }
                                else
                                {
                                    // Oversize files get a message quoting the limit in KB.
                                    text += "'文件大小超出" + num + "k'";
                                }
                                context.Response.Write(text);
                            }
                        }
                        else
                        {
                            Common.Plugin.Err(context,"Form_Post_Add", "请在样式页面开启后台上传设置。");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure during the save appends the error text to the reply, logs it
                        // through Plugin.Err and writes the reply.
                        text = text + "'保存失败，请检测相关目录是否存在或者写入权限'";
                        text = text + ",'" + ex.Message + "'";
                        Common.Plugin.Err(context, ex.Message, "文件路径：" + context.ToString());
                        context.Response.Write(text);
                    }
                    return;
                }
                // Reached only when the request carries no files.
                text += "'文件为空，上传失败'";
                context.Response.Write(text);
                return;
            }
            else if (actionType == "Item_Location")
            {
                // Loads one stored field value by id. The IP database path comes from the "IPPath"
                // app setting.
                int id = WSRequest.Get("Id", 0);
                Form_ContentInfo val = (Data.Form_ValueFileids.Form_Content_Get(id));
                Common.IPScanner ipScanner = new IPScanner(System.Configuration.ConfigurationManager.AppSettings["IPPath"]);
                if (val != null)
                {
                    // The field name picks the location parts. "locationsheng" and "ipaddress" use
                    // country and area, while "locationshi" uses city and area. A failed lookup
                    // writes the raw stored value, and any other field name writes nothing.
                    switch (val.FormFieldName.ToLower())
                    {
                        case "locationsheng":
                            try
                            {
                                Common.IPLocation iploc = ipScanner.IPLocation(val.Value);
                                context.Response.Write(Struct.BBCode8(iploc.country, iploc.area));
                            }
                            catch
                            {
                                context.Response.Write(val.Value);
                            }
                            break;

                        case "locationshi":
                            try
                            {
                                Common.IPLocation iploc = ipScanner.IPLocation(val.Value);
                                context.Response.Write(Struct.BBCode8(iploc.city, iploc.area));
                            }
                            catch
                            {
                                context.Response.Write(val.Value);
                            }
                            break;

                        case "ipaddress":
                            try
                            {
                                Common.IPLocation iploc = ipScanner.IPLocation(val.Value);
                                context.Response.Write(Struct.BBCode8(iploc.country, iploc.area));
                            }
                            catch
                            {
                                context.Response.Write(val.Value);
                            }
                            break;
                    }
                }
                else
                {
                    context.Response.Write("");
                }
            }
            else if (actionType == "LinkageMenu_Xml")
            {
                // Child items are filtered by ParentId. CoefficientType 1 also filters by
                // ClassLayer, type 3 also filters by the form in CoefficientValue, and other types
                // use ParentId alone. For example, firstId 12 with type 1 and layer 2 gives "
                // ParentId = 12 AND ClassLayer = 2".
                context.Response.ContentType = "text/xml";
                int fieldId = WSRequest.Get("FieldId", 0);
                int firstId = WSRequest.Get("firstId", 0);
                int classLayer = WSRequest.Get("ClassLayer", 0);
                Entity.Form_FieldInfo field = Data.Form_Fileds.Form_Fileds_Get(fieldId);
                if (field == null)
                {
                    context.Response.Write("None");
                    return;
                }
                string parameter_operator = " ParentId = " + firstId;
                if (field.CoefficientType == 1)
                {
                    parameter_operator = " ParentId = " + firstId + " AND ClassLayer = " + classLayer;
                }
                else if (field.CoefficientType == 3)
                {
                    parameter_operator = " ParentId = " + firstId + " AND FormId = " + field.CoefficientValue;
                }
                // Reads up to 5000 items and writes each one as a name/value element inside an
                // elements root.
                List<Form_ItemsInfo> linkageMenuParents = Data.Form_Class.Form_Items_List(1, 5000, parameter_operator);
                context.Response.Write("<elements>");
                foreach (Form_ItemsInfo linkageMenuParent in linkageMenuParents)
                {
                    WSResponse.Write(linkageMenuParent.ItemName, linkageMenuParent.ItemVal, context);
                }
                context.Response.Write("</elements>");
            }
            else if (actionType == "LinkageMenu")
            {
                // Uses the same filter as the XML branch, but orders by OrderID descending then Id
                // ascending and replies as plain text.
                int classLayer = WSRequest.Get("ClassLayer", 0);
                int firstId = WSRequest.Get("firstId", 0);
                int fieldId = WSRequest.Get("FieldId", 0);
                Entity.Form_FieldInfo field = Data.Form_Fileds.Form_Fileds_Get(fieldId);
                if (field == null)
                {
                    context.Response.Write("None");
                    return;
                }
                string operatorOrder = " ParentId = " + firstId;
                if (field.CoefficientType == 1)
                {
                    operatorOrder = " ParentId = " + firstId + " AND ClassLayer = " + classLayer;
                }
                else if (field.CoefficientType == 3)
                {
                    operatorOrder = " ParentId = " + firstId + " AND FormId = " + field.CoefficientValue;
                }
                List<Form_ItemsInfo> linkageMenuParents = Data.Form_Class.Form_Items_List(1, 5000, operatorOrder, "OrderID Desc,Id Asc");
                if (linkageMenuParents == null)
                {
                    context.Response.Write("None");
                    return;
                }
                // The reply is "OK:" followed by "name,value,|" for each item. For example, two
                // items give "OK:A,1,|B,2,|".
                context.Response.Write("OK:");
                IEnumerator emu = linkageMenuParents.GetEnumerator();
                while (emu.MoveNext())
                {
                    Form_ItemsInfo model_Item = (Form_ItemsInfo)emu.Current;
                    context.Response.Write(model_Item.ItemName + "," + model_Item.ItemVal + ",|");
                }
            }
            else if (actionType == "FormPw")
            {
                // A missing pass or a FormId of 0 writes "-1". Otherwise Form_ResubmitCheck is
                // called with the pass before the stored password is read.
                context.Response.ContentType = "text/plain";
                OleDbConnection conn = new OleDbConnection(PluginConfig.Application(PluginConfig.Key_OleDbConnStr));
                string pass = context.Request.Form["pass"];
                int formId = WSRequest.Get("FormId", 0);
                if (pass == null || pass == "" || formId == 0)
                {
                    context.Response.Write("-1");//参数错误
                    return;
                }
                Form_Check.Form_ResubmitCheck(pass);
                try
                {
                if (conn.State.ToString() == "Closed")
                {
                    conn.Open();
                }
                OleDbCommand comm = new OleDbCommand();
                comm.CommandText = "SELECT PassWord FROM Form_Form WHERE  FormId=" + formId;
                comm.Connection = conn;
              string result = Convert.ToString(comm.ExecuteScalar());
                // An exact string match writes "OK" and returns. A mismatch writes "-2" and goes
                // on to the trailing log write. The finally block disposes the connection on every
                // path.
                if (pass == result)
                {
                    comm.Dispose();
                    conn.Close();
                    context.Response.Write("OK");
                    return;
                }
                context.Response.Write("-2");
                comm.Dispose();
                conn.Close();
                }
                finally
                {
                    conn.Dispose();
                }
            }
            else if (actionType == "Payment_Add")
            {
                // Replies take the form status|code|message|hint. A zero amount or a missing
                // FormId or DataListId gives code -1 without touching the payment store.
                context.Response.ContentType = "html/text";
                int MoneyPayMode = WSRequest.Get("MoneyPayMode", 0);
                int money = WSRequest.Get("Money", 0);
                string formid = WSRequest.Get("FormId", "");
                string datalistid = WSRequest.Get("DataListId", "");
                int result = 0;
                if (money == 0 || formid == "" || datalistid == "")
                {
                    Common.Plugin.Write(Common.Plugin.Result(-1, "DataId：" + datalistid + "写入支付记录，金额为0"));
                    context.Response.Write("Err|-1|金额为0|click");
                    return;
                }
                // A result of 1 means the record was added and -2 means a duplicate payment. Every
                // other result is reported as -3. MoneyPayMode 1 picks one method label for the
                // log; other values pick the second label.
                result = Data.Payment_Record.Payment_Record_Add(MoneyPayMode, money, Int32.Parse(formid), Int32.Parse(datalistid));
                if (result == 1)
                {
                    Common.Plugin.Write(Common.Plugin.Result(0, "DataId：" + datalistid + "写入支付记录成功，支付方式：" + (MoneyPayMode == 1 ? "支付宝" : "  微信")));
                    context.Response.Write("OK|0|支付成功|success");
                    return;
                }
                else if (result == -2)
                {
                    Common.Plugin.Write(Common.Plugin.Result(-2, "DataId：" + datalistid + "写入支付记录失败，重复支付！"));
                    context.Response.Write("Err|-2|重复支付！|click");
                    return;
                }
                else
                {
                    Common.Plugin.Write(Common.Plugin.Result(-3, "DataId：" + datalistid + "写入支付记录失败，请查看数据库状态！"));
                    context.Response.Write("Err|-3|请求过于频繁|click");
                    return;
                }
            }
            else if (actionType == "SavaStyle")
            {
                // Saves the style fields posted for the form and replies with a script that calls
                // SuccessMsg or ErrMsg on the top window.
                context.Response.ContentType = "text/html";
                bool flag = Style.Save(Struct.Get("FormId"), Struct.Form("constraints"), Struct.Form("value"), Struct.Form("firstStyle"), Struct.Form("end"), Struct.Form("columnName"), Struct.Form("ValidateType"), Struct.Form("StyleThead"), Struct.Form("type"), Struct.Form("LinkageCascadeType"));
                if (flag)
                {
                    context.Response.Write("<script>window.top.SuccessMsg('编辑成功')</script>");
                    return;
                }
                context.Response.Write("<script>window.top.ErrMsg('编辑出错！')</script>");
            }
            // Branches that do not return earlier reach this line, including successful ones such
            // as VisitList and SavaStyle, so each of them also logs a -9999 result with the action
            // type.
            Common.Plugin.Write(Common.Plugin.Result(-9999, "ActionType：" + actionType));
        }

        /// <summary>
        /// Replaces every "{$FieldName}" placeholder with that field's value. For example, "Hi
        /// {$Name}" with Name = X becomes "Hi X". Placeholders with no matching field are left as
        /// they are.
        /// </summary>
        string Form_Replace_Sms(IList<Form_ContentInfo> contents, string Sms)
        {
            foreach (Form_ContentInfo item in contents)
            {
                string FieldName = "{$" + item.FieldName + "}";
                if (Sms.IndexOf(FieldName) != -1)
                {
                    Sms = Sms.Replace(FieldName, item.Value);
                }
            }
            return Sms;
        }
        /// <summary>
        /// Returning false means ASP.NET does not reuse a handler instance for another request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 过滤ID列表，仅保留整数
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIdList(string ids)
        {
            // Null or empty input is returned unchanged. Otherwise each comma token is trimmed and
            // kept only if it parses as an int. For example, "3, 7,x" becomes "3,7", and input
            // with no valid tokens becomes an empty string.
            if (String.IsNullOrEmpty(ids)) return ids;
            List<string> list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                if (Int32.TryParse(id.Trim(), out value)) list.Add(value.ToString());
            }
            return String.Join(",", list.ToArray());
        }

        /// <summary>
        /// 值域列出处理
        /// </summary>
        /// <param name="formId"></param>
        /// <returns></returns>
        private static string[] ValueField_Get(string formId)
        {
            // Returns a two-element array of the form id and a comma list of column names; the
            // export uses the second element. The base list is DataID plus three configured
            // default post fields.
            if (formId == "") return new string[0];
            //值域列
            string valueName = "DataID" + "," + PluginConfig.Application("Key_DefaultPostDateField") + "," + PluginConfig.Application("Key_DefaultPostUser1Field") + "," + PluginConfig.Application("Key_DefaultPostStateField");
            DataTable dt = DB_Process.Form_Info(formId.ToInt(0));
            // Only a form with a matching info row goes through the examine logic and
            // Process_Item_Search. Otherwise the base list is returned.
            if (dt.Rows.Count > 0)
            {
                string state = dt.Rows[0]["State"].ToString();
                int stateType = state.ToInt(0);
                bool examineIsLook = false; //是否设置了审核页打开查看
                string processExamineUrl = PluginConfig.Application(PluginConfig.Key_ProcessExaminePath);

                // State 1 adds the first-level node column. Third-party examine (ExamineType 2)
                // swaps formId for the linked process form, so the search and the returned id use
                // that form.
                if (stateType == 1)
                {
                    if (dt.Rows[0]["ExamineType"].ToInt(0) == 2)//第三方审核
                    {
                        formId = dt.Rows[0]["ProcessFormId"].ToString();
                        processExamineUrl = dt.Rows[0]["ProcessExamineUrl"].ToString();
                    }
                    string processNode = PluginConfig.Application(PluginConfig.Key_ProcessNode);
                    processNode += "1";//查询审核基本表“一级节点“常用信息状态
                    Entity.ProcessInfo info = new Entity.ProcessInfo();
                    info.FormId_Sub = Int32.Parse(formId);
                    info = (Entity.ProcessInfo)Common.EntityHelper.GetEntity(info, dt.Rows[0], "_" + PluginConfig.Application(PluginConfig.Key_ProcessBasic));
                    if (info.IsLook == 1) examineIsLook = true;
                    valueName += "," + processNode;
                }
                else if (stateType == 2)//简单审核
                {
                    Entity.Process_ExamineListInfo info = DB_Process_Examine.Process_Examine_List_Get(dt.Rows[0]["ExamineId"].ToInt());
                    if (info.IsLook == 1) examineIsLook = true;
                    string processNode = PluginConfig.Application(Config.PluginConfig.Key_ProcessNode);
                    if (WSValidate.ToInt(info.ExamineNodeState) == 2)
                    {
                        processNode += "2";//查询审核基本表“二级节点“常用信息状态
                    }
                    else
                    {
                        processNode += "1";//查询审核基本表“一级节点“常用信息状态
                    }
                    valueName += "," + processNode;
                }

                // When the examine setup has IsLook set, the whole list is replaced by DataID and
                // the configured look-status column.
                if (examineIsLook) valueName = "DataID," + PluginConfig.Application(Config.PluginConfig.Key_ProcessIsLook);//查询是否查看状态
                //查询审核状态值。查询“一级节点“常用信息状态、“是否查看”状态

                string result = DB_Process.Process_Item_Search(formId.ToInt(0), 2, valueName);
                //根据 DataID(审核基本表) 查询审核表该值域
                if (result != "")
                    return (formId.ToString() + "?" + result).Split('?');//合并
            }
            // For example, form "5" with no info row gives ["5", "DataID,<date field>,<user
            // field>,<state field>"], with the three configured names filled in.
            return (formId.ToString() + "?" + valueName).Split('?');//合并
        }

        /// <summary>
        /// 过滤URL
        /// </summary>
        /// <returns></returns>
        public bool IsPermitIo()
        {
            // Lowercases the full request URL and returns true only when none of the listed host
            // strings appear. A match at index 0 would count as absent, but an absolute URL begins
            // with its scheme, so a listed host is always found after that.
            string text = HttpContext.Current.Request.Url.ToString().ToLower();
            return text.IndexOf("www.customer-a.example") <= 0 && text.IndexOf("sync.customer-a.example") <= 0 && text.IndexOf("sync2.customer-a.example") <= 0 && text.IndexOf("form.customer-b.example") <= 0 && text.IndexOf("form2.customer-b.example") <= 0 && text.IndexOf("reg2.customer-c.example") <= 0 && text.IndexOf("form.customer-d.example") <= 0 && text.IndexOf("form2.customer-d.example") <= 0 && text.IndexOf("form.customer-a.example") <= 0 && text.IndexOf("form.customer-e.example") <= 0 && text.IndexOf("portal1.customer-f.example") <= 0  && text.IndexOf("portal2.customer-f.example") <= 0 && text.IndexOf("form2.customer-c.example") <= 0;
        }
    }
}
