using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;
using WebSite;
using Common;
using Entity;
using Data;

namespace Web.Admin.Content
{
    public partial class ModuleFieldAdd : ManageBasePage
    {

        protected int mid;
        protected ModuleInfo modulemodel;
        protected void Page_Init(object sender, EventArgs e)
        {
            //检查权限
            if (CMSRequest.GetQueryInt("id") >= 1)
            {
                CheckPower("Group_Module_Edit");
            }
            else
            {
                CheckPower("Group_Module_Add");
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = CMSRequest.GetQueryInt("id");

                #region 绑定类型
                ddlFieldType.Items.Add(new ListItem("请选择", ""));
                for (int i = 0; i < fieldtypearray.Length; i++)
                {
                    ddlFieldType.Items.Add(fieldtypearray[i]);
                }
                #endregion

                #region 绑定模式
                ddlOpenRegex.Items.Add(new ListItem("请选择", ""));
                foreach (string key in fileregex.Keys)
                {
                    ddlOpenRegex.Items.Add(key);
                }
                #endregion

                #region 绑定日期时间格式
                foreach (string df in dateformate)
                {
                    ddlDateFormat.Items.Add(df);
                }
                #endregion

                #region 绑定时间格式
                foreach (var tf in timeformate)
                {
                    ddlTimeFormat.Items.Add(tf);
                }
                #endregion

                #region 绑定日期和时间格式
                foreach (var dtf in datetimeformate)
                {
                    ddlDateTimeFormat.Items.Add(dtf);
                }
                #endregion

                #region 绑定附件数量
                for (int i = 0; i <= 10; i++)
                {
                    ddlFileAgreeCount.Items.Add(new ListItem(i == 0 ? "不限" : i.ToString(), i.ToString()));
                }
                #endregion

                if (id == 0)
                {
                    if (Utils.StrIsNullOrEmpty(CMSRequest.GetString("fieldname")))//新增
                    {
                        mid = CMSRequest.GetInt("mid", 0);
                        if (mid == 0)
                        {
                            //传参不合法
                            PrintError("传参不合法！", Request.UrlReferrer.ToString(), true);
                        }
                        modulemodel = Data.Module.Module_GetModel(mid);
                        if (modulemodel == null)
                        {
                            PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                        }
                        if (modulemodel.WebGroup_Id != Get_WebGroupId() || modulemodel.Language_Id != Get_LanguageId())
                        {
                            PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                        }
                    }
                    else//编辑ContentXml中的字段
                    {
                        string fieldname = (string)CMSRequest.GetString("fieldname");
                        mid = CMSRequest.GetInt("mid");
                        modulemodel = Data.Module.Module_GetModel(mid);
                        if (modulemodel == null)
                        {
                            PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                        }
                        if (modulemodel.WebGroup_Id != Get_WebGroupId() || modulemodel.Language_Id != Get_LanguageId())
                        {
                            PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                        }
                        if (Utils.StrIsNullOrEmpty(modulemodel.ContentXml))
                        {
                            return;
                        }
                        Module_FieldInfo modelfield = XmlModule_Field(modulemodel, fieldname);
                        if (modelfield == null)
                        {
                            PrintError("传参不合法！", Request.UrlReferrer.ToString(), true);
                        }

                        BindField(modelfield);

                        txbFieldName.ReadOnly = true;
                        ddlFieldType.Enabled = false;
                        if (modelfield.FieldName == "ArticleTitle")
                        {
                            chbIsShow.Enabled = false;
                        }
                        if (modelfield.FieldName == "ArticleAuthor" || modelfield.FieldName == "ArticleSource"
                            || modelfield.FieldName == "ArticleAbstract")
                        {
                            txbValues.ReadOnly = true;
                        }
                        BtnName = "保存";
                    }
                }
                else//编辑
                {
                    Module_FieldInfo modelfield = Data.Module_Field.Module_Field_GetModel(id);
                    if (modelfield == null)
                    {
                        PrintError("传参不合法！", Request.UrlReferrer.ToString(), true);
                    }
                    modulemodel = Data.Module.Module_GetModel(modelfield.Module_ID);
                    if (modulemodel == null)
                    {
                        PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                    }
                    if (modulemodel.WebGroup_Id != Get_WebGroupId() || modulemodel.Language_Id != Get_LanguageId())
                    {
                        PrintError("模块不存在,请重新选择！", Request.UrlReferrer.ToString(), true);
                    }

                    BindField(modelfield);

                    txbFieldName.ReadOnly = true;
                    ddlFieldType.Enabled = false;
                    BtnName = "保存";
                }

                litActionName.Text = BtnName + "【" + modulemodel.Module_Name + "】字段";

                //绑定模块名称
                litModuleName.Text = modulemodel.Module_Name;

                #region 绑定正则表达式
                litRegArray.Text = "<script type=\"text/javascript\">var regArray = {};";
                foreach (string key in fileregex.Keys)
                {
                    litRegArray.Text = litRegArray.Text + "regArray[\"" + key + "\"] = \"" + fileregex[key] + "\";";
                }
                litRegArray.Text = litRegArray.Text + "</script>";
                #endregion

                lnbBtn.Text = "<span>" + BtnName + "</span>";

                //返回
                litReturn.Text = "<input class=\"inputButton\" type=\"button\" value=\"返回\" onclick=\"window.location.href=('ModuleFieldList.aspx?mid=" + modulemodel.ID + "');\" />";

                litTopReturn.Text = @"<a href=""ModuleFieldList.aspx?mid=" + modulemodel.ID + @""" class=""return"">返回上一级</a>";
            }
        }

        /// <summary>
        /// 绑定字段信息
        /// </summary>
        private void BindField(Module_FieldInfo modelfield)
        {
            //是否可搜索
            chbCanSearch.Checked = modelfield.CanSearch;
            //描述
            txbDesTitle.Text = modelfield.DesTitle;
            //错误提示
            txbErrorTips.Text = modelfield.ErrorTips;
            //域名
            txbFieldName.Text = modelfield.FieldName;
            //文件上传类型
            hidFileType.Value = modelfield.FileType;
            txbFileTypeOrther.Text = modelfield.FileType;
            //控件类型
            ddlFieldType.SelectedValue = modelfield.FieldType;
            //长度
            txbHeight.Text = modelfield.Height.ToString();
            txbWidth.Text = modelfield.Width.ToString();
            //是否显示
            chbIsShow.Checked = modelfield.IsShow;
            //开启模式
            ddlOpenRegex.SelectedValue = modelfield.OpenRegex;
            //自定义正则表达式
            txbRegexHtml.Text = modelfield.RegexHtml;
            //提示
            txbTips.Text = modelfield.Tips;
            //备选值
            txbValues.Text = modelfield.Values;
            //是否被标签调用
            chbUsedTag.Checked = modelfield.UsedTag;
            //附件数量
            ddlFileAgreeCount.SelectedValue = modelfield.FileAgreeCount.ToString();
            //是否可为空
            chbIsNull.Checked = modelfield.IsNull;
        }

        #region 方法

        /// <summary>
        /// 确定按钮
        /// </summary>  
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbFieldName.Text.Trim() == "")
            {
                PrintErrorGoBack("字段名称不能为空！", false);
            }

            int id = CMSRequest.GetQueryInt("id");
            //提交信息
            Module_FieldInfo field = new Module_FieldInfo();
            if (id != 0)//编辑
            {
                field = Data.Module_Field.Module_Field_GetModel(id);
                if (field == null)
                {
                    PrintErrorGoBack("传参不合法！", false);
                }
                ModuleInfo module = Data.Module.Module_GetModel(field.Module_ID);
                if (module == null)
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
                if (module.WebGroup_Id != Get_WebGroupId() || module.Language_Id != Get_LanguageId())
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
                mid = field.Module_ID;
            }
            else if (!Utils.StrIsNullOrEmpty(CMSRequest.GetString("fieldname")))//编辑ContentXml中的字段
            {
                string oldfieldname = (string)CMSRequest.GetString("fieldname");
                mid = CMSRequest.GetInt("mid");
                modulemodel = Data.Module.Module_GetModel(mid);
                if (modulemodel == null)
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
                if (modulemodel.WebGroup_Id != Get_WebGroupId() || modulemodel.Language_Id != Get_LanguageId())
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
                field = XmlModule_Field(modulemodel, oldfieldname);
            }
            else//新增
            {
                mid = CMSRequest.GetInt("mid", 0);
                if (mid == 0)
                {
                    PrintError("传参不合法！", Request.UrlReferrer.ToString(), true);
                }
                ModuleInfo module = Data.Module.Module_GetModel(mid);
                if (module == null)
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
                if (module.WebGroup_Id != Get_WebGroupId() || module.Language_Id != Get_LanguageId())
                {
                    PrintErrorGoBack("模块不存在,请重新选择！", false);
                }
            }

            //不区分大小写
            txbFieldName.Text = txbFieldName.Text.Trim().ToLower();

            //判断该域是否为系统域，如果是则不给予新增
            if (id <= 0 && Utils.StrIsNullOrEmpty(CMSRequest.GetString("fieldname")))
            {
                string[] FieldList = new string[] { "modifytime", "category_id", "writer_id", "articlegroup_id", "module_id", "articletitle",
                     "articletag", "categoryalias", "modelname", "articleauthor", "articlesource","articleabstract",
                      "content","articlepicture","articlecreatetime","keywords","description","templetname",
                "modeltemplet", "addtime",  "istop",
                "isdel", "ishot",  "hitcount", "newstype", "downsite", "downurl", "downpath", "downfile",
                "downerror", "downtime", "albumpath", "orderid" };
                int index = Array.IndexOf<string>(FieldList, txbFieldName.Text);
                if (index >= 0 && index < FieldList.Length)
                {
                    PrintErrorGoBack("字段重复提示，该字段为系统字段不能添加", false);
                }
            }

            //检查是否有同名字段存在
            if (Data.Module_Field.Module_Field_SearchCount("FieldName='" + txbFieldName.Text.Replace("'", "''") + "' and ID<>" + id + " and Module_ID=" + mid) > 0)
            {
                PrintErrorGoBack("字段重复提示，该字段已存在", false);
            }

            field.CanSearch = chbCanSearch.Checked;
            field.Addtime = DateTime.Now;
            field.DesTitle = txbDesTitle.Text;
            field.ErrorTips = txbErrorTips.Text;
            field.FieldType = Utils.StrIsNullOrEmpty(ddlFieldType.SelectedValue) ? "File" : ddlFieldType.SelectedValue;
            field.Height = Utils.StrToInt(txbHeight.Text, 0);
            field.Width = Utils.StrToInt(txbWidth.Text);
            field.IsShow = chbIsShow.Checked;
            field.OpenRegex = ddlOpenRegex.SelectedValue;
            field.RegexHtml = txbRegexHtml.Text;
            field.Tips = txbTips.Text;
            field.Values = txbValues.Text;
            field.UsedTag = chbUsedTag.Checked;
            switch (field.FieldType)
            {
                case "Date":
                    field.DateFormat = ddlDateFormat.SelectedValue;
                    break;
                case "Time":
                    field.DateFormat = ddlTimeFormat.SelectedValue;
                    break;
                case "DateTime":
                    field.DateFormat = ddlDateTimeFormat.SelectedValue;
                    break;
            }
            field.IsNull = chbIsNull.Checked;
            field.FileAgreeCount = Utils.StrToInt(ddlFileAgreeCount.SelectedValue);
            field.FileType = txbFileTypeOrther.Text.Trim();

            if (id > 0)//编辑
            {
                if (Data.Module_Field.Module_Field_Update(field) > 0)
                {
                    //重新成重置模块内存缓存
                    WebSiteDictionary.ResetModuleFieldsList(field.Module_ID);
                    PrintOk("修改模块【" + mid + "】字段信息成功！", "ModuleFieldList.aspx?mid=" + mid, false);
                }
                else
                {
                    PrintErrorGoBack("编辑字段失败！", false);
                }
            }
            else if (!Utils.StrIsNullOrEmpty(CMSRequest.GetString("fieldname")))//编辑ContentXml中的字段
            {
                if (field.FieldName == "ArticleTitle")
                {
                    field.IsShow = true;
                }
                if (field.FieldName == "ArticleAuthor" || field.FieldName == "ArticleSource"
                    || field.FieldName == "ArticleAbstract")
                {
                    field.Values = "";
                }
                ResetModule_ContentXml(modulemodel, field);
                //重新成重置模块内存缓存
                WebSiteDictionary.ResetModuleFieldsList(modulemodel.ID);
                PrintOk("修改模块【" + mid + "】字段信息成功！", "ModuleFieldList.aspx?mid=" + mid, false);
            }
            else//新增
            {
                field.FieldName = txbFieldName.Text;
                field.Module_ID = mid;
                //找出最大的排序值再加1,最小为17
                int maxorderid = Data.Module_Field.Module_Field_GetMaxOrderID("Module_ID=" + mid);
                if (maxorderid < 17)
                {
                    maxorderid = 17;
                }
                else
                {
                    maxorderid++;
                }
                field.Order_ID = maxorderid;

                //多语言
                field.Language_ID = Get_LanguageId();

                field.ID = Data.Module_Field.Module_Field_Add(field);
                if (field.ID > 0) //新增成功
                {
                    //重新成重置模块内存缓存
                    WebSiteDictionary.ResetModuleFieldsList(field.Module_ID);

                    PrintOk("新增模块【" + mid + "】字段信息成功！", "ModuleFieldList.aspx?mid=" + mid, false);
                }
                else
                {
                    PrintErrorGoBack("新增字段失败！", false);
                }
            }
        }

        #endregion
    }
}
