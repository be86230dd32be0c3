/*
 * Saves the edit form for an order delivery method. Page_Load reads ID and Language_ID from the
 * query string and calls Modify_Order_SendType only for action=modify. The method fills a new
 * record from the posted fields with the query ID. It then updates that row, or, when extra
 * languages are listed, adds a copy for each language and leaves the existing row untouched.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
namespace Web.Admin.OrderPostGroup
{
    /// <summary>
    /// Order_SendModify 的摘要说明
    /// </summary>
    public partial class Order_SendModify : ManageBasePage
    {
        #region 初始加载函数
        public void Page_Load(object sender, System.EventArgs e)
        {
            // Missing ID or Language_ID give 0; Language_ID is not read by Modify_Order_SendType.
            int ID = Convert.ToInt32(Request.QueryString["ID"]);
            int Language_ID = Convert.ToInt32(Request.QueryString["Language_ID"]);


            if (Request.QueryString["action"] != null)
            {
                switch (Request.QueryString["action"])
                {
                    case "modify":
                        Modify_Order_SendType(ID, Language_ID);
                        break;
                    default:
                        Response.Write("参数错误!");
                        break;
                }
                return;
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 会员修改订单配送方式
        /// </summary>
        public void Modify_Order_SendType(int ID, int Language_ID)
        {
            // Because the record is built from scratch, any field absent from the form is saved as
            // its conversion default, and Addtime is set to now.
            Entity.Order_SendTypeInfo model = new Order_SendTypeInfo();

            model.ID = ID;
            model.Addtime = DateTime.Now;
            model.Content = Request.Form["Content"];
            // Price fields must be whole numbers; text such as "8.5" throws FormatException before
            // anything is saved.
            model.InsuredPrice = Convert.ToInt32(Request.Form["InsuredPrice"]);

            model.IsGetPay = Common.Utils.StrToBool(Request.Form["IsGetPay"], false);
            model.IsUsed = Common.Utils.StrToBool(Request.Form["IsUsed"], false);
            model.IsInsured = Common.Utils.StrToBool(Request.Form["IsInsured"], false);

            model.Order_ID = Convert.ToInt32(Request.Form["Order_ID"]);
            model.OwerPrice = Convert.ToInt32(Request.Form["OwerPrice"]);
            model.Price = Convert.ToInt32(Request.Form["Price"]);

            model.TypeName = Request.Form["TypeName"];
            model.Language_Id = Convert.ToInt32(Request.Form["AreaCategory"]);
            model.WebGroup_Id = Convert.ToInt32(Request.Form["WebCategory"]);

            //在这里完成 多语言功能
            if (!string.IsNullOrEmpty(Request.Form["languageAdd"]) && Request.Form["languageAdd"] != "选择要复制的语言相同部分")
            {
                // For example, "2,5" is split into "2" and "5"; each entry must parse as an
                // integer.
                String[] sArray = Request.Form["languageAdd"].ToString().Split(',');//,和顺序

                // Each pass adds a new row rather than updating, reusing the model with only
                // Language_Id changed.
                foreach (string i in sArray)
                {
                    model.Language_Id = Convert.ToInt32(i);

                    Data.Order_SendType.Order_SendType_Add(model);
                }
            }
            else
            {
                // The stored row is overwritten only when no extra languages were chosen.
                Data.Order_SendType.Order_SendType_Update(model);
            }
            Response.Write("<script> alert('修改成功！');window.location='Order_SendtypeList.aspx';</script>");
        }
        #endregion

        #region END CODE
        #endregion
    }
}
