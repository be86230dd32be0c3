/*
 * Serves an admin page that adds or edits one email template. Page_Init chooses the add or update
 * permission from the "id" query value. On the first request, Page_Load fills the type list; for a
 * non-zero id it also loads the stored template into the text boxes and writes its action as a
 * JSON fragment into litJson for client script. lnbBtn_Click validates the input and copies it
 * onto a loaded or new EmailTemplateInfo. It then either updates the row or, for a new template,
 * rejects a matching active template for the current web group and language before inserting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web.Admin.Content
{
    public partial class EmailTemplateAdd : ManageBasePage
    {
        /// <summary>
        /// Holds the JSON property text written into litJson. It stays empty for a new template,
        /// and each fragment it gets ends with a comma.
        /// </summary>
        protected string strjson;
        protected void Page_Init(object sender, EventArgs e)
        {

            // GetQueryInt results below 1 count as adding, so id=5 requires the update permission
            // and a missing id requires the add permission.
            if (Common.CMSRequest.GetQueryInt("id") < 1)
            {
                CheckPower("Content_EmailTemplate_Add");
            }
            else
            {
                CheckPower("Content_EmailTemplate_Update");
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The first entry has an empty value, so global templates are stored with
                // TemplateType "" and the saved type is always one of these three values.
                ddlTemplateType.Items.Add(new ListItem("全局系统通知", ""));
                ddlTemplateType.Items.Add(new ListItem("认证通知", "Auth"));
                ddlTemplateType.Items.Add(new ListItem("悬赏模块", "Reward"));
                int id = Common.CMSRequest.GetQueryInt("id");
                if (id != 0)
                {
                    #region 初始化内容
                    Entity.EmailTemplateInfo model = Data.EmailTemplate.EmailTemplate_GetModel(id);
                    if (model == null)
                    {
                        PrintError("系统提示", Request.UrlReferrer.ToString(), true);
                    }
                    txbTemplateName.Text = model.TemplateName;
                    txbSendTitle.Text = model.SendTitle;
                    txbSendContent.Text = model.SendContent;


                    // JavaScriptStringEncode escapes quotes and backslashes so the action text
                    // stays inside the quoted JSON value; for example, a"b becomes a\"b.
                    strjson += "\"templateaction\":\"" + HttpUtility.JavaScriptStringEncode(model.TemplateAction) + "\",";
                    ddlTemplateType.SelectedValue = model.TemplateType;
                    BtnName = "更新配置";
                    #endregion
                 
                }
                //生成json数据
                litJson.Text = strjson;
                litActionName.Text = BtnName + "模版";
                lnbBtn.Text = "提交" + BtnName + "记录";

            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbTemplateName.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写模版名称！", false);
            }
            // The action comes from the posted "templateaction" field rather than a server
            // control, which is the same key written into the JSON on load.
            string templateAction = Common.CMSRequest.GetString("templateaction");
            if (templateAction == "")
            {
                PrintErrorGoBack("请选择模版动作！", false);
            }
            if (txbSendTitle.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写发送标题！", false);
            }

            Entity.EmailTemplateInfo model;
            int id = Common.CMSRequest.GetQueryInt("id");

            if (id != 0)
            {
                model = Data.EmailTemplate.EmailTemplate_GetModel(id);

                if (model == null)
                {
                    PrintErrorGoBack("管理员数据获取失败！", false);
                    return;
                }

            }
            else
            {
                model = new Entity.EmailTemplateInfo();

            }
            // Saving marks the template as in use for both updates and inserts.
            model.IsUsed = true;
            model.TemplateName = txbTemplateName.Text;
            model.TemplateAction = templateAction;
            model.SendTitle = txbSendTitle.Text;
            model.SendContent = txbSendContent.Text;
            // Addtime is set only on insert, so an update leaves the loaded value unchanged.
            if (id == 0) model.Addtime = DateTime.Now;
            model.TemplateType = ddlTemplateType.SelectedValue;

            if (id != 0)
            {
                // The update returns a count, and any value above zero is treated as success and
                // redirects to the list page.
                if (Data.EmailTemplate.EmailTemplate_Update(model) > 0)
                {
                    PrintOk("修改成功", "EmailTemplateList.aspx?PageId=C5BE1EC1-0562-4CBC-9EDC-5C9D3B5BBA68", false);
                    return;
                }
                else
                {
                    PrintErrorGoBack("修改失败", false);
                    return;
                }
            }

            // For inserts, the web group and language come from base-page helpers and scope both
            // the duplicate check and the new row.
            model.TemplateType = ddlTemplateType.SelectedValue;
            model.WebGroup_Id = Get_WebGroupId();
            model.Language_Id = Get_LanguageId();

            // Counts active templates with the same group, language, action and type. Single
            // quotes are doubled so the values stay inside the SQL string literals, and SqlTrue
            // supplies the provider's boolean literal. Any match blocks the insert.
            if(Data.EmailTemplate.EmailTemplate_SearchCount(" WebGroup_Id = " + model.WebGroup_Id + " AND Language_Id = " + model.Language_Id
                    + " AND TemplateAction = '" + (model.TemplateAction ?? "").Replace("'", "''")
                    + "' AND TemplateType = '" + (model.TemplateType ?? "").Replace("'", "''")
                    + "' AND IsUsed = " + Data.DbHelper.Provider.SqlTrue()) > 0
                )
            {
                PrintErrorGoBack("设置的【发送标题】和【发送内容】 有一个已存在，请再次确认！", false);
                return;

            }
            //插入
            model.ID = Data.EmailTemplate.EmailTemplate_Add(model);
            // Add returns the new ID, and a value of 0 or less is treated as failure.
            if (model.ID > 0)
            {
                PrintOk("添加成功", "EmailTemplateList.aspx?PageId=C5BE1EC1-0562-4CBC-9EDC-5C9D3B5BBA68", false);
            }
            else
            {
                PrintErrorGoBack("添加失败！", false);
                return;
            }
        }
    }
}
