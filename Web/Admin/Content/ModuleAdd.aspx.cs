/*
 * Creates or edits a content module, choosing between the two by the "id" query value. Page_Init
 * checks a permission first. On the first request, Page_Load fills the radio lists and the
 * associated-module dropdown, then either sets defaults or copies an existing module into the
 * controls. lnbBtn_Click validates the name and then either inserts a new module scoped to the
 * current web group and language, or updates the stored one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Common;
using Entity;
using Data;
using WebSite;

namespace Web.Admin.Content
{
    public partial class ModuleAdd : ManageBasePage
    {

        protected void Page_Init(object sender, EventArgs e)
        {
            // An id of 1 or more needs the edit permission; any other value, including a missing
            // id read as 0, needs the add permission.
            if (CMSRequest.GetQueryInt("id") >= 1)
            {

                CheckPower("ModuleEdit");
            }
            else
            {
                CheckPower("ModuleAdd");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ModuleInfo modelInfo;

                // Option values are lowercased enum names. lnbBtn_Click compares against the same
                // lowercased strings, so both places must use one form.
                this.rdbIsOpen.Items.Add(new ListItem("开启", ModuleIsOpen.True.ToString().ToLower()));
                this.rdbIsOpen.Items.Add(new ListItem("关闭", ModuleIsOpen.False.ToString().ToLower()));

                this.rdbSinglePage.Items.Add(new ListItem("文章信息", ModuleType.Content.ToString().ToLower()));
                this.rdbSinglePage.Items.Add(new ListItem("产品信息", ModuleType.Product.ToString().ToLower()));
                this.rdbSinglePage.Items.Add(new ListItem("图片信息", ModuleType.Photo.ToString().ToLower()));
                this.rdbSinglePage.Items.Add(new ListItem("下载信息", ModuleType.Download.ToString().ToLower()));
                this.rdbSinglePage.Items.Add(new ListItem("单页信息", ModuleType.Single.ToString().ToLower()));

                // Lists the modules of the current web group and language, ordered by Order_ID
                // ascending, as candidates for association.
                this.ddlAssociateModule_ID.DataSource = Data.Module.Module_Search_IList(1000, 1000, 1, " And  WebGroup_Id=" + ManageBasePage.Get_WebGroupId().ToString() + "  And  Language_Id=" + ManageBasePage.Get_LanguageId(), "Order_ID", "ASC");
                this.ddlAssociateModule_ID.DataTextField = "Module_Name";
                this.ddlAssociateModule_ID.DataValueField = "ID";
                this.ddlAssociateModule_ID.DataBind();
                // The empty-valued entry at index 0 stands for no association.
                this.ddlAssociateModule_ID.Items.Insert(0, new ListItem("无", ""));

                int ParentID = CMSRequest.GetQueryInt("id");  //通过URL中的id参数,判断是增加还是编辑

                if (ParentID == 0)
                {   //增加

                    this.rdbIsOpen.SelectedValue = ModuleIsOpen.True.ToString().ToLower();
                    this.rdbSinglePage.SelectedValue = ModuleType.Content.ToString().ToLower();
                }
                else
                {   //编辑

                    // Edit path: the stored module supplies the initial control values.
                    modelInfo = Data.Module.Module_GetModel(ParentID);
                    if (modelInfo == null)
                    {
                        PrintError("该模块不存在！", Convert.ToString(Request.UrlReferrer), true);
                    }
                    this.txbModule_Name.Text = modelInfo.Module_Name;
                    this.txbIndex.Text = modelInfo.Index;

                    // SelectedValue only matches when the stored value, lowercased, equals one of
                    // the option values added above.
                    this.rdbIsOpen.SelectedValue = modelInfo.IsOpen.ToString().ToLower();
                    this.rdbSinglePage.SelectedValue = modelInfo.ModuleType.ToString().ToLower();
                    // Type and association are locked when editing because lnbBtn_Click writes
                    // them only when adding.
                    this.rdbSinglePage.Enabled = false;
                    this.ddlAssociateModule_ID.SelectedValue = modelInfo.AssociateModule_ID.ToString();
                    this.ddlAssociateModule_ID.Enabled = false;
                    BtnName = "修改";
                }

                // The button and heading text include BtnName, which the edit branch sets.
                this.lnbBtn.Text = "保存" + BtnName + "的内容";
                this.litActionName.Text = BtnName + "内容模块";

            }
        }

        protected void lnbBtn_Click(object sender, System.EventArgs e)
        {
            ModuleInfo modelInfo;

            // A name of only whitespace is rejected as well.
            if (this.txbModule_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("名称不正确！", false);
            }

            int ID = Common.CMSRequest.GetQueryInt("id");

            // Adding starts from an empty model. Editing replaces it with the stored one, so
            // fields not set below keep their saved values.
            modelInfo = new ModuleInfo();
            if (ID != 0)
            {
                //编辑
                modelInfo = Data.Module.Module_GetModel(ID);
                if (modelInfo == null)
                {
                    PrintErrorGoBack("该模块不存在！", false);
                }
            }

            modelInfo.Module_Name = this.txbModule_Name.Text;
            modelInfo.Index = this.txbIndex.Text;
            // IsOpen is true only when the selected value equals the lowercased True option.
            modelInfo.IsOpen = this.rdbIsOpen.SelectedValue == ModuleIsOpen.True.ToString().ToLower() ? true : false;
            // Addtime is reset on every save, edits included.
            modelInfo.Addtime = DateTime.Now;

            if (ID == 0)
            {
                modelInfo.AssociateModule_ID = Common.Utils.StrToInt(this.ddlAssociateModule_ID.SelectedValue);

                // With no type selected, the module falls back to the content type.
                if (Common.Utils.StrIsNullOrEmpty(this.rdbSinglePage.SelectedValue))
                {
                    modelInfo.ModuleType = ModuleType.Content.ToString().ToLower();
                }
                else if (this.rdbSinglePage.SelectedValue == ModuleType.Single.ToString().ToLower())
                {
                    // A single-page module needs an associated module ID of at least 1. For
                    // example, choosing the empty entry is rejected.
                    if (modelInfo.AssociateModule_ID < 1)
                    {
                        PrintErrorGoBack("单页信息必须选择关联模块！", false);
                    }
                    modelInfo.ModuleType = this.rdbSinglePage.SelectedValue.ToString().ToLower();
                }
                else
                {
                    modelInfo.ModuleType = this.rdbSinglePage.SelectedValue.ToString().ToLower();
                }

                modelInfo.WebGroup_Id = ManageBasePage.Get_WebGroupId();
                modelInfo.Language_Id = ManageBasePage.Get_LanguageId();
                // Appends the module after the others in its web group and language. If the
                // highest Order_ID is 7, the new one gets 8.
                modelInfo.Order_ID = Data.Module.Module_GetMaxOrderID("WebGroup_Id=" + modelInfo.WebGroup_Id + " And Language_Id=" + modelInfo.Language_Id) + 1;
                // Runs after type, association and scope are set, since it is given the filled
                // model.
                modelInfo.ContentXml = ResetModule_ContentXml(modelInfo);

                // A positive returned ID means the insert succeeded.
                modelInfo.ID = Data.Module.Module_Add(modelInfo);
                if (modelInfo.ID > 0)
                {
                    // Rebuilds the cached field list for the new module's ID.
                    WebSiteDictionary.ResetModuleFieldsList(modelInfo.ID);
                    PrintOk("新增内容成功", "ModuleList.aspx", false);

                }
                else
                {
                    PrintErrorGoBack("添加内容出错!", false);

                }
            }
            else
            {
                // The query-string id identifies the row to update.
                modelInfo.ID = ID;

                if (Data.Module.Module_Update(modelInfo) > 0)
                {
                    PrintOk("内容修改成功(ID:" + ID.ToString() + ")", "ModuleList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("修改内容出错!", false);
                }
            }


        }



    }
}
