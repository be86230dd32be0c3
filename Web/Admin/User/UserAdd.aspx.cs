using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using Entity;

namespace Web.Admin.User
{
    public class UserAdd : ManageBasePage
    {
        protected StringBuilder inputbuilder = new StringBuilder();
        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbUserName;
        protected TextBox txbPassword;
        protected Literal litTips1;
        protected TextBox txbSurePassword;
        protected CheckBox chbIsClose;
        protected CheckBox chbIsGag;
        protected CheckBox chbIsAct;
        protected DropDownList ddlTypeID;
        protected Literal litIntegral;
        protected Literal litInputHtml;
        protected TextBox txbSafeEmail;
        protected TextBox txbSafeQuestion;
        protected TextBox txbSafeAnser;
        protected Label lblLastLoginIP;
        protected Label lblLastLoginTime;
        protected Label lblLastLoginCount;
        protected Label lblAddtime;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("user");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            int id = CMSRequest.GetInt("id");
            int fieldcount = Data.Form_Field.Form_Field_SearchCount("Form_ID=-1");
            Common.Utils.BaseBusinessObjectList<Form_FieldInfo> FieldList_Show = new Common.Utils.BaseBusinessObjectList<Form_FieldInfo>();
            IList<Form_FieldInfo> FieldList = Data.Form_Field.Form_Field_Search_IList(fieldcount, fieldcount, 1, "Form_ID=-1", "Order_ID asc,ID asc", "");
            WebConfigInfo webconfig = Data.WebConfig.WebConfig_GetModel("UserFieldXml", ManageBasePage.Get_WebGroupId(), ManageBasePage.Get_LanguageId());
            if (webconfig == null)
            {
                webconfig = new WebConfigInfo();
                webconfig.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                webconfig.Language_Id = ManageBasePage.Get_LanguageId();
                webconfig.Type = "UserFieldXml";
                webconfig.Xml = ResetWebConfigUserFieldXml();
                Data.WebConfig.WebConfig_Add(webconfig);
            }
            IList<Entity.Form_FieldInfo> FieldList_Xml = GetUserFieldList(webconfig);

            foreach (Form_FieldInfo o in FieldList_Xml)
            {
                if (o.IsShow)
                {
                    FieldList_Show.Add(o);
                }
            }

            foreach (Form_FieldInfo o in FieldList)
            {
                if (o.IsShow)
                {
                    FieldList_Show.Add(o);
                }
            }

            FieldList_Show.Sort("Order_ID", true);

            ddlTypeID.DataSource = Data.UserType.UserType_Search_IList(100, 100, 1, "WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "ID asc", "");
            ddlTypeID.DataTextField = "TypeName";
            ddlTypeID.DataValueField = "ID";
            ddlTypeID.DataBind();
            ddlTypeID.Items.Add(new ListItem("请选择", "0"));
            ddlTypeID.SelectedValue = "0";

            Dictionary<string, string> oalldata = new Dictionary<string, string>();

            if (id == 0)
            {
                lblAddtime.Text = DateTime.Now.ToString();
                txbPassword.Attributes.Add("require", "true");
                litIntegral.Text = "0";
            }
            else
            {
                UserInfo model = Data.User.User_GetModel(id);
                if (model == null)
                {
                    PrintError("用户不存在！", Request.UrlReferrer.ToString(), true);
                }
                if (model.WebGroup_Id != ManageBasePage.Get_WebGroupId())
                {
                    PrintError("该用户不属于当前站点！", Request.UrlReferrer.ToString(), true);
                }

                txbUserName.Text = model.UserName;
                txbSafeEmail.Text = model.SafeEmail;
                txbSafeQuestion.Text = model.SafeQuestion;
                txbSafeAnser.Text = model.SafeAnswer;
                chbIsClose.Checked = model.IsClose;
                chbIsGag.Checked = model.IsGag;
                chbIsAct.Checked = model.IsAct;
                litIntegral.Text = model.Integral.ToString();

                oalldata.Add("NickName", model.NickName);
                oalldata.Add("Avatar", model.Avatar);
                oalldata.Add("Sex", model.Sex);
                oalldata.Add("Email", model.Email);
                oalldata.Add("QQ", model.QQ);
                oalldata.Add("Msn", model.Msn);
                oalldata.Add("Tel", model.Tel);
                oalldata.Add("Phone", model.Phone);
                oalldata.Add("Fax", model.Fax);
                oalldata.Add("Zip", model.Zip);
                oalldata.Add("Province", model.Province);
                oalldata.Add("City", model.City);
                oalldata.Add("Area", model.Area);
                oalldata.Add("Address", model.Address);
                oalldata.Add("Birthday", model.Birthday);
                oalldata.Add("Profile", model.Profile);
                oalldata.Add("Degree", model.Degree);
                oalldata.Add("Office", model.Office);
                oalldata.Add("Company", model.Company);
                oalldata.Add("Industry", model.Industry);
                oalldata.Add("Marry", model.Marry);
                oalldata.Add("IdCard", model.IdCard);
                oalldata.Add("Ethnic", model.Ethnic);
                oalldata.Add("Political", model.Political);
                oalldata.Add("Blood", model.Blood);
                oalldata.Add("Height", model.Height);
                oalldata.Add("Weight", model.Weight);

                IList<Form_ValueFieldNameInfo> list = Data.Form_Value.Form_ValueFieldName_Search_Reader(FieldList_Show.Count, FieldList_Show.Count, 1, "Form_ID=-1 AND Content_ID=" + id, "ID asc", "");
                foreach (Form_ValueFieldNameInfo o in list)
                {
                    if (!oalldata.ContainsKey(o.FieldName))
                    {
                        oalldata.Add(o.FieldName, o.FieldValue);
                    }
                }

                ddlTypeID.SelectedValue = model.TypeID.ToString();
                BtnName = "修改";
            }

            foreach (Form_FieldInfo o in FieldList_Show)
            {
                inputbuilder.Append("\r\n<tr id='Tr_Field'>\r\n");
                inputbuilder.Append("<td align='right' valign='top' class='table_bg6'>" + o.DesTitle + "</td>\r\n");
                inputbuilder.Append("<td class='table_bg7'>\r\n");

                string ovalue = System.Web.HttpUtility.HtmlAttributeEncode(oalldata.ContainsKey(o.FieldName) ? oalldata[o.FieldName] : "");
                string ostyle = (o.Width > 0 || o.Height > 0 ? " style='" + (o.Width > 0 ? "width:" + o.Width + "px;" : "") + "" + (o.Height > 0 ? "height:" + o.Height + "px;" : "") + "'" : "");
                string orequired = o.IsNull ? "" : " required='required'";

                switch (o.FieldType)
                {
                    case "TEXT":
                    case "ADDRESS": case "String": case "Area":
                        inputbuilder.Append("<input type='text' class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "'" + orequired + " />");
                        break;
                    case "TEXTAREA": case "MultipleString": case "Content": case "Html":
                        inputbuilder.Append("<textarea class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' rows='" + (o.Height <= 0 ? "5" : o.Height.ToString()) + "'" + orequired + ">" + ovalue + "</textarea>");
                        break;
                    case "HIDDEN": case "Hidden":
                        inputbuilder.Append("<input type='hidden' id='form_" + o.FieldName + "' name='form_" + o.FieldName + "'" + orequired + " value='" + ovalue + "' />");
                        break;
                    case "INT": case "Int":
                        inputbuilder.Append("<input type='text' class='input_30' maxlength='11'" + ostyle + " onkeypress='if(event.keyCode!=46&&(event.keyCode<48||event.keyCode>57))event.returnValue=false;'" + orequired + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "' />");
                        break;
                    case "MONEY": case "Numeric": case "Money":
                        inputbuilder.Append("<input type='text' class='input_30' maxlength='8'" + ostyle + " onkeypress='if(event.keyCode!=46&&(event.keyCode<48||event.keyCode>57))event.returnValue=false;'" + orequired + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "' />");
                        break;
                    case "EMAIL":
                        inputbuilder.Append("<input type='email' class='input_30'" + ostyle + orequired + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "' />");
                        break;
                    case "STRDATE":
                    case "DATE":
                    case "DATETIME": case "Date": case "Time": case "DateTime":
                        inputbuilder.Append("<input type='text' class='input_30'" + ostyle + orequired + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "' onfocus=\"WdatePicker({isShowWeek:true,dateFmt:'" + o.DateFormat + "'})\" />");
                        break;
                    case "OBJFILE":
                        inputbuilder.Append("<span style='cursor:pointer;color:#0066FF;' onclick=\"var returnvalue = open_window_uploadfile('form_" + o.FieldName + "', 'upload_other'); if (returnvalue != undefined) { document.getElementById('form_" + o.FieldName + "').value = returnvalue; }\">👉 点击选择文件</span> ");
                        inputbuilder.Append("<input type='text' class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "'" + orequired + " />");
                        break;
                    case "IMG": case "Image":
                        inputbuilder.Append("<iframe id='iframe" + o.FieldName + "' marginheight='0' marginwidth='0' height='100%' width='100%' style='display:none;'></iframe>");
                        inputbuilder.Append("<input type='text' class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "'" + orequired + " /> <span style='cursor:pointer;color:#0066FF;' onclick=\"var returnvalue = open_window_uploadfile('form_" + o.FieldName + "', 'upload_image'); if (returnvalue != undefined) { document.getElementById('form_" + o.FieldName + "').value = returnvalue; }\">👉 点击选择文件</span>");
                        break;
                    case "FILE": case "File": case "Flash": case "Media":
                        inputbuilder.Append("<iframe id='iframe" + o.FieldName + "' marginheight='0' marginwidth='0' height='100%' width='100%' style='display:none;'></iframe>");
                        inputbuilder.Append("<input type='text' class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "'" + orequired + " /> <span style='cursor:pointer;color:#0066FF;' onclick=\"var returnvalue = open_window_uploadfile('form_" + o.FieldName + "', 'upload_file'); if (returnvalue != undefined) { document.getElementById('form_" + o.FieldName + "').value = returnvalue; }\">👉 点击选择文件</span>");
                        break;
                    case "DROPDOWNLIST": case "Select":
                        {
                            inputbuilder.Append("<select class='select_65' id='form_" + o.FieldName + "' name='form_" + o.FieldName + "'" + orequired + ">");
                            if (o.FieldName == "Province" || o.FieldName == "City" || o.FieldName == "Area")
                            {
                                inputbuilder.Append("<option selected='selected'>" + ovalue + "</option>");
                            }
                            inputbuilder.Append("\r\n");
                            inputbuilder.Append("<option value=''>请选择</option>\r\n");
                            string[] ostr = Common.Utils.SplitString(o.Values, "\n");
                            foreach (string ostr1 in ostr)
                            {
                                string ostr3 = ostr1.Replace("\r", "").Trim();
                                inputbuilder.Append("<option value='" + ostr3 + "'" + (ovalue == ostr3 ? " selected='selected'" : "") + ">" + ostr3 + "</option>\r\n");
                            }
                            inputbuilder.Append("</select>");
                        }
                        break;
                    case "RADIOBOXLIST": case "Radio":
                        {
                            string[] y = Common.Utils.SplitString(o.Values, "\n");
                            for (int oindex = 0; oindex < y.Length; oindex++)
                            {
                                string oitem = y[oindex].Replace("\r", "").Trim();
                                inputbuilder.Append("<input type='radio' value='" + oitem + "' id='form_" + o.FieldName + "_" + oindex + "' name='form_" + o.FieldName + "'" + (ovalue == oitem ? " checked='checked'" : "") + orequired + " /><label for='form_" + o.FieldName + "_" + oindex + "'>" + oitem + "</label>&nbsp;&nbsp;\r\n");
                            }
                        }
                        break;
                    case "CHECKBOXLIST": case "Check":
                        {
                            string[] y = Common.Utils.SplitString(o.Values, "\n");
                            for (int oindex = 0; oindex < y.Length; oindex++)
                            {
                                string oitem = y[oindex].Replace("\r", "").Trim();
                                inputbuilder.Append("<input type='checkbox' value='" + oitem + "' id='form_" + o.FieldName + "_" + oindex + "' name='form_" + o.FieldName + "'" + (("," + ovalue + ",").IndexOf("," + oitem + ",") > -1 ? " checked='checked'" : "") + orequired + " /><label for='form_" + o.FieldName + "_" + oindex + "'>" + oitem + "</label>&nbsp;&nbsp;\r\n");
                            }
                        }
                        break;
                    case "TEXTSELECT":
                        {
                            inputbuilder.Append("<input type='text' class='input_30'" + ostyle + " id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='" + ovalue + "'" + orequired + " />");
                            inputbuilder.Append(" <select class='select_65' id='form_" + o.FieldName + "_Select' name='form_" + o.FieldName + "_Select' onchange=\"document.getElementById('form_" + o.FieldName + "').value=this.value;\">");
                            string[] ostr = Common.Utils.SplitString(o.Values, "\n");
                            inputbuilder.Append("<option value=''>请选择</option>\r\n");
                            foreach (string ostr1 in ostr)
                            {
                                string ostr3 = ostr1.Replace("\r", "").Trim();
                                inputbuilder.Append("<option value='" + ostr3 + "'" + (ovalue == ostr3 ? " selected='selected'" : "") + ">" + ostr3 + "</option>\r\n");
                            }
                            inputbuilder.Append("</select>");
                        }
                        break;
                    case "RADIOBOX":
                        inputbuilder.Append("<label><input type='radio' id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='1' title='" + ovalue + "' " + ovalue + " /> " + o.DesTitle + "</label>");
                        break;
                    case "CHECKBOX":
                        inputbuilder.Append("<label><input type='checkbox' id='form_" + o.FieldName + "' name='form_" + o.FieldName + "' value='1' title='" + ovalue + "' " + ovalue + " /> " + o.DesTitle + "</label>");
                        break;
                }

                if (!Common.Utils.StrIsNullOrEmpty(o.Tips))
                {
                    inputbuilder.Append(" <span class='font_gray9'>" + o.Tips + "</span>");
                }
                inputbuilder.Append("\r\n</td>");
                inputbuilder.Append("\r\n</tr>");
            }

            txbSurePassword.Attributes.Add("equalto", "#" + txbPassword.ClientID);
            litActionName.Text = BtnName + "用户";
            lnbBtn.Text = "<span>" + BtnName + "</span>";
            litTips1.Text = BtnName == "修改" ? "不修改密码请留空" : "请输入新用户的密码";
            litInputHtml.Text = inputbuilder.ToString();
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = CMSRequest.GetQueryInt("id");

            if (txbUserName.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写用户名！", false);
            }

            if (id <= 0 && txbPassword.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写密码！", false);
            }

            if (txbPassword.Text != txbSurePassword.Text)
            {
                PrintErrorGoBack("两次输入密码不一致，请重新创建。", false);
            }

            if (Data.User.User_SearchCount("WebGroup_Id=" + ManageBasePage.Get_WebGroupId() + " AND Language_Id=" + ManageBasePage.Get_LanguageId() + " AND UserName='" + txbUserName.Text.Trim().Replace("'", "''") + "' AND ID<>" + id) > 0)
            {
                PrintErrorGoBack("用户名已经存在，请重新创建。", false);
            }

            UserInfo model = new UserInfo();
            if (id != 0)
            {
                model = Data.User.User_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("用户不存在！", false);
                }
                if (model.WebGroup_Id != ManageBasePage.Get_WebGroupId())
                {
                    PrintErrorGoBack("该用户不属于当前站点！", false);
                }
            }
            else
            {
                Config.WebGroupConfigInfo ow = null;
                if (Config.WebGroupConfig.GetWebGroupDic.ContainsKey(ManageBasePage.Get_WebGroupId()))
                {
                    ow = Config.WebGroupConfig.GetWebGroupDic[ManageBasePage.Get_WebGroupId()];
                }

                if (ow != null && Common.Utils.InArray(txbUserName.Text.Trim(), Common.Utils.SplitString(ow.NotUserName, ",")))
                {
                    PrintErrorGoBack("用户名" + txbUserName.Text.Trim() + "不合法，请重新创建。", false);
                }
                model.Addtime = DateTime.Now;
            }

            ArrayList files_add = new ArrayList();
            ArrayList files_del = new ArrayList();

            if (!Common.Utils.StrIsNullOrEmpty(txbPassword.Text))
            {
                model.Password = Common.Utils.MD5(txbPassword.Text);
            }

            model.SafeEmail = txbSafeEmail.Text;
            model.SafeQuestion = txbSafeQuestion.Text;
            model.SafeAnswer = txbSafeAnser.Text;

            model.IsClose = chbIsClose.Checked;
            model.IsGag = chbIsGag.Checked;
            model.IsAct = chbIsAct.Checked;

            CheckFilesAddOrDel(GetFilePathList(model.Avatar ?? ""), GetFilePathList(CMSRequest.GetFormString("form_Avatar")), ref files_add, ref files_del);

            model.Avatar = CMSRequest.GetFormString("form_Avatar");
            model.NickName = CMSRequest.GetFormString("form_NickName");
            model.Sex = CMSRequest.GetFormString("form_Sex");
            model.Email = CMSRequest.GetFormString("form_Email");
            model.QQ = CMSRequest.GetFormString("form_QQ");
            model.Msn = CMSRequest.GetFormString("form_Msn");
            model.Tel = CMSRequest.GetFormString("form_Tel");
            model.Phone = CMSRequest.GetFormString("form_Phone");
            model.Fax = CMSRequest.GetFormString("form_Fax");
            model.Zip = CMSRequest.GetFormString("form_Zip");
            model.Province = CMSRequest.GetFormString("form_Province");
            model.City = CMSRequest.GetFormString("form_City");
            model.Area = CMSRequest.GetFormString("form_Area");
            model.Address = CMSRequest.GetFormString("form_Address");
            model.Birthday = CMSRequest.GetFormString("form_Birthday");
            model.Profile = CMSRequest.GetFormString("form_Profile");
            model.Degree = CMSRequest.GetFormString("form_Degree");
            model.Office = CMSRequest.GetFormString("form_Office");
            model.Company = CMSRequest.GetFormString("form_Company");
            model.Industry = CMSRequest.GetFormString("form_Industry");
            model.Marry = CMSRequest.GetFormString("form_Marry");
            model.IdCard = CMSRequest.GetFormString("form_IdCard");
            model.Ethnic = CMSRequest.GetFormString("form_Ethnic");
            model.Political = CMSRequest.GetFormString("form_Political");
            model.Blood = CMSRequest.GetFormString("form_Blood");
            model.Height = CMSRequest.GetFormString("form_Height");
            model.Weight = CMSRequest.GetFormString("form_Weight");

            model.TypeID = Common.Utils.StrToInt(ddlTypeID.SelectedValue);

            if (id != 0)
            {
                if (Data.User.User_Update(model) <= 0)
                {
                    PrintErrorGoBack("用户修改失败", false);
                    return;
                }
                SaveValue(model.ID, ref files_add, ref files_del);
                Files_Add(files_add, "add", "ID=" + model.ID + "");
                Files_Add(files_del, "del", "ID=" + model.ID + "");
                PrintOk("用户修改成功", "UserList.aspx", false);
                return;
            }

            model.Integral = 0;
            model.UserName = txbUserName.Text.Trim();
            model.WebGroup_Id = ManageBasePage.Get_WebGroupId();
            model.Language_Id = ManageBasePage.Get_LanguageId();
            model.SafeCodeTime = Common.Utils.StrToDateTime("2099-01-01");
            model.LastLoginIp = "";
            model.LastLoginTime = model.SafeCodeTime;
            model.LoginCount = 0;
            model.ID = Data.User.User_Add(model);

            if (model.ID <= 0)
            {
                PrintErrorGoBack("用户添加失败", false);
                return;
            }

            SaveValue(model.ID, ref files_add, ref files_del);
            Files_Add(files_add, "add", "ID=" + model.ID + "");
            Files_Add(files_del, "del", "ID=" + model.ID + "");
            PrintOk("用户添加成功", "UserList.aspx", false);
        }

        protected void SaveValue(int content_id, ref ArrayList files_add_list, ref ArrayList files_del_list)
        {
            int fieldcount = Data.Form_Field.Form_Field_SearchCount("Form_ID=-1 AND WebGroup_Id=" + ManageBasePage.Get_WebGroupId());
            IList<Form_ValueInfo> list = Data.Form_Value.Form_Value_Search_IList(fieldcount, fieldcount, 1, "Form_ID=-1 AND Content_ID=" + content_id, "ID asc", "");

            Dictionary<int, string> raw_old_files = new Dictionary<int, string>();
            foreach (Form_ValueInfo o in list)
            {
                if (!raw_old_files.ContainsKey(o.Field_ID))
                {
                    raw_old_files.Add(o.Field_ID, o.Field_Value);
                }
            }
            Data.Form_Value.Form_Value_Delete(-1, content_id);

            IList<Form_FieldInfo> FieldList = Data.Form_Field.Form_Field_Search_IList(fieldcount, fieldcount, 1, "Form_ID=-1 AND WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "Order_ID asc,ID asc", "");
            foreach (Form_FieldInfo o in FieldList)
            {
                Form_ValueInfo oinfo = new Form_ValueInfo();
                oinfo.Content_ID = content_id;
                oinfo.Field_ID = o.ID;
                oinfo.Form_ID = -1;
                oinfo.Field_Name = o.FieldName;

                if (o.FieldType == "OBJFILE" || o.FieldType == "IMG" || o.FieldType == "FILE")
                {
                    if (raw_old_files.ContainsKey(o.ID))
                    {
                        CheckFilesAddOrDel(GetFilePathList(raw_old_files[o.ID]), GetFilePathList(CMSRequest.GetFormString("form_" + o.FieldName)), ref files_add_list, ref files_del_list);
                    }
                    else
                    {
                        CheckFilesAddOrDel("", GetFilePathList(CMSRequest.GetFormString("form_" + o.FieldName)), ref files_add_list, ref files_del_list);
                    }
                }

                if (o.FieldType == "CHECKBOXLIST")
                {
                    oinfo.Field_Value = CMSRequest.GetFormString("form_" + o.FieldName).Replace(" ", "");
                }
                else
                {
                    oinfo.Field_Value = CMSRequest.GetFormString("form_" + o.FieldName);
                }
                Data.Form_Value.Form_Value_Add(oinfo);
            }
        }
    }
}
