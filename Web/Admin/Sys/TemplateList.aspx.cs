/*
 * Lets an administrator pick the site template for the current web group and language. Page_Init
 * checks the TemplateList permission. Page_Load then lists every folder under /templet as a radio
 * row. lnbBtn_Click stores the posted choice by updating or adding the template record for that
 * group and language. Both handlers treat a folder as taken when a record for the same group but a
 * different language already points at it, and both read the display name through GetTemplateName.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Web.Admin.Sys
{
    ///<summary>
    ///页面功能: 模板管理--列表
    ///创建日期：2006-02-15
    ///更新日期：2010-02-07
    ///</summary>
    public class TemplateList : ManageBasePage
    {
        protected System.Web.UI.WebControls.Literal litHtml;
        protected System.Web.UI.WebControls.LinkButton lnbBtn;

        #region 页面加载
        ///<summary>
        ///页面Init事件
        ///</summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            CheckPower("TemplateList");
        }

        ///<summary>
        ///页面加载
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder strHtml = new StringBuilder();
            string strTemplate = "";
            // Only the first record by Template_Id for this web group and language is used; its
            // TemplatePath is the folder in use, and with no record strTemplate stays empty so no
            // row is highlighted.
            IList<Entity.TemplateInfo> lstTemplate = 
                Data.Template.Template_Search_IList(1, 1, 1, "where WebGroup_Id = " + Get_WebGroupId() + " and Language_Id = " + Get_LanguageId(), "*", "order by Template_Id asc");

            //判断是否存在数据库
            if (lstTemplate.Count > 0)
            {
                strTemplate = lstTemplate[0].TemplatePath;
            }

            // Folder names come back joined by '|' and are split into one entry per template
            // folder.
            string[] strPath = Common.Utils.GetAllFolder(Common.Utils.GetMapPath("/templet")).ToString().Split('|');//取得模板路径

            for (int i = 0; i < strPath.Length; i++)
            {
                // Set when another language of the same web group already uses this folder; such a
                // row is rendered disabled and flagged.
                bool IsSelect = false;
                //模板是否已在使用
                if (Data.Template.Template_SearchCount("where TemplatePath = '" + strPath[i].ToLower().Replace("'", "''") + "' and WebGroup_Id = " + Get_WebGroupId() + " and Language_Id <> " + Get_LanguageId()) > 0)
                {
                    IsSelect = true;
                }

                // The comparison ignores case, so a stored path of Blue highlights and checks the
                // folder blue.
                strHtml.Append("<tr" + ((strTemplate.ToLower() == strPath[i].ToLower()) ? " class=\"ToolbarBgColor\"" : "") + ">");
                strHtml.Append("    <td><input type=\"radio\" id=\"rdoTemplate" + i + "\" name=\"select_TemplatePath\" value=\"/templet/" + strPath[i] + "\"" + ((strTemplate.ToLower() == strPath[i].ToLower()) ? " checked=\"checked\"" : ""));
                if (IsSelect)
                {
                    strHtml.Append(" disabled=\"disabled\"");
                }
                strHtml.Append(" /></td>");
                strHtml.Append("    <td><label for=\"rdoTemplate" + i + "\">" + GetTemplateName(strPath[i]));
                if (IsSelect)
                {
                    strHtml.Append("<span style=\"color:#f00\">[已使用]</span>");
                }
                strHtml.Append("</label></td>");
                strHtml.Append("    <td>/templet/" + strPath[i] + "</td>");
                strHtml.Append("</tr>");
            }

            litHtml.Text = strHtml.ToString();
        }
        #endregion


        #region 保存数据
        ///<summary>
        ///保存数据 
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            Entity.TemplateInfo _model = new Entity.TemplateInfo();
            // The radio value carries the /templet/ prefix added in Page_Load, so a posted
            // /templet/blue becomes blue before it is checked and saved.
            string strTemplate = Common.Utils.ReplaceString(Common.CMSRequest.GetString("select_TemplatePath"), "/templet/", "");

            if (strTemplate == "")
            {
                PrintErrorGoBack("请选择模板！", false);
            }

            // The in-use check is repeated here because the disabled attribute on the radio only
            // applies in the browser.
            if (Data.Template.Template_SearchCount("where TemplatePath = '" + strTemplate.Replace("'", "''") + "' and WebGroup_Id = " + Get_WebGroupId() + " and Language_Id <> " + Get_LanguageId()) > 0)
            {
                PrintErrorGoBack("模板选择失败！双击重试", false);
            }

            IList<Entity.TemplateInfo> lstTemplate =
                Data.Template.Template_Search_IList(1, 1, 1, "where WebGroup_Id = " + Get_WebGroupId() + " and Language_Id = " + Get_LanguageId(), "*", "order by Template_Id asc");

            // An existing record is rewritten only when the chosen folder differs ignoring case,
            // so resubmitting the current choice writes nothing; that path is stored as posted,
            // while a new record below stores it lowercased.
            if (lstTemplate.Count > 0)
            {
                _model = lstTemplate[0];
                //模板改变才更新
                if (strTemplate.ToLower() != _model.TemplatePath.ToLower())
                {
                    _model.TemplateName = GetTemplateName(strTemplate);
                    _model.TemplatePath = strTemplate;
                    Data.Template.Template_Update(_model);
                    // Update_WebLanguage_Template is called with the saved model after the
                    // database write, in both branches.
                    WebSite.WebSiteDictionary.Update_WebLanguage_Template(_model);
                }
            }
            else
            {
                _model.Language_Id = Get_LanguageId();//语种
                _model.TemplateName = GetTemplateName(strTemplate);
                _model.TemplatePath = strTemplate.ToLower();
                _model.WebGroup_Id = Get_WebGroupId();//类型
                // The id returned by Template_Add is put on the model before it is passed to
                // Update_WebLanguage_Template.
                _model.ID = Data.Template.Template_Add(_model);
                WebSite.WebSiteDictionary.Update_WebLanguage_Template(_model);
            }

            PrintOk("模板选择成功", "TemplateList.aspx", false);
        }
        #endregion

        #region 得到模板名称
        ///<summary>
        ///从模板页面获取模板名称
        ///</summary>
        protected string GetTemplateName(string path)
        {
            string strPath="",strNamePath="";
            // The root-relative path is tried first and the application-relative ~ path second; if
            // neither file exists the name is empty.
            strPath = Common.Utils.GetMapPath("/templet/" + path + "/template.xml");
            if (!(Common.Utils.FileExists(strPath)))
            {
                strPath = Common.Utils.GetMapPath("~/templet/" + path + "/template.xml");
                if (!(Common.Utils.FileExists(strPath)))
                {
                    return "";
                }
            }

            XmlDocument xDoc = new XmlDocument();
            // With no resolver the document does not fetch external DTDs or entities while
            // loading.
            xDoc.XmlResolver = null;
            xDoc.Load(strPath);

            XmlNodeList xn = xDoc.SelectNodes("/Templates/Template");
            // Each Template node overwrites the name, so with several nodes the last one wins and
            // with none the result is empty.
            foreach (XmlNode xNode in xn)
            {
                strNamePath = xNode.Attributes["name"].Value;
            }
            return strNamePath;
        }
        #endregion

    }
}
