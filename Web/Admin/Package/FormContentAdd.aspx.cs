using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Common;
namespace Web.Admin.Package
{
    /// <summary>
    /// FormContent_Add 的摘要说明。
    /// </summary>
    public class FormContentAdd : ManageBasePage
    {
        protected int formid = Common.CMSRequest.GetInt("formid");
        protected int contentid = Common.CMSRequest.GetInt("contentid");
        protected int id = Common.CMSRequest.GetInt("id");
        protected Entity.FormInfo formmodel = null;

        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected Literal LitFormName;
        protected Panel panSend;
        protected Panel panContent;
        protected Literal litContentTitle;
        protected Literal LitUserName;
        protected TextBox txbAddtime;
        protected Literal litIP;
        protected Literal LitInput;
        protected Panel panReply;
        protected TextBox txbReplyTime;
        protected TextBox txbReply;
        protected Panel panAudit;
        protected CheckBox chbIsAudit;
        protected LinkButton lnbBtn;
        protected Literal litReturn;


        protected void Page_Init(object sender, System.EventArgs e)
        {
            if (Common.CMSRequest.GetQueryInt("id") > 0)
            {
                CheckPower(Common.Enums.PowerFlag.package_formcontent.ToString());
            }
            else
            {
                CheckPower(Common.Enums.PowerFlag.package_formcontentsystem.ToString());
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                //已填写的资料
                Dictionary<string, string> valuelist = new Dictionary<string, string>();

                if (id > 0)
                {
                    //修改
                    Entity.Form_ContentInfo model = Data.Form_Content.Form_Content_GetModel(id);

                    if (model == null)
                    {
                        PrintError("错误的内容", Request.UrlReferrer.ToString(), true);
                    }

                    CheckPowerFormContent(model.Form_Id.ToString());

                    formmodel = Data.FormDiy.Form_GetModel(model.Form_Id);

                    if (formmodel == null)
                    {
                        formmodel = new Entity.FormInfo();
                    }

                    formid = formmodel.ID;

                    //回复
                    if (formmodel.NeedReply)
                    {
                        this.panReply.Visible = true;

                        //回复资料
                        txbReply.Text = model.Reply;

                        //回复时间
                        txbReplyTime.Text = (model.ReplyTime - Common.Utils.StrToDateTime("2010-10-10 10:10:10")).Days >= 1 ? model.ReplyTime.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        this.panReply.Visible = false;
                    }


                    //审核
                    if (formmodel.NeedAudit)
                    {
                        this.panAudit.Visible = true;
                        chbIsAudit.Checked = model.IsAudit;
                    }
                    else
                    {
                        this.panAudit.Visible = false;
                    }

                    this.panSend.Visible = true;

                    //添加时间
                    txbAddtime.Text = model.Addtime.ToString("yyyy-MM-dd HH:mm:ss");

                    LitFormName.Text = formmodel.Form_name;

                    //用户
                    LitUserName.Text = model.UserName + " / " + model.User_Id;
                    //ip
                    litIP.Text = model.Ip;

                    foreach (Entity.Form_ValueFieldNameInfo item in model.Valuelist)
                    {
                        if (!valuelist.ContainsKey(item.FieldName))
                            valuelist.Add(item.FieldName, item.FieldValue);
                    }

                    //主题
                    if (model.Content_ID > 0)
                    {
                        Entity.Module_ContentInfo content = Data.Module_Content.Module_Content_GetModel(model.Content_ID);

                        if (content != null)
                            litContentTitle.Text = content.Title;
                    }
                }
                else
                {
                    //添加
                    CheckPowerFormContent(formid.ToString());

                    if (formid <= 0)
                    {
                        PrintError("错误的表单", Request.UrlReferrer.ToString(), true);
                    }

                    formmodel = Data.FormDiy.Form_GetModel(formid);

                    if (formmodel == null)
                    {
                        PrintError("错误的表单", Request.UrlReferrer.ToString(), true);
                    }

                    //添加时间
                    txbAddtime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    LitFormName.Text = formmodel.Form_name;

                    if (formmodel.NeedReply)
                    {
                        panReply.Visible = true;
                    }
                    else
                    {
                        panReply.Visible = false;
                    }

                    if (formmodel.NeedAudit)
                    {
                        panAudit.Visible = true;
                        chbIsAudit.Checked = true;
                    }
                    else
                    {
                        panAudit.Visible = false;
                    }

                    panSend.Visible = false;
                }

                if (!formmodel.NeedReply)
                {
                    panReply.Visible = false;
                }

                if (!formmodel.NeedAudit)
                {
                    panAudit.Visible = false;
                }


                //需求
                StringBuilder input = new StringBuilder();

                int count = Data.Form_Field.Form_Field_SearchCount("Form_ID=" + this.formid);

                IList<Entity.Form_FieldInfo> list = Data.Form_Field.Form_Field_Search_IList(count, count, 1, "Form_ID=" + this.formid, "Order_ID", "ASC");

                if (list.Count <= 0)
                {
                    input.Append("<tr><td  class=\"even\">没有字段</td></tr>\n");
                }

                foreach (Entity.Form_FieldInfo item in list)
                {
                    if (item.FieldName == "ID")
                    {
                        continue;
                    }

                    input.Append("<tr>");
                    input.Append("<td  class=\"left_title_2\">" + item.DesTitle + "：</td></tr>\n");
                    input.Append("<tr><td  class=\"even\">\n");

                    string fieldvalue = valuelist.ContainsKey(item.FieldName) ? valuelist[item.FieldName] : "";

                    string style = (item.Width > 0 || item.Height > 0) ? " style=\"" + (item.Width > 0 ? "width: " + item.Width + "px" : "") + ";" + (item.Height > 0 ? "height: " + item.Height + "px" : "") + ";\"" : "";

                    switch (item.FieldType)
                    {
                        case "text":
                            input.Append("<input type=\"text\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " />");
                            break;
                        case "textarea":
                            input.Append("<textarea" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" rows=\"" + (item.Height <= 0 ? "5" : item.Height.ToString()) + "\"" + (item.IsNull ? "" : " class=\"required\"") + ">" + fieldvalue + "</textarea>");
                            break;
                        case "editor":
                            input.Append("<textarea name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" class=\"editor" + (item.IsNull ? "" : " required") + "\">" + fieldvalue + "</textarea>");
                            input.Append("<label><input type=\"checkbox\" name=\"field_" + item.FieldName + "_remote\" value=\"1\" />下载远程图片</label>");
                            break;
                        case "password":
                            input.Append("<input type=\"password\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " />");
                            break;
                        case "email":
                            input.Append("<input type=\"text\"" + style + " class=\"email" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" />");
                            break;
                        case "number":
                            input.Append("<input type=\"text\"" + style + " class=\"number" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" />");
                            break;
                        case "date":
                            input.Append("<input type=\"text\"" + style + " class=\"date" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" onfocus=\"WdatePicker({dateFmt:'" + item.DateFormat + "'})\" />");
                            break;
                        case "datetime":
                            input.Append("<input type=\"text\"" + style + " class=\"datetime" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" onfocus=\"WdatePicker({dateFmt:'" + item.DateFormat + "'})\" />");
                            break;
                        case "time":
                            input.Append("<input type=\"text\"" + style + " class=\"time" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" onfocus=\"WdatePicker({dateFmt:'" + item.DateFormat + "'})\" />");
                            break;
                        case "file":
                            input.Append("<span id=\"upload_" + item.FieldName + "\" class=\"upload\" title=\"field_" + item.FieldName + "\"></span>");
                            input.Append("<input type=\"text\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " />");
                            break;
                        case "image":
                            input.Append("<span id=\"upload_" + item.FieldName + "\"></span>");
                            input.Append("<input type=\"text\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " /> <input type=\"button\" value=\"上传\" onclick=\"upload('field_" + item.FieldName + "', 'image')\" /> <span id=\"preview_" + item.FieldName + "\"></span>");
                            break;
                        case "images":
                            input.Append("<span id=\"upload_" + item.FieldName + "\"></span>");
                            input.Append("<input type=\"text\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " /> <input type=\"button\" value=\"上传\" onclick=\"upload('field_" + item.FieldName + "', 'images')\" /> <span id=\"preview_" + item.FieldName + "\"></span>");
                            break;
                        case "select":
                            input.Append("<select name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\"" + (item.IsNull ? "" : " class=\"required\"") + ">");
                            input.Append("<option value=\"\"></option>");
                            string[] values = Common.Utils.SplitString(item.Values, "\n");
                            foreach (string value in values)
                            {
                                string tv = value.Replace("\r", "").Trim();
                                input.Append("<option value=\"" + tv + "\"" + (fieldvalue == tv ? " selected=\"selected\"" : "") + ">" + tv + "</option>");
                            }
                            input.Append("</select>");
                            break;
                        case "radio":
                            string[] values3 = Common.Utils.SplitString(item.Values, "\n");
                            int re = 0;
                            foreach (string value in values3)
                            {
                                string tv = value.Replace("\r", "").Trim();
                                input.Append("<input type=\"radio\" value=\"" + tv + "\" id=\"field_" + item.FieldName + "_" + re + "\" name=\"field_" + item.FieldName + "\"" + (fieldvalue == tv ? " checked=\"checked\"" : "") + " class=\"radio" + (item.IsNull ? "" : " required") + "\" /><label for=\"field_" + item.FieldName + "_" + re + "\">" + tv + "</label>");
                                re++;
                            }
                            break;
                        case "checkbox":
                            string[] values2 = Common.Utils.SplitString(item.Values, "\n");
                            int ck = 0;
                            foreach (string value in values2)
                            {
                                string tv = value.Replace("\r", "").Trim();
                                input.Append("<input type=\"checkbox\" value=\"" + tv + "\" id=\"field_" + item.FieldName + "_" + ck + "\" name=\"field_" + item.FieldName + "\"" + (("," + fieldvalue + ",").IndexOf("," + tv + ",") > -1 ? " checked=\"checked\"" : "") + " class=\"checkbox" + (item.IsNull ? "" : " required") + "\" /><label for=\"field_" + item.FieldName + "_" + ck + "\">" + tv + "</label>");
                                ck++;
                            }
                            break;
                        case "url":
                            input.Append("<input type=\"text\"" + style + " class=\"url" + (item.IsNull ? "" : " required") + "\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" />");
                            break;
                        case "textselect":
                            input.Append("<input type=\"text\"" + style + " name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\"" + (item.IsNull ? "" : " class=\"required\"") + " />");
                            input.Append(" <select name=\"select_" + item.FieldName + "\" id=\"select_" + item.FieldName + "\" onchange=\"document.getElementById('field_" + item.FieldName + "').value=this.value;\">");
                            string[] values4 = Common.Utils.SplitString(item.Values, "\n");
                            input.Append("<option value=\"\"></option>");
                            foreach (string value in values4)
                            {
                                string tv = value.Replace("\r", "").Trim();
                                input.Append("<option value=\"" + tv + "\"" + (fieldvalue == tv ? " selected=\"selected\"" : "") + ">" + tv + "</option>");
                            }
                            input.Append("</select>");
                            break;
                        case "link":
                            input.Append("<input type=\"text\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" /> <a href=\"" + fieldvalue + "\" target=\"_blank\">" + item.DesTitle + "</a>");
                            break;
                        case "video":
                            input.Append("<input type=\"text\" name=\"field_" + item.FieldName + "\" id=\"field_" + item.FieldName + "\" value=\"" + fieldvalue + "\" /> <a href=\"" + fieldvalue + "\" class=\"preview\" target=\"_blank\">" + item.DesTitle + "</a>");
                            break;
                        default:
                            break;
                    }

                    if (!Common.Utils.StrIsNullOrEmpty(item.Tips))
                    {
                        input.Append(" <span class=\"tips\">" + item.Tips + "</span>");
                    }

                    input.Append("</td>");
                    input.Append("</tr>\n");
                }

                LitInput.Text = input.ToString();

                litActionName.Text = this.BtnName + "表单内容";

                //返回
                litTopReturn.Text = "<a href=\"FormContentList.aspx";

                if (contentid > 0)
                {
                    litTopReturn.Text = litTopReturn.Text + "?id=" + this.formid + "&contentid=" + this.contentid + "&pageno=" + this.pageno + "&OrderBy=" + GetOrderBy + "&OrderSort=" + GetOrderSort + "&contentorderBy=" + Common.CMSRequest.GetInt("contentorderBy") + "&contentorderSort=" + Common.CMSRequest.GetInt("contentorderSort") + "&commentorderBy=" + Common.CMSRequest.GetString("commentorderBy") + "&commentorderSort=" + Common.CMSRequest.GetString("commentorderSort");
                }
                else
                {
                    litTopReturn.Text = litTopReturn.Text + "?id=" + this.formid + "&pageno=" + this.pageno + "&OrderBy=" + GetOrderBy + "&OrderSort=" + GetOrderSort;
                }

                litReturn.Text = litTopReturn.Text;

                litTopReturn.Text = litTopReturn.Text + "\" class=\"return\">返回列表</a>";

                lnbBtn.Text = "<span>" + this.BtnName + "</span>";

                litReturn.Text = litReturn.Text + "\">返回</a>";
            }
        }

        protected void lnbBtn_Click(object sender, System.EventArgs e)
        {
            Entity.Form_ContentInfo model = new Entity.Form_ContentInfo();

            if (id > 0)
            {
                model = Data.Form_Content.Form_Content_GetModel(id);

                if (model == null)
                {
                    PrintError("错误的内容", Request.UrlReferrer.ToString(), true);
                }

                CheckPowerFormContent(model.Form_Id.ToString());

                formmodel = Data.FormDiy.Form_GetModel(model.Form_Id);

                if (formmodel == null)
                {
                    formmodel = new Entity.FormInfo();
                }

                formid = formmodel.ID;
            }
            else
            {
                CheckPowerFormContent(formid.ToString());

                //判断是否允许添加资料
                if (formid <= 0)
                {
                    PrintError("错误的表单", Request.UrlReferrer.ToString(), true);
                }

                formmodel = Data.FormDiy.Form_GetModel(formid);
                if (formmodel == null)
                {
                    PrintError("错误的表单", Request.UrlReferrer.ToString(), true);
                }
            }

            //必填字段不能为空
            foreach (Entity.Form_FieldInfo field in Data.Form_Field.Form_Field_Search_IList(1000, 1000, 1, "Form_ID=" + formmodel.ID, "ID", "ASC"))
            {
                if (!field.IsNull && Common.CMSRequest.GetFormString("field_" + field.FieldName).Trim() == "")
                {
                    PrintErrorGoBack(Common.Utils.StrIsNullOrEmpty(field.ErrorTips) ? field.DesTitle + "不能为空" : field.ErrorTips, false);
                    return;
                }
            }

            //添加时间转换
            model.Addtime = Common.Utils.ObjectToDateTime(txbAddtime.Text);


            //回复资料
            if (formmodel.NeedReply)
            {
                if (txbReplyTime.Text == "" && txbReply.Text == "")
                {
                    model.ReplyTime = Common.Utils.ObjectToDateTime("2010-10-10 10:10:10");
                }
                else
                {
                    model.Reply = txbReply.Text;
                    model.ReplyTime = Common.Utils.ObjectToDateTime(txbReplyTime.Text);
                }
            }
            else if (id <= 0)
            {
                model.Reply = "";
                model.ReplyTime = Common.Utils.ObjectToDateTime("2010-10-10 10:10:10");
            }

            //审核
            if (formmodel.NeedAudit)
            {
                model.IsAudit = chbIsAudit.Checked;
            }
            else if (id <= 0)
            {
                model.IsAudit = true;
            }

            ArrayList files_add = new ArrayList();
            ArrayList files_del = new ArrayList();

            if (id > 0)
            {
                if (Data.Form_Content.Form_Content_Update(model) <= 0)
                {
                    PrintErrorGoBack("修改失败", false);
                    return;
                }

                SaveValue(model.ID, formmodel, ref files_add, ref files_del);

                //文件处理
                Files_Add(files_add, "add", "'" + model.ID + "'");

                Files_Add(files_del, "del", "'" + model.ID + "'");

                string returnurl = "";

                if (contentid > 0)
                {
                    returnurl = "FormContentList.aspx?id=" + formid + "&contentid=" + contentid + "&pageno=" + pageno + "&OrderBy=" + GetOrderBy + "&OrderSort=" + GetOrderSort + "&contentorderBy=" + Common.CMSRequest.GetInt("contentorderBy") + "&contentorderSort=" + Common.CMSRequest.GetInt("contentorderSort") + "&commentorderBy=" + Common.CMSRequest.GetString("commentorderBy") + "&commentorderSort=" + Common.CMSRequest.GetString("commentorderSort");
                }
                else
                {
                    returnurl = "FormContentList.aspx?id=" + model.Form_Id + "&pageno=" + pageno + "&OrderBy=" + GetOrderBy + "&OrderSort=" + GetOrderSort;
                }

                PrintOk("修改成功，<a href=\"" + returnurl + "\">返回列表</a>", returnurl, false);
            }
            else
            {
                model.Form_Id = formid;

                model.Language_Id = ManageBasePage.Get_LanguageId();

                model.WebGroup_Id = ManageBasePage.Get_WebGroupId();

                model.User_Id = -1;

                model.UserName = "管理员";

                model.Ip = Common.CMSRequest.GetIP();

                model.Content_ID = contentid;

                model.ID = Data.Form_Content.Form_Content_Add(model);

                if (model.ID <= 0)
                {
                    PrintErrorGoBack("添加失败", false);
                    return;
                }

                //需求元素
                SaveValue(model.ID, formmodel, ref files_add, ref files_del);

                //文件处理
                Files_Add(files_add, "add", "'" + model.ID + "'");

                string returnurl = "";

                if (contentid > 0)
                {
                    returnurl = "FormContentList.aspx?id=" + formid + "&contentid=" + contentid + "&contentorderBy=" + Common.CMSRequest.GetInt("contentorderBy") + "&contentorderSort=" + Common.CMSRequest.GetInt("contentorderSort") + "&commentorderBy=" + Common.CMSRequest.GetString("commentorderBy") + "&commentorderSort=" + Common.CMSRequest.GetString("commentorderSort");
                }
                else
                {
                    returnurl = "FormContentList.aspx?id=" + model.Form_Id + "&pageno=" + pageno + "&OrderBy=" + GetOrderBy + "&OrderSort=" + GetOrderSort;
                }

                PrintOk("添加成功，<a href=\"" + returnurl + "\">返回列表</a>", returnurl, false);
            }
        }



        /// <summary>
        /// 需求元素保存
        /// </summary>
        /// <param name="content_id">内容ID</param>
        /// <param name="formmodel_v">表单实体</param>
        /// <param name="files_add_list">本次添加的文件列表</param>
        /// <param name="files_del_list">本次删除的文件列表</param>
        protected void SaveValue(int content_id, Entity.FormInfo formmodel_v, ref ArrayList files_add_list, ref ArrayList files_del_list)
        {
            if (formmodel_v == null)
            {
                return;
            }


            int count = Data.Form_Field.Form_Field_SearchCount("Form_ID=" + formmodel_v.ID);

            //原内容
            IList<Entity.Form_ValueInfo> values = Data.Form_Value.Form_Value_Search_IList(count, count, 1, "Content_ID=" + content_id, "Field_ID", "DESC");

            //内容数组
            Dictionary<int, string> valuelist = new Dictionary<int, string>();


            foreach (Entity.Form_ValueInfo item in values)
            {
                if (!valuelist.ContainsKey(item.Field_ID))
                    valuelist.Add(item.Field_ID, item.Field_Value);
            }


            //删除
            Data.Form_Value.Form_Value_Delete(formmodel_v.ID, content_id);


            IList<Entity.Form_FieldInfo> list = Data.Form_Field.Form_Field_Search_IList(count, count, 1, "Form_ID=" + formmodel_v.ID, "ID", "DESC");


            Entity.Form_ValueInfo valueinfo = null;

            foreach (Entity.Form_FieldInfo item in list)
            {
                valueinfo = new Entity.Form_ValueInfo();
                valueinfo.Form_ID = formmodel_v.ID;
                valueinfo.Content_ID = content_id;
                valueinfo.Field_ID = item.ID;
                valueinfo.Field_Name = item.FieldName;

                //附件
                if (item.FieldType == "file" || item.FieldType == "image" || item.FieldType == "images")
                {
                    if (valuelist.ContainsKey(item.ID))
                    {
                        CheckFilesAddOrDel(GetFilePathList(valuelist[item.ID]), GetFilePathList(Common.CMSRequest.GetFormString("field_" + item.FieldName)), ref files_add_list, ref files_del_list);
                    }
                    else
                    {
                        CheckFilesAddOrDel("", GetFilePathList(Common.CMSRequest.GetFormString("field_" + item.FieldName)), ref files_add_list, ref files_del_list);
                    }
                }

                valueinfo.Field_Value = Common.CMSRequest.GetFormString("field_" + item.FieldName);
                //编辑器
                if (item.FieldType == "editor")
                {
                    if (Common.CMSRequest.GetFormString("field_" + item.FieldName + "_remote") == "1")
                    {
                        valueinfo.Field_Value = RemotImg(valueinfo.Field_Value);
                    }

                    if (valuelist.ContainsKey(item.ID))
                    {
                        CheckContentFilesAddOrDel(valuelist[item.ID], valueinfo.Field_Value, ref files_add_list, ref files_del_list);
                    }

                    valueinfo.Field_Value = FilterDownFiles(valueinfo.Field_Value);
                }

                if (item.FieldType == "checkbox")
                {
                    valueinfo.Field_Value = Common.CMSRequest.GetFormString("field_" + item.FieldName).Replace(" ", "");
                }
                else if (item.FieldType != "editor")
                {
                    valueinfo.Field_Value = Common.CMSRequest.GetFormString("field_" + item.FieldName);
                }

                Data.Form_Value.Form_Value_Add(valueinfo);
            }
        }
    }
}
