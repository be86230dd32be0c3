/*
 * Creates order payment methods from the admin form, either by cloning a stored method into
 * another language and site group or by inserting a new one built from posted fields. Page_Load
 * sends action=add to Isnull_Order_PayType, writes an error for any other action, and calls
 * Insert_Order_PayType when no action is given. The clone path runs its checks in order: the
 * duplicate-name check first, then the group and language checks, and only then a read and a
 * write. Each successful path ends by writing a script that shows an alert and redirects the
 * browser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using Data;

namespace Web.Admin.OrderPostGroup
{
    /// <summary>
    /// Order_PayAdd 的摘要说明
    /// </summary>
    public partial class Order_PayAdd : System.Web.UI.Page
    {
        #region 初始加载函数
        public void Page_Load(object sender, System.EventArgs e)
        {
            //增加
            if (Request.QueryString["action"] != null)
            {
                // Convert.ToInt32 turns a missing ID into 0 and throws FormatException on
                // non-numeric text; the value picks the source language whose method is cloned.
                int Language_ID = Convert.ToInt32(Request.QueryString["ID"]);

                switch (Request.QueryString["action"])
                {
                    case "add":
                        Isnull_Order_PayType(Language_ID);//增加
                        break;
                    default:
                        Response.Write("参数错误！");
                        break;
                }
                // Returning here keeps an action request from also falling through to the insert
                // branch below.
                return;
            }
            else
            {
                Insert_Order_PayType(1);//增加
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        ///  检查是否有同名订单方式
        /// </summary>
        public void Isnull_Order_PayType(int Language_ID)
        {
            // A missing payname form field makes Trim throw before the name lookup runs.
            if (Data.Order_PayType.Order_PayType_Exit(Request.Form["payname"].Trim()))
            {
                Response.Write("<script language='javascript'>alert('数据库中，已存在订单方式,不能复制！');window.location='Order_SendtypeList.aspx'</script>");
                return;
            }
            else
            {
                // Both ids are passed to the lookups as raw form strings; if either check fails,
                // nothing is read or written.
                if (Sys_Op.UserGroup_Exit(Request.Form["WebCategory"]) == false || Entity.Language_Model_Op.Language_Exit(Request.Form["AreaCategory"]) == false)
                {

                    Response.Write("<script language='javascript'>alert('网站分组不存在或预置语言不存在！');window.location='Order_Paytype.aspx'</script>");
                    return;
                }

                // The first row stored for the source language is the template, so every column
                // not overwritten below (content, code, fees, flags) is carried over unchanged.
                Entity.Order_PayTypeInfo model = (Entity.Order_PayTypeInfo)Data.Order_PayType.Order_PayType_Wherein("Language_Id", Language_ID)[0];

                // ID is cleared so the clone does not keep the source row's key.
                model.ID = 0;

                model.Addtime = DateTime.Now;

                model.PayName = Request.Form["payname"].Trim();

                model.Language_Id = Convert.ToInt32(Request.Form["AreaCategory"]);

                model.WebGroup_Id = Convert.ToInt32(Request.Form["WebCategory"]);

                Order_PayType.Order_PayType_Add(model);

                Response.Write("<script language='javascript'>alert('复制订单支付方式成功！');window.location='Order_Paytype.aspx';</script>");

            }
        }
        /// <summary>
        ///  会员insert订单支付方式
        /// </summary>
        public void Insert_Order_PayType(int Language_ID)
        {
            Entity.Order_PayTypeInfo model = new Order_PayTypeInfo();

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

            // languageAdd holds comma-separated language ids, or the dropdown's placeholder text
            // when nothing was picked; only real ids enter the loop.
            if (!string.IsNullOrEmpty(Request.Form["languageAdd"]) && Request.Form["languageAdd"] != "选择要复制的语言相同部分")
            {
                String[] sArray = Request.Form["languageAdd"].ToString().Split(',');

                // One model object is reused: each pass overwrites Language_Id and adds a row, so
                // "2,3" adds two rows with Language_Id 2 and then 3, and the AreaCategory value
                // set above is replaced. A non-numeric entry throws partway through, after earlier
                // rows were added.
                foreach (string i in sArray)
                {
                    model.Language_Id = Convert.ToInt32(i);

                    Data.Order_PayType.Order_PayType_Add(model);
                }
            }
            else
            {
                Data.Order_PayType.Order_PayType_Add(model);
            }
            Response.Write("<script> alert('排序方式添加成功！');window.location='Order_Paytype.aspx';</script>");
        }
        #endregion

        #region END CODE
        #endregion
    }
}
