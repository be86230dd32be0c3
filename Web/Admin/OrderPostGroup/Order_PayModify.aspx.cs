/*
 * Saves the edit form for an order payment method. Page_Load reads id and Language_ID from the
 * query string and calls Modify_Order_PayType only for action=modify; other actions write an
 * error, and no action does nothing. The method builds a fresh record from the posted fields plus
 * the query id. It then either updates that row or, when extra languages are chosen, adds one copy
 * per language instead of updating.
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
    /// Order_PayModify 的摘要说明
    /// </summary>
    public partial class Order_PayModify : ManageBasePage
    {
        #region 初始加载函数
        public void Page_Load(object sender, System.EventArgs e)
        {
            // A missing id or Language_ID becomes 0; Language_ID is passed on, but the method body
            // never reads it.
            int ID = Convert.ToInt32(Request.QueryString["id"]);
            int Language_ID = Convert.ToInt32(Request.QueryString["Language_ID"]);


            if (Request.QueryString["action"] != null)
            {
                switch (Request.QueryString["action"])
                {
                    case "modify":
                        Modify_Order_PayType(ID, Language_ID);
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
        /// 会员修改订单支付方式
        /// </summary>
        public void Modify_Order_PayType(int ID, int Language_ID)
        {
            // A new object is filled instead of the stored row, so every column comes from the
            // form or its conversion default, and Addtime is set to the current time on each save.
            Entity.Order_PayTypeInfo model = new Order_PayTypeInfo();

            model.ID = ID;
            model.Addtime = DateTime.Now;
            model.Content = Request.Form["Content"];
            model.PayCode = Request.Form["PayCode"];
            model.IsGetPay = Common.Utils.StrToBool(Request.Form["IsGetPay"], false);


            model.IsUsed = Common.Utils.StrToBool(Request.Form["IsUsed"], false);

            model.Payfees = Common.Utils.StrToFloat(Request.Form["Payfees"]);

            model.Order_ID = Convert.ToInt32(Request.Form["Order_ID"]);
            model.PayName = Request.Form["PayName"];
            model.PayType = Request.Form["PayType"];
            model.PayVersion = Request.Form["PayVersion"];
            model.Language_Id = Convert.ToInt32(Request.Form["AreaCategory"]);


            model.WebGroup_Id = Convert.ToInt32(Request.Form["WebCategory"]);

            // When language ids are chosen, the row identified by ID is not updated; one new row
            // is added per id. For example, "3,4" adds rows for languages 3 and 4 that carry the
            // posted values.
            if (Request.Form["languageAdd"] != "" && Request.Form["languageAdd"] != "选择要复制的语言相同部分")
            {
                String[] sArray = Request.Form["languageAdd"].ToString().Split(',');

                foreach (string i in sArray)
                {
                    model.Language_Id = Convert.ToInt32(i);

                    Data.Order_PayType.Order_PayType_Add(model);
                }
            }
            else
            {
                // Only this branch writes back to the existing row identified by ID.
                Data.Order_PayType.Order_PayType_Update(model);
            }
            Response.Write("<script> alert('修改成功！');window.location='Order_Paytype.aspx';</script>");
        }
        #endregion

        #region END CODE
        #endregion
    }
}
