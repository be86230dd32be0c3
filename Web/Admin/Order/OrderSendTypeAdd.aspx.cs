/*
 * Lets an admin create or edit one delivery method (an Order_SendTypeInfo record), chosen by the
 * "id" query value, where 0 means add and any other value means edit. Page_Init checks the
 * "order_sendtype" permission. On the first request, Page_Load fills the form from the stored
 * record or sets the add-mode defaults. On postback, lnbBtn_Click validates the name and copies
 * every form field onto the model, then either inserts the record with the next sort number in the
 * current web group or updates the stored one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Common;
using Entity;
using Data;

namespace Web.Admin.Order
{
    /// <summary>
    /// Order_SendTypeAdd 的摘要说明
    /// </summary>
    public class OrderSendTypeAdd : ManageBasePage
    {
        protected System.Web.UI.WebControls.Literal litActionName;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txbTypeName;
        protected System.Web.UI.WebControls.TextBox txbContent;
        protected System.Web.UI.WebControls.TextBox txbPrice;
        protected System.Web.UI.WebControls.TextBox txbOwerPrice;
        protected System.Web.UI.WebControls.CheckBox chbIsGetPay;
        protected System.Web.UI.WebControls.CheckBox chbIsInsured;
        /// <summary>
        /// Wraps the insured-price input so the page can hide it whenever the record is not
        /// insured.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl insured_div;
        protected System.Web.UI.WebControls.TextBox txbInsuredPrice;
        protected System.Web.UI.WebControls.CheckBox chbIsUsed;
        protected System.Web.UI.WebControls.LinkButton lnbBtn;

        /// <summary>
        /// Init事件，检查访问权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Init(object sender, EventArgs e)
        {
            //是否存在权限访问
            if (CMSRequest.GetQueryInt("id") >= 1)
            {
                // Add and edit requests are checked against the same permission key.
                CheckPower("order_sendtype");
            }
            else
            {
                CheckPower("order_sendtype");
            }
        }

        /// <summary>
        /// 根据get传参来判断编辑和修改页面,并绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A zero id selects add mode, and any other value loads that record for editing.
                int id = CMSRequest.GetInt("id");
                if (id != 0)
                {
                    Order_SendTypeInfo model = Order_SendType.Order_SendType_GetModel(id);
                    if (model == null)
                    {
                        PrintError("配送方式不存在或者已被删除！", Request.UrlReferrer.ToString(), true);
                    }

                    txbTypeName.Text = model.TypeName;

                    txbContent.Text = model.Content;
                    txbPrice.Text = model.Price.ToString();

                    txbOwerPrice.Text = model.OwerPrice.ToString();
                    txbInsuredPrice.Text = model.InsuredPrice.ToString();
                    chbIsGetPay.Checked = model.IsGetPay;
                    chbIsInsured.Checked = model.IsInsured;
                    chbIsUsed.Checked = model.IsUsed;
                    // The insured-price block starts hidden unless the stored record is insured.
                    if (!model.IsInsured)
                    {
                        insured_div.Attributes.CssStyle.Add("display", "none");
                    }

                    // BtnName drives both captions below, so in edit mode the heading reads
                    // "修改配送方式" and the button reads "保存修改配送方式"; in add mode it keeps the base
                    // page's value.
                    BtnName = "修改";
                }
                else
                {
                    // New delivery methods start enabled, with no insurance section shown.
                    chbIsUsed.Checked = true;
                    insured_div.Attributes.CssStyle.Add("display", "none");
                }

                litActionName.Text = BtnName + "配送方式";

                lnbBtn.Text = "保存" + BtnName + "配送方式";
            }
        }

        /// <summary>
        /// 保存/修改配送方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            // This id, not any form field, decides between insert and update.
            int id = CMSRequest.GetQueryInt("id");
            if (txbTypeName.Text.Trim() == "")
            {
                PrintErrorGoBack("请填写“配送方式名称”。", false);
            }

            Order_SendTypeInfo model = new Order_SendTypeInfo();
            if (id != 0)
            {
                // Edits start from the stored record, so values the form never shows (ID,
                // WebGroup_Id, Language_Id, Order_ID) carry over into the update.
                model = Order_SendType.Order_SendType_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("配送方式不存在或者已被删除。", false);
                }
                // Blocks saving a record that belongs to a language other than the one the admin
                // is currently working in.
                if (model.Language_Id != Get_LanguageId())
                {
                    PrintError("不能修改其他语言的配送方式！", Request.UrlReferrer.ToString(), true);
                }
            }

            // The timestamp is overwritten on every save, edits included.
            model.Addtime = DateTime.Now;
            model.TypeName = txbTypeName.Text;
            model.Content = txbContent.Text;
            // All three price boxes go through the same integer conversion before storage.
            model.Price = Utils.StrToInt(txbPrice.Text);
            model.OwerPrice = Utils.StrToInt(txbOwerPrice.Text);
            model.IsGetPay = chbIsGetPay.Checked;
            model.IsInsured = chbIsInsured.Checked;
            // The insured price is saved even when the insured box is unchecked.
            model.InsuredPrice = Utils.StrToInt(txbInsuredPrice.Text);
            model.IsUsed = chbIsUsed.Checked;

            if (id == 0)
            {
                //增加语言种类
                model.WebGroup_Id = Get_WebGroupId();
                model.Language_Id = Get_LanguageId();

                // New records sort last within the web group: if the largest existing Order_ID
                // there is 7, this one gets 8.
                model.Order_ID = Order_SendType.Order_SendType_GetMaxOrderID("WebGroup_Id=" + Get_WebGroupId()) + 1;

                // Add returns the new key, and a positive value counts as success.
                model.ID = Order_SendType.Order_SendType_Add(model);
                if (model.ID > 0)
                {
                    PrintOk("添加配送方式成功", ManagePath + "Order/OrderSendTypeList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("数据库操作失败。", false);
                }
            }
            else
            {
                // Success here means the update call returned a count above zero.
                if (Order_SendType.Order_SendType_Update(model) > 0)
                {
                    PrintOk("修改配送方式成功", ManagePath + "Order/OrderSendTypeList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("数据库操作失败。", false);
                }
            }
        }
    }
}
