using System;
using System.IO;
using System.Text.RegularExpressions;
using Config;
using Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 订单区：订单列表/查看/打印/发货/付款/取消，支付方式（插件与设置），配送方式，快递单模板
    /// </summary>
    [Collection("Database")]
    public class OrdersTests : AdminPages, IClassFixture<InstalledSite>
    {
        public OrdersTests(InstalledSite site) : base(site) { }

        /// <summary>
        /// 插入一张订单及一行商品（订单由前台生成，后台没有下单页），返回编号
        /// </summary>
        private int AddOrder(string no, float total) => OnSiteDb(() =>
        {
            int web = Convert.ToInt32(DbHelper.ExecuteScalar("SELECT MIN([ID]) FROM [cms_WebGroup]"));
            int lang = Convert.ToInt32(DbHelper.ExecuteScalar("SELECT MIN([ID]) FROM [cms_Language]"));
            DbHelper.ExecuteNonQuery("INSERT INTO [cms_Order] ([NO],[ProductPrice],[TotalPrice],[ExpressPrice],[UserName],[TrueName],[Province],[City],[Area],[Address],[Zip],[Tel],[Phone],[PayTypeID],[PayTypeName],"
                + "[WebGroup_Id],[Language_Id],[User_Id],[Status],[IsPay],[IsSend],[Addtime],[SendTypeName],[Message]) VALUES ('" + no + "'," + total + "," + total + ",0,'buyer','张三','广东','深圳','南山','科技园1号','518000','0755-1','139',0,'',"
                + web + "," + lang + ",0,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','快递','尽快')");
            DbHelper.ExecuteNonQuery("INSERT INTO [cms_Order_Product] ([Order_Id],[Order_No],[ProductId],[ProductName],[ProductNum],[UnitPrice],[TotalPrice]) VALUES ((SELECT MAX([ID]) FROM [cms_Order]),'" + no + "',7,'茶叶',2," + total / 2 + "," + total + ")");
            return Convert.ToInt32(DbHelper.ExecuteScalar("SELECT MAX([ID]) FROM [cms_Order]"));
        });

        [Fact]
        public void Order_ListFilterViewPrintPaySendCancel()
        {
            int a = AddOrder("NO1001", 100), b = AddOrder("NO1002", 50);
            Assert.Contains("添加配送方式成功", Post("admin/Order/OrderSendTypeAdd.aspx", "txbTypeName=" + E("顺丰") + "&txbContent=&txbPrice=12&txbOwerPrice=0&txbInsuredPrice=0&chbIsUsed=on"));
            Assert.Contains("请填写“配送方式名称”", Post("admin/Order/OrderSendTypeAdd.aspx", "txbTypeName=&txbPrice=1"));
            int sid = IdOf(Get("admin/Order/OrderSendTypeList.aspx"), "顺丰");
            Assert.Contains("修改配送方式成功", Post("admin/Order/OrderSendTypeAdd.aspx?id=" + sid, "txbTypeName=" + E("顺丰快递") + "&txbContent=&txbPrice=15&txbOwerPrice=0&txbInsuredPrice=0&chbIsUsed=on"));
            Assert.Contains("<td>顺丰快递</td><td>15</td>", Get("admin/Order/OrderSendTypeList.aspx"));
            Assert.Equal("删除成功!", Act("SendType_Delete&id=" + sid));
            Assert.Contains("恭喜您，提交成功", Post("admin/Content/ExpressTemplateAdd.aspx", "txbTemplateName=" + E("顺丰单") + "&txbPicUrl=/sf.jpg&hidConfig=" + E("font-size:12pt;left:10mm;top:5mm;text:{#receivername#},left:50mm;top:5mm;text:{#sellerzip#}")));
            Assert.Contains("模板图片地址不能为空", Post("admin/Content/ExpressTemplateAdd.aspx", "txbTemplateName=x&txbPicUrl="));
            int tid = IdOf(Get("admin/Content/ExpressTemplateList.aspx"), "顺丰单");
            Assert.Contains("修改", Get("admin/Content/ExpressTemplateAdd.aspx?id=" + tid));

            Assert.Contains("NO1002", Get("admin/Order/OrderList.aspx"));
            Assert.Equal("付款登记成功!", Act("Order_Pay&id=" + a + "&sn=T1"));
            Assert.Equal("订单已付款!", Act("Order_Pay&id=" + a));
            Assert.DoesNotContain("NO1002", Get("admin/Order/OrderList.aspx?ispay=1"));
            Assert.Contains("NO1001", Get("admin/Order/OrderList.aspx?ispay=1&status=4"));
            Assert.Contains("T1", Get("admin/Order/OrderPayList.aspx?OrderID=NO1001"));
            Assert.Equal("请填写快递单号!", Act("Order_Send&id=" + a));
            Assert.Equal("发货成功!", Act("Order_Send&id=" + a + "&company=" + E("顺丰") + "&sendno=SF123"));
            Assert.Contains("SF123", Get("admin/Order/OrderSendList.aspx?wp=NO1001"));
            Assert.Contains("NO1001", Get("admin/Order/OrderList.aspx?issend=1"));
            Assert.Equal("订单已付款或已发货，不能取消!", Act("Order_Cancel&id=" + a));
            Assert.Equal("订单已取消!", Act("Order_Cancel&id=" + b));
            Assert.Contains("NO1002", Get("admin/Order/OrderList.aspx?status=99"));

            string view = Get("admin/Order/OrderPrint.aspx?op=send&id=" + a);
            Assert.Contains("茶叶", view);
            Assert.Contains("科技园1号", view);
            string print = Get("admin/Order/OrderPrint.aspx?op=express&id=" + a + "&tid=" + tid);
            Assert.Contains("background-image:url(/sf.jpg)", print);
            Assert.Contains("left:10mm", print);
            Assert.Contains("left:50mm", print);
            Assert.Contains("模板不存在", Get("admin/Order/OrderPrint.aspx?op=express&id=" + a + "&tid=999"));
            Assert.Equal("删除成功!", Act("ExpressTemplate_Delete&id=" + tid));
        }

        [Fact]
        public void SendType_MoveUpSwapsTheTwoRows()
        {
            Assert.Contains("添加配送方式成功", Post("admin/Order/OrderSendTypeAdd.aspx", "txbTypeName=" + E("甲快递") + "&txbPrice=1&chbIsUsed=on"));
            Assert.Contains("添加配送方式成功", Post("admin/Order/OrderSendTypeAdd.aspx", "txbTypeName=" + E("乙快递") + "&txbPrice=2&chbIsUsed=on"));
            Assert.Matches("(?s)乙快递.*甲快递", Get("admin/Order/OrderSendTypeList.aspx"));
            Assert.Contains("操作成功", Post("admin/Order/OrderSendTypeList.aspx", "", "replist$ctl01$SortUp"));
            Assert.Matches("(?s)甲快递.*乙快递", Get("admin/Order/OrderSendTypeList.aspx"));
        }

        [Fact]
        public void PayType_PluginChosen_SettingsSavedInItsLayout_EditReadsBack_Delete()
        {
            string page = Get("admin/Order/OrderPayTypeAdd.aspx");
            Assert.Contains("Plugin.Orders.Alipay.Trade_create", page);
            Assert.Contains("Plugin.Orders.Balance.Balance_Pay", page);
            string r = Post("admin/Order/OrderPayTypeAdd.aspx", "txbPayName=" + E("支付宝") + "&ddlPlugin=Plugin.Orders.Alipay.Trade_create&pay_account=a%40b.cn&pay_partner=2088&pay_key=k1&txbPayfees=0&chbIsUsed=on");
            Assert.Contains("添加支付方式成功", r);
            Assert.Contains("请填写“支付方式名称”", Post("admin/Order/OrderPayTypeAdd.aspx", "txbPayName=&ddlPlugin=Plugin.Orders.Alipay.Trade_create"));
            int id = IdOf(Get("admin/Order/OrderPayTypeList.aspx"), "支付宝");
            Assert.Equal("<xml><account>a@b.cn</account><partner>2088</partner><key>k1</key></xml>", SitePayCode(id));
            string edit = Get("admin/Order/OrderPayTypeAdd.aspx?id=" + id);
            Assert.Contains("name=\"pay_partner\" value=\"2088\"", edit);
            Assert.Contains("修改支付方式成功", Post("admin/Order/OrderPayTypeAdd.aspx?id=" + id, "txbPayName=" + E("担保交易") + "&ddlPlugin=Plugin.Orders.Alipay.Partner_trade&pay_Partner=2088&pay_Key=k2&pay_Seller_email=s%40b.cn&txbPayfees=0"));
            Assert.Equal("<SerializableDictionary><string name=\"Uploadfilenames\"><SerializableDictionary><string name=\"Partner\">2088</string><string name=\"Key\">k2</string><string name=\"Seller_email\">s@b.cn</string></SerializableDictionary></string></SerializableDictionary>", SitePayCode(id));
            Assert.Contains("name=\"pay_Key\" value=\"k2\"", Get("admin/Order/OrderPayTypeAdd.aspx?id=" + id));
            Assert.Equal("删除成功!", Act("PayType_Delete&id=" + id));
            Assert.DoesNotContain("担保交易", Get("admin/Order/OrderPayTypeList.aspx"));
        }

        [Fact]
        public void PayPage_BalancePaysFromTheMemberBalanceOnce()
        {
            // Pay.aspx 是前台的替身：订单与会员由前台生成
            Assert.Contains("添加支付方式成功", Post("admin/Order/OrderPayTypeAdd.aspx", "txbPayName=" + E("余额支付") + "&ddlPlugin=Plugin.Orders.Balance.Balance_Pay&txbPayfees=0&chbIsUsed=on"));
            int type = IdOf(Get("admin/Order/OrderPayTypeList.aspx"), "余额支付");
            int a = AddOrder("NO3001", 15), b = AddOrder("NO3002", 15);
            int user = OnSiteDb(() =>
            {
                int id = Data.User.User_Add(new Entity.UserInfo { UserName = "payer", Balance = 20, WebGroup_Id = 1, Language_Id = 1, Addtime = DateTime.Now });
                DbHelper.ExecuteNonQuery("UPDATE [cms_Order] SET [User_Id]=" + id + ",[PayTypeID]=" + type + " WHERE [ID] IN (" + a + "," + b + ")");
                return id;
            });
            Assert.Equal("status=1&NO=NO3001", Get("Pay.aspx?no=NO3001").Trim());
            Assert.Equal("status=0&NO=NO3002", Get("Pay.aspx?no=NO3002").Trim());
            Assert.Equal(5f, OnSiteDb(() => Data.User.User_GetModel(user).Balance));
            Assert.True(OnSiteDb(() => Data.Order.Order_GetModel(a).IsPay));
            Assert.False(OnSiteDb(() => Data.Order.Order_GetModel(b).IsPay));
        }

        [Fact]
        public void NonCreatorGroup_GivenMemberAndOrderPowers_IsRefusedWithoutLicence()
        {
            Assert.Contains("保存管理员组成功", Post("admin/Sys/AdminGroupAdd.aspx", "txbGroupName=" + E("店员组") + "&admin_list=admin_order,admin_pay_list,admin_order_sendtype,admin_usergroup,admin_integral_log,admin_expresstemplate&webid=web_1&langid=lang_1"));
            string gid = Regex.Match(Get("admin/Sys/AdminUserAdd.aspx"), "<option value=\"(\\d+)\">店员组").Groups[1].Value;
            Assert.Contains("添加用户成功", Post("admin/Sys/AdminUserAdd.aspx", "ddlGroupid=" + gid + "&txbUserName=clerk&txbPassword=c1&txbPasswordSure=c1"));
            Assert.Equal(302, Send("admin/Login.aspx", "username=clerk&password=c1").Item1);
            foreach (string page in new[] { "Order/OrderList.aspx", "Order/OrderPrint.aspx?op=send&id=1", "Order/OrderPayList.aspx", "Order/OrderSendTypeList.aspx", "User/UserGroupList.aspx", "User/UserIntegralList.aspx", "Content/ExpressTemplateAdd.aspx?id=1" })
                Assert.Contains("没有权限", Get("admin/" + page));
        }

        /// <summary>
        /// 站点数据库中支付方式的 PayCode
        /// </summary>
        private string SitePayCode(int id) => OnSiteDb(() => Data.Order_PayType.Order_PayType_GetModel(id).PayCode);
    }
}
