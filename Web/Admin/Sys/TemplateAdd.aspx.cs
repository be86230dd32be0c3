/*
 * Adds a template record from the admin form after a creator permission check. Page_Load returns
 * early unless TemplateType is present, and it inserts only for action=add. Add_Template copies
 * the template name, path and group from the request and chooses the language. It then writes a
 * script that alerts and redirects to the template list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 模板增加页面
    /// </summary>
    public partial class TemplateAdd : ManageBasePage
    {
        #region 初始加载函数
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckCreatorPower();
            // Without TemplateType, the page renders its form and does no insert.
            if (Request["TemplateType"] == null)
            {
                return;
            }
            //添加模板
            if (Request.QueryString["action"] != null && Request.QueryString["action"] == "add")
            {
                // TemplateType must parse as an integer or Convert.ToInt32 throws; the value is
                // passed in but not read by Add_Template.
                Add_Template(Convert.ToInt32(Request["TemplateType"]));
            }
        }
        #endregion

        #region 自定义函数
        ///目录为 Web/Templates/  建立 模板目录
        ///或 Web/Templates/language
        ///或   Web/Templates/WebGroup 
        ///或   Web/Templates/WebGroup/language
        public void Add_Template(int TemplateType)
        {
            //添加模板 
            Entity.TemplateInfo model = new Entity.TemplateInfo();
            model.TemplateName = Request["TemplateName"];
            model.TemplatePath = Request["TemplatePath"];
            model.WebGroup_Id = Convert.ToInt32(Request["WebGroup_Id"]);//模板所属分组
            // Language 1 is the default kept only when language equals "random". A missing
            // language field is not "random" and converts to 0, while "3" gives 3.
            model.Language_Id = 1;
            if (Request["language"] != "random")
            {
                model.Language_Id = Convert.ToInt32(Request["language"]);//语言种类
            }
            Data.Template.Template_Add(model);

            Response.Write("<script>alert('添加成功');window.location='TemplateList.aspx';</script>");
        }
        #endregion
    }
}
