using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;

using Common;
using Entity;
using Data;

namespace Plugin.Orders.Balance
{
    /// <summary>
    /// 余额支付类：订单支付类
    /// </summary>
    [OrderOperate("余额支付", Version = "1.0", Author = "TALDETRO", DllFileName = "PlugIn.dll", Marked = "balance_pay")]
    public class Balance_Pay : IOrderOperate
    {
        /// <summary>
        /// 通过订单和支付方式model，完成余额支付
        /// </summary>
        /// <param name="model">订单model</param>
        /// <param name="vweb">访问站点model</param>
        /// <param name="payttypemodel">支付方式model</param>
        /// <returns></returns>
        public string GetToPayHtml(OrderInfo model, VisitWebInfo vweb, Order_PayTypeInfo payttypemodel)
        {
            UserInfo membermodel = Data.User.User_GetModel(model.User_Id);
            if (model.IsPay || membermodel == null || membermodel.Balance < model.TotalPrice)
            {
                return "status=0&NO=" + model.NO + "";
            }
            UserConsumeInfo consudmemodel = new UserConsumeInfo();
            consudmemodel.AddTime = System.DateTime.Now;
            consudmemodel.AdminuserName = "";
            consudmemodel.Bank = "";
            consudmemodel.IncomePayout = 2;
            consudmemodel.Intro = "订单号支付" + model.NO;
            consudmemodel.IP = CMSRequest.GetIP();
            consudmemodel.IsConsume = true;
            consudmemodel.Language_Id = model.Language_Id;
            consudmemodel.Money = model.TotalPrice;
            consudmemodel.MoneyType = 1;
            consudmemodel.OrderID = model.ID;
            consudmemodel.User_ID = model.User_Id;
            consudmemodel.WebGroup_Id = model.WebGroup_Id;
            Data.UserConsume.UserConsume_Add(consudmemodel);

            int integral = 0;
            ///加载站点设置
            IList<WebConfigInfo> webconfiglist = Data.WebConfig.WebConfig_Search_IList(1, 1, 1, "WebGroup_Id=" + model.WebGroup_Id + " and Language_Id=" + model.Language_Id, "1", "1");
            string gradeList = "";

            if (webconfiglist.Count > 0)
            {
                XmlDocumentExtender xd = new XmlDocumentExtender();
                xd.LoadXml(webconfiglist[0].Xml);
                XmlNodeList oNodeList = xd.SelectNodes("/webconfig/userbalance/item");
                foreach (XmlNode oNode in oNodeList)
                {
                    gradeList = (string)xd.GetSingleNodeValue(oNode, "GradeList");
                    if (gradeList != "" && gradeList != "0")
                    {
                        integral = 0;
                    }
                    if (gradeList == "1")
                    {
                        integral = (int)(Utils.ObjectToInt(xd.GetSingleNodeValue(oNode, "Discount")) * model.TotalPrice / 100);
                    }
                    else
                    {
                        integral = Utils.ObjectToInt(xd.GetSingleNodeValue(oNode, "Integral"));
                    }
                }
            }

            if (integral > 0)
            {
                UserIntegralInfo IntegralModel = new UserIntegralInfo();
                IntegralModel.AddTime = System.DateTime.Now;
                IntegralModel.AdminuserName = "";
                IntegralModel.From_ID = model.ID;
                IntegralModel.From_Type = "订单";
                IntegralModel.IncomePayout = 1;
                IntegralModel.Integral = integral;
                IntegralModel.Intro = "订单号支付" + model.NO;
                IntegralModel.IP = CMSRequest.GetIP();
                IntegralModel.IsConsume = false;
                IntegralModel.Language_Id = model.Language_Id;
                IntegralModel.User_ID = membermodel.ID;
                IntegralModel.WebGroup_Id = model.WebGroup_Id;
                Data.UserIntegral.UserIntegral_Add(IntegralModel);
            }

            membermodel.Integral = membermodel.Integral + integral;
            membermodel.ConsumeMoney = membermodel.ConsumeMoney + consudmemodel.Money;
            //扣减预存款
            membermodel.Balance = membermodel.Balance - consudmemodel.Money;
            Data.User.User_Update(membermodel);

            model.IsPay = true;
            model.Status = 4;
            Data.Order.Order_Update(model);

            return "status=1&NO=" + model.NO + "";
        }
        /// <summary>
        /// 通过订单model，发货
        /// </summary>
        /// <param name="model">订单model</param>
        /// <param name="payttypemodel">支付方式model</param>
        /// <param name="sendmodel">发送信息model</param>
        /// <returns></returns>
        public bool SendGoods(OrderInfo model, VisitWebInfo vweb, Order_SendInfoInfo sendmodel, Order_PayTypeInfo payttypemodel)
        {
            return true;
        }

        /// <summary>
        /// 订单支付时要填写的数据
        /// </summary>
        /// <returns></returns>
        public IList<Module_FieldInfo> GetInputSetting()
        {
            return new List<Module_FieldInfo>();
        }

        /// <summary>
        /// 支付完成后返回
        /// </summary>
        /// <param name="vweb"></param>
        /// <returns></returns>
        public OrderInfo PayReturn(VisitWebInfo vweb)
        {
            string NO;
            OrderInfo model;
            NO = CMSRequest.GetString("no");
            model = Data.Order.Order_GetModel_No(NO);
            if (model != null && model.WebGroup_Id == vweb.WebId)
            {
                return model;
            }
            return null;
        }

    }
}
