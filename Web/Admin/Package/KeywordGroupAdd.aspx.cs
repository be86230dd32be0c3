/*
 * Serves one admin form that both creates and edits a keyword group, choosing the mode from the Id
 * query value. Page_Init checks the permission for that mode. Page_Load fills the text boxes from
 * the stored record on first display and labels the page. lnbBtn_Click validates the group name,
 * copies the boxes into a new or reloaded KeywordGroupInfo, then calls add or update and reports
 * the result through the base page's message helpers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;
using Data;
using Common;

namespace Web.Admin.Package
{
    /// <summary>
    /// 关键词分组添加、修改表单
    /// </summary>
    public class KeywordGroupAdd : ManageBasePage
    {
        protected Literal litActionName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txbGroupName;
        protected TextBox txbPageTitle;
        protected TextBox txbKeywords;
        protected TextBox txbDescription;
        protected LinkButton lnbBtn;

        #region 通用方法
        /// <summary>
        /// 验证表单页面
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //管理员权限验证
            if (CMSRequest.GetQueryInt("Id") < 1)
            {
                // Any Id below 1, an absent one included, is treated as an add and checked against
                // the add permission code; Id 1 and up is checked against the edit code.
                CheckPower("00100101");//添加型编辑界面判断权限
            }
            else
            {
                CheckPower("00100201");//修改型编辑界面判断权限
            }
        }

        /// <summary>
        /// 表单初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fill only on the first request; on postback the boxes keep what the user typed
            // instead of being overwritten with stored values.
            if (Page.IsPostBack == false)
            {
                //非回传状态
                int id = CMSRequest.GetInt("Id");
                if (id != 0)
                {
                    KeywordGroupInfo model = KeywordGroup.KeywordGroup_GetModel(id);
                    if (model == null)
                    {
                        PrintError("不存在的记录", Convert.ToString(Request.UrlReferrer), true);
                    }

                    //填充修改表单
                    txbPageTitle.Text = model.PageTitle;
                    txbGroupName.Text = model.GroupName;
                    txbKeywords.Text = model.Keywords;
                    txbDescription.Text = model.Description;

                    // In add mode BtnName keeps its prior value, so this one assignment decides
                    // whether the heading and button read as add or edit.
                    BtnName = "修改";
                }

                // In edit mode this gives the heading "修改关键词分组信息".
                litActionName.Text = BtnName + "关键词分组信息";
                lnbBtn.Text = "<span class=\"submit_yes\"><i></i><b>" + BtnName + "</b></span>";
            }
        }
        #endregion

        #region 表单处理函数
        /// <summary>
        /// 添加或修改表单
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            // Only the group name is required; the other three fields may be blank. The check
            // trims, but the untrimmed text is what gets saved.
            if (string.Empty == txbGroupName.Text.Trim())//关键词分组不能为空
            {
                PrintErrorGoBack("关键词分组必须输入", false);
            }

            KeywordGroupInfo model;
            int id = CMSRequest.GetQueryInt("Id");
            if (id == 0)
            {
                //新增
                model = new KeywordGroupInfo();
            }
            else
            {
                //编辑
                model = KeywordGroup.KeywordGroup_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("不存在的记录", false);
                }
            }

            // Creation time is set only on insert, so an edit keeps the original timestamp.
            if (id == 0) model.Addtime = DateTime.Now;
            model.PageTitle = txbPageTitle.Text;
            model.GroupName = txbGroupName.Text;
            model.Keywords = txbKeywords.Text;
            model.Description = txbDescription.Text;

            if (id == 0)//id为0，则为添加，此时赋值
            {
                // Site and language are assigned only on insert, so an edit never moves a group to
                // another site or language.
                model.WebGroup_Id = Get_WebGroupId();
                model.Language_Id = Get_LanguageId();

                // A return above 0 counts as success and goes to the list page; 0 or below reports
                // failure and sends the user back.
                if (KeywordGroup.KeywordGroup_Add(model) > 0)
                {
                    PrintOk("添加" + "关键词分组成功", "KeywordGroupList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("添加关键词分组失败", false);
                }
            }
            else
            {
                if (KeywordGroup.KeywordGroup_Update(model) > 0)
                {
                    PrintOk("修改" + "关键词分组成功", "KeywordGroupList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("修改关键词分组失败", false);
                }
            }
        }
        #endregion
    }
}
