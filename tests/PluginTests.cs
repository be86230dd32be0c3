using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Config;
using Data;
using Entity;
using Plugin.Orders;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PlugIn.dll：余额支付经数据层真扣款；支付宝/财付通的网关替身答“未支付”
    /// </summary>
    [Collection("Database")]
    public class PluginTests : IDisposable
    {
        private readonly string _name = "p" + Guid.NewGuid().ToString("N") + ".mdb";
        private readonly string _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private readonly VisitWebInfo _web = new VisitWebInfo { WebId = 1, WebName = "测试站", WebUrl = "http://localhost/" };

        public PluginTests()
        {
            InstalledSite.UseAccessDb(_name);
            InstalledSite.CreateTables(SiteFixture.WebFile("Install/Config/TableList.Config"));
            PaymentGateway.Reset();
        }

        public void Dispose()
        {
            HttpContext.Current = null;
            PaymentGateway.Reset();
            foreach (string f in Directory.GetFiles(_dataDir, Path.GetFileNameWithoutExtension(_name) + "*"))
                File.Delete(f);
        }

        /// <summary>
        /// 建会员、支付方式和一张未付订单，返回订单
        /// </summary>
        private OrderInfo MakeOrder(string no, float total, float balance, string payCode)
        {
            int userId = Data.User.User_Add(new UserInfo { UserName = "u" + no, Balance = balance, Integral = 2, WebGroup_Id = 1, Language_Id = 1, Addtime = DateTime.Now });
            int payTypeId = Order_PayType.Order_PayType_Add(new Order_PayTypeInfo { PayName = "p" + no, PayCode = payCode, IsUsed = true, WebGroup_Id = 1, Language_Id = 1, Addtime = DateTime.Now });
            DbHelper.ExecuteNonQuery("INSERT INTO [cms_Order] ([NO],[ProductPrice],[TotalPrice],[User_Id],[PayTypeID],[WebGroup_Id],[Language_Id],[Status],[IsPay],[Addtime]) VALUES (@NO,@P,@P,@U,@T,1,1,1,0,@D)",
                DbHelper.MakeInParam("@NO", no), DbHelper.MakeInParam("@P", total), DbHelper.MakeInParam("@U", userId), DbHelper.MakeInParam("@T", payTypeId), DbHelper.MakeInParam("@D", DateTime.Now));
            return Data.Order.Order_GetModel_No(no);
        }

        /// <summary>
        /// 订单的支付方式改用 payCode（各插件读自己的 PayCode 格式）
        /// </summary>
        private static IOrderOperate Use(OrderInfo order, IOrderOperate plugin, string payCode)
        {
            Order_PayTypeInfo t = Order_PayType.Order_PayType_GetModel(order.PayTypeID);
            t.PayCode = payCode;
            Order_PayType.Order_PayType_Update(t);
            return plugin;
        }

        /// <summary>
        /// 当前请求 = 网关跳回的返回页，带这些查询参数
        /// </summary>
        private static void Return(IDictionary<string, string> query)
        {
            string q = string.Join("&", query.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value)));
            HttpContext.Current = new HttpContext(new HttpRequest("return_url.aspx", "http://localhost/return_url.aspx", q), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void Balance_PaysOrderFromMemberBalance()
        {
            Data.WebConfig.WebConfig_Add(new WebConfigInfo { WebGroup_Id = 1, Language_Id = 1, Type = "webconfig",
                Xml = "<webconfig><userbalance><item><GradeList>1</GradeList><Discount>10</Discount></item></userbalance></webconfig>" });
            OrderInfo order = MakeOrder("B1", 30f, 100f, "<xml/>");
            IOrderOperate pay = new Plugin.Orders.Balance.Balance_Pay();

            Assert.Equal("status=1&NO=B1", pay.GetToPayHtml(order, _web, null));
            UserInfo user = Data.User.User_GetModel(order.User_Id);
            Assert.Equal(70f, user.Balance);
            Assert.Equal(30f, user.ConsumeMoney);
            Assert.Equal(5, user.Integral);      // 2 + 10 * 30 / 100
            UserConsumeInfo consume = Assert.Single(Data.UserConsume.UserConsume_Search_IList(0, 10, 1, "User_ID=" + user.ID, "", ""));
            Assert.Equal(30f, consume.Money);
            Assert.Equal(order.ID, consume.OrderID);
            Assert.Equal(2, consume.IncomePayout);
            Assert.Single(Data.UserIntegral.UserIntegral_Search_IList(0, 10, 1, "User_ID=" + user.ID, "", ""));
            OrderInfo paid = Data.Order.Order_GetModel(order.ID);
            Assert.True(paid.IsPay);
            Assert.Equal((int)OrderStatusEnum.TRADE_SUCCESS, paid.Status);

            // 已付的订单不再扣款
            Assert.Equal("status=0&NO=B1", pay.GetToPayHtml(paid, _web, null));
            Assert.Equal(70f, Data.User.User_GetModel(order.User_Id).Balance);
            Return(new Dictionary<string, string> { { "no", "B1" } });
            Assert.Equal(order.ID, pay.PayReturn(_web).ID);
            Return(new Dictionary<string, string> { { "no", "none" } });
            Assert.Null(pay.PayReturn(_web));
        }

        [Fact]
        public void Alipay_ReturnIsRefusedUnlessTheGatewayStandInSaysPaid()
        {
            const string key = "alikey";
            OrderInfo order = MakeOrder("A1", 19.99f, 0f, "");
            IOrderOperate[] plugins = { new Plugin.Orders.Alipay.Direct_pay(), new Plugin.Orders.Alipay.Trade_create(), new Plugin.Orders.Alipay.Partner_trade() };
            string[] codes = { "<config><params><item><config><key>" + key + "</key><partner>2088000000000000</partner><seller_email>shop@example.com</seller_email></config></item></params></config>",
                "<xml><key>" + key + "</key><partner>2088000000000000</partner><account>shop@example.com</account></xml>",
                "<SerializableDictionary><string name=\"Uploadfilenames\"><SerializableDictionary><string name=\"Key\">" + key + "</string><string name=\"Partner\">2088000000000000</string><string name=\"Seller_email\">shop@example.com</string></SerializableDictionary></string></SerializableDictionary>" };
            SortedDictionary<string, string> query = new SortedDictionary<string, string> { { "out_trade_no", "A1" }, { "notify_id", "forged" }, { "trade_status", "TRADE_SUCCESS" } };
            query["sign"] = Plugin.Orders.Alipay.Submit.BuildMysign(query, key);
            Return(query);
            for (int i = 0; i < plugins.Length; i++)
                Assert.Null(Use(order, plugins[i], codes[i]).PayReturn(_web));     // 签名对，但网关替身答未支付

            string notifyId = PaymentGateway.SetPaid("A1", key);
            query = new SortedDictionary<string, string> { { "out_trade_no", "A1" }, { "notify_id", notifyId }, { "trade_status", "TRADE_SUCCESS" } };
            query["sign"] = "0123456789abcdef0123456789abcdef";
            Return(query);
            for (int i = 0; i < plugins.Length; i++)
                Assert.Null(Use(order, plugins[i], codes[i]).PayReturn(_web));     // 签名错
            query["sign"] = Plugin.Orders.Alipay.Submit.BuildMysign(query, key);
            Return(query);
            for (int i = 0; i < plugins.Length; i++)
                Assert.Equal(order.ID, Use(order, plugins[i], codes[i]).PayReturn(_web).ID);   // 只有测试自己登记的交易才通过
            Assert.False(Data.Order.Order_GetModel(order.ID).IsPay);

            // 支付请求：表单带 MD5 签名，发货确认按网关的答复
            string html = Use(order, plugins[0], codes[0]).GetToPayHtml(order, _web, Order_PayType.Order_PayType_GetModel(order.PayTypeID));
            Assert.Contains("name=\"sign_type\" value=\"MD5\"", html);
            Assert.Contains("name=\"seller_email\" value=\"shop@example.com\"", html);
            Assert.Contains("name=\"total_fee\" value=\"19.99\"", html);
            order.Status = 2;
            Assert.True(Use(order, plugins[1], codes[1]).SendGoods(order, _web, new Order_SendInfoInfo { ExpressCompany = "EMS", SendNo = "E1" }, Order_PayType.Order_PayType_GetModel(order.PayTypeID)));
            PaymentGateway.Reset();
            Assert.False(plugins[1].SendGoods(order, _web, new Order_SendInfoInfo { ExpressCompany = "EMS", SendNo = "E1" }, Order_PayType.Order_PayType_GetModel(order.PayTypeID)));
        }

        [Fact]
        public void Tenpay_ReturnIsRefusedUnlessTheGatewayStandInSaysPaid()
        {
            const string key = "tenkey";
            OrderInfo order = MakeOrder("T1", 19.99f, 0f, "");
            IOrderOperate[] plugins = { new Plugin.Orders.Tenpay.Direct_pay(), new Plugin.Orders.Tenpay.Trade_create(), new Plugin.Orders.Tenpay.Partner_trade() };
            string[] codes = { "<xml><partner>1900000109</partner><partner_key>" + key + "</partner_key><notify_url></notify_url></xml>",
                "<ExpressConfig><BargainorID>1900000109</BargainorID><Key>" + key + "</Key><Goodstype>1</Goodstype></ExpressConfig>",
                "<root><Bargainor_id>1900000109</Bargainor_id><Tenpay_key>" + key + "</Tenpay_key><Goodstype>1</Goodstype></root>" };
            Func<string, Hashtable> signed = tid =>
            {
                Hashtable h = new Hashtable { { "out_trade_no", "T1" }, { "sp_billno", "T1" }, { "transaction_id", tid }, { "total_fee", "1999" }, { "trade_state", "0" } };
                h["sign"] = Plugin.Orders.Tenpay.TenpayUtil.Sign(h, key);
                return h;
            };
            Return(signed("1900000109201").Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value));
            for (int i = 0; i < plugins.Length; i++)
                Assert.Null(Use(order, plugins[i], codes[i]).PayReturn(_web));

            string tid2 = PaymentGateway.SetPaid("T1", key);
            Hashtable forged = signed(tid2);
            forged["total_fee"] = "1";
            Return(forged.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value));
            for (int i = 0; i < plugins.Length; i++)
                Assert.Null(Use(order, plugins[i], codes[i]).PayReturn(_web));
            Return(signed(tid2).Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value));
            for (int i = 0; i < plugins.Length; i++)
                Assert.Equal(order.ID, Use(order, plugins[i], codes[i]).PayReturn(_web).ID);
            Assert.False(Data.Order.Order_GetModel(order.ID).IsPay);

            // 支付请求：金额以分计、带签名、交易模式为数字
            string form = plugins[2].GetToPayHtml(order, _web, Order_PayType.Order_PayType_GetModel(order.PayTypeID));
            Assert.Contains("Key=\"total_fee\" Value=\"1999\"", form);
            Assert.Contains("Key=\"sp_billno\" Value=\"T1\"", form);
            Assert.Contains("Key=\"trade_mode\" Value=\"2\"", form);
            Assert.Contains("Key=\"sign_type\" Value=\"MD5\"", form);
            Assert.Contains("Key=\"sign\" Value=\"", form);
        }
    }
}
