using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Config;
using Data;
using Entity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 各表 DAL 类：在安装程序经 ADOX 替代品按 Install/Config/TableList.Config 建的临时 SQLite 库上，按表族测增改查删、条件前缀、分页排序、移动排序、计数更新
    /// </summary>
    [Collection("Database")]
    public class DataTablesTests : IDisposable
    {
        private readonly string _name = "t" + Guid.NewGuid().ToString("N") + ".mdb";
        private readonly string _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// 照安装程序建 Access 库：ThreadCreatDb.CreatAccess 经 ADOX 替代品按 Install/Config/TableList.Config 建全部表并写数据库设置
        /// </summary>
        public static void InstallAccessDb(string name)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Install", "Config", "TableList.Config");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
            if (!File.Exists(config))
                File.Copy(SiteFixture.WebFile("Install/Config/TableList.Config"), config);
            new Install.ThreadCreatDb(name, "2", "cms_").CreatDb();
            Assert.Equal("", Install.ThreadCreatDb._ErrorMsg);
            Assert.Equal("/data/" + name, BaseConfig.GetDBName);
        }

        public DataTablesTests()
        {
            InstallAccessDb(_name);
            Assert.Equal(47, Install.ThreadCreatDb._NowIndex);
            Assert.Equal(47, Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name LIKE 'cms_%'")));
        }

        public void Dispose()
        {
            foreach (string f in Directory.GetFiles(_dataDir, Path.GetFileNameWithoutExtension(_name) + "*"))
                File.Delete(f);
        }

        [Fact]
        public void Schemas_DefineTheSameTablesAndColumns()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SiteFixture.WebFile("Install/Config/TableList.Config"));
            string access = string.Join(";", doc.SelectNodes("/TableListInfo/TableList/TableInfo").Cast<XmlNode>()
                .Select(t => t["Tablename"].InnerText + ":" + string.Join(",", t.SelectNodes("Fieldlist/FieldInfo/FieldName").Cast<XmlNode>().Select(n => n.InnerText))));
            string script = File.ReadAllText(SiteFixture.WebFile("Install/Sql/CreatTable/CreatMsSql.sql"));
            string mssql = string.Join(";", Regex.Matches(script, @"CREATE TABLE \[dbo\]\.\[cms_(\w+)\] \((.*?)CONSTRAINT", RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Groups[1].Value + ":" + string.Join(",", Regex.Matches(m.Groups[2].Value, @"^\s*\[(\w+)\]", RegexOptions.Multiline).Cast<Match>().Select(c => c.Groups[1].Value))));
            Assert.Equal(access, mssql);
            Assert.Contains("Files:ID,FileName,", access);
        }

        [Fact]
        public void SiteFamily_WebGroupLanguageChannelContent_AddUpdateFindCountDelete()
        {
            int web = Data.WebGroup.WebGroup_Add(new WebGroupInfo { WebName = "主站", WebUrl = "www.a.com" });
            WebGroupInfo g = Data.WebGroup.WebGroup_GetModel(web);
            g.WebName = "总站";
            Assert.Equal(1, Data.WebGroup.WebGroup_Update(g));
            int lang = Data.Language.Language_Add(new LanguageInfo { WebGroup_ID = web, LanguageName = "中文", LanguagePath = "cn", IsDefault = true });
            Assert.Equal("总站", Data.WebGroup.WebGroup_Search_IList(1, 10, 1, "WebUrl='www.a.com'", "", "")[0].WebName);
            Assert.Equal(1, Data.Language.Language_SearchCount("WebGroup_ID=" + web + " and IsDefault=" + DbHelper.Provider.SqlTrue()));

            int ch = Data.Channel.Channel_Add(new ChannelInfo { ChannelName = "新闻", DirName = "news", WebGroup_Id = web, Language_Id = lang, Index = "news" });
            ChannelInfo c = Data.Channel.Channel_GetModel(ch);
            c.ChannelName = "动态";
            Assert.Equal(1, Data.Channel.Channel_Update(c));
            Assert.Equal(ch, Data.Channel.Channel_GetModel("news", web, lang).ID);
            for (int i = 1; i <= 5; i++)
                Data.Module_Content.Module_Content_Add(new Module_ContentInfo { Title = "文" + i, Channel_ID = ch, Module_ID = 1, Order_ID = i, IsShow = i != 3, Language_Id = lang });
            Assert.Equal(new[] { "文4", "文5" }, Data.Module_Content.Module_Content_Search_IList(4, 2, 2, "Channel_ID=" + ch + " and IsShow=" + DbHelper.Provider.SqlTrue(), "Order_ID", "asc").Select(m => m.Title).ToArray());
            Module_ContentInfo first = Data.Module_Content.Module_Content_Search_IList(1, 1, 1, "Title='文1'", "", "")[0];
            first.Title = "改";
            Assert.Equal(1, Data.Module_Content.Module_Content_Update(first));
            Assert.Equal("改", Data.Module_Content.Module_Content_GetModel(first.ID).Title);
            Assert.Equal(5, Data.Module_Content.Module_Content_SearchCount("Channel_ID=" + ch));
            // 只删给定模型、栏目下的
            Assert.Equal(0, Data.Module_Content.Module_Content_Delete(first.ID + "," + (first.ID + 1), 2, ch));
            Assert.Equal(2, Data.Module_Content.Module_Content_Delete(first.ID + "," + (first.ID + 1), 1, ch));
            Assert.Equal(3, Data.Module_Content.Module_Content_SearchCount("Channel_ID=" + ch));
            Assert.Equal(0, Data.Channel.Channel_Delete(ch.ToString(), 0, web + 1));
            Assert.Equal(1, Data.Channel.Channel_Delete(ch.ToString(), 0, web));
            Assert.Null(Data.Channel.Channel_GetModel(ch));
        }

        [Fact]
        public void UsersFamily_UserGroupAdmin_AddUpdateFindCountDelete()
        {
            int ug = Data.UserGroup.UserGroup_Add(new UserGroupInfo { WebGroup_Id = 3 });
            for (int i = 0; i < 4; i++)
                Data.User.User_Add(new UserInfo { UserName = "u" + i, Balance = 12.5f, WebGroup_Id = 3 });
            UserInfo user = Data.User.User_GetModel("u1", 3);
            Assert.Equal(12.5f, user.Balance);
            Assert.Null(Data.User.User_GetModel("u1", 4));
            user.Email = "u1@a.com";
            Assert.Equal(1, Data.User.User_Update(user));
            Assert.Equal(2, Data.User.User_Act(user.ID + "," + (user.ID + 1) + ",x", 3));
            Assert.Equal(0, Data.User.User_Close(user.ID, 4));
            Assert.Equal(new[] { "u2" }, Data.User.User_Search_IList(2, 1, 2, " and IsAct=" + DbHelper.Provider.SqlTrue(), "ID", "asc").Select(u => u.UserName).ToArray());
            Assert.Equal(1, Data.User.User_SearchCount("Email='u1@a.com'"));
            Assert.Equal(2, Data.User.User_Delete(user.ID + "," + (user.ID + 1), 0));
            Assert.Equal(2, Data.User.User_SearchCount("WebGroup_Id=3"));
            Assert.Equal(1, Data.UserGroup.UserGroup_Delete(ug, 0, 3));

            int gid = Data.AdminGroup.AdminGroup_Add(new AdminGroupInfo { GroupName = "超级管理员", WebGroup_Id = "1,2" });
            Assert.Equal("1,2", Data.AdminGroup.AdminGroup_GetModel(gid).WebGroup_Id);
            Data.AdminUser.AdminUser_Add(new AdminUserInfo { Username = "admin", GroupId = gid, GroupName = "旧名" });
            Assert.Equal(1, Data.AdminUser.AdminUser_Check_HaveUserName("admin"));
            Assert.Equal("超级管理员", Data.AdminUser.AdminUser_Search_JoinGroup_IList(1, 10, 1, " and u.GroupId=" + gid, "u.Id", "Desc")[0].GroupName);
        }

        [Fact]
        public void PackageFamily_AdPlanAdLink_RoundTripsEveryColumnTypeAndDeletes()
        {
            AdPlanInfo plan = new AdPlanInfo { ADPlanName = "首页'横幅", IsShow = true, Index = "banner", StartTime = new DateTime(2013, 7, 1, 8, 30, 0), WebGroup_Id = 1, Language_Id = 2 };
            int id = Data.AdPlan.AdPlan_Add(plan);
            AdPlanInfo got = Data.AdPlan.AdPlan_GetModel(id);
            Assert.Equal("首页'横幅", got.ADPlanName);
            Assert.True(got.IsShow);
            Assert.Equal(new DateTime(2013, 7, 1, 8, 30, 0), got.StartTime);
            Assert.Equal(DateTime.MinValue, got.EndTime);
            Assert.Null(got.Carousel);
            got.IsShow = false;
            got.ADPlanName = "改";
            Assert.Equal(1, Data.AdPlan.AdPlan_Update(got));
            Assert.False(Data.AdPlan.AdPlan_GetModel(id).IsShow);
            Assert.Null(Data.AdPlan.AdPlan_GetModel(id + 100));

            int ad = Data.Ad.Ad_Add(new AdInfo { AdName = "a", Plan_id = id, Order_id = 1 });
            Data.Ad.Ad_Add(new AdInfo { AdName = "b", Plan_id = id, Order_id = 2 });
            Assert.Equal("b", Data.Ad.Ad_Search_IList(2, 1, 2, "Plan_id=" + id, "Order_id", "asc")[0].AdName);
            Assert.Equal(1, Data.Ad.Ad_Delete(ad, 0, 0));
            Assert.Equal(1, Data.Ad.Ad_SearchCount("Plan_id=" + id));
            int link = Data.Link.Link_Add(new LinkInfo { LinkName = "l", WebGroup_Id = 1 });
            Assert.Equal(0, Data.Link.Link_Delete(link.ToString(), 0, 2));
            Assert.Equal(1, Data.Link.Link_Delete(link.ToString(), 0, 1));

            // 没有 ID 列的表
            Assert.True(Data.Module_Price.Module_Price_Add(new Module_PriceInfo { Content_ID = 9, Price = 1.5f }) > 0);
            Assert.Equal(1, Data.Module_Price.Module_Price_Delete(9));
        }

        [Fact]
        public void FormsFamily_FormFieldContentValue_AddUpdateFindCountDelete()
        {
            int form = Data.FormDiy.Form_Add(new FormInfo { Form_name = "留言", IsOpen = true, WebGroup_Id = 1 });
            FormInfo f = Data.FormDiy.Form_GetModel(form);
            f.NeedAudit = true;
            Assert.Equal(1, Data.FormDiy.Form_Update(f));
            Assert.Equal(1, Data.FormDiy.Form_SearchCount("NeedAudit=" + DbHelper.Provider.SqlTrue()));
            int name = Data.Form_Field.Form_Field_Add(new Form_FieldInfo { Form_ID = form, FieldName = "name", Order_ID = 1 });
            int tel = Data.Form_Field.Form_Field_Add(new Form_FieldInfo { Form_ID = form, FieldName = "tel", Order_ID = 2 });
            Data.Form_Field.Form_Field_Add(new Form_FieldInfo { Form_ID = form + 1, FieldName = "x", Order_ID = 3 });
            Assert.Equal(1, Data.Form_Field.Form_Field_MoveSort(tel, "up", 0));
            Assert.Equal(0, Data.Form_Field.Form_Field_MoveSort(name, "down", 0));
            Assert.Equal(new[] { "tel", "name" }, Data.Form_Field.Form_Field_Search_IList(2, 10, 1, "Form_ID=" + form, "Order_ID", "asc").Select(x => x.FieldName).ToArray());

            for (int i = 0; i < 3; i++)
            {
                int content = Data.Form_Content.Form_Content_Add(new Form_ContentInfo { Form_Id = form, UserName = "v" + i });
                Data.Form_Value.Form_Value_Add(new Form_ValueInfo { Form_ID = form, Content_ID = content, Field_ID = name, Field_Value = "张" + i });
            }
            Form_ContentInfo c = Data.Form_Content.Form_Content_Search_IList(3, 2, 2, "Form_Id=" + form, "ID", "asc")[0];
            Assert.Equal("v2", c.UserName);
            c.IsAudit = true;
            c.Reply = "已阅";
            Assert.Equal(1, Data.Form_Content.Form_Content_Update(c));
            Assert.Equal(1, Data.Form_Content.Form_Content_SearchCount("IsAudit=" + DbHelper.Provider.SqlTrue()));
            Assert.Equal("张2", Data.Form_Value.Form_Value_Search_IList(1, 1, 1, "Content_ID=" + c.ID, "", "")[0].Field_Value);
            Assert.Equal(1, Data.Form_Value.Form_Value_Delete(form, c.ID));
            Assert.Empty(Data.Form_Value.Form_Value_Search_IList(1, 1, 1, "Content_ID=" + c.ID, "", ""));
        }

        [Fact]
        public void OrdersFamily_PayTypeAndPayInfo_AddUpdateFindCountDelete()
        {
            int a = Data.Order_PayType.Order_PayType_Add(new Order_PayTypeInfo { PayName = "余额", PayType = "Balance", WebGroup_Id = 1, Order_ID = 1 });
            int b = Data.Order_PayType.Order_PayType_Add(new Order_PayTypeInfo { PayName = "支付宝", PayType = "Alipay", WebGroup_Id = 1, Order_ID = 2 });
            Order_PayTypeInfo pt = Data.Order_PayType.Order_PayType_GetModel(b);
            pt.Payfees = 0.5f;
            Assert.Equal(1, Data.Order_PayType.Order_PayType_Update(pt));
            Assert.Equal(2, Data.Order_PayType.Order_PayType_Used(a + "," + b, 0, 1));
            Assert.Equal(1, Data.Order_PayType.Order_PayType_NoUsed(a, 0, 1));
            Assert.Equal(new[] { "支付宝" }, Data.Order_PayType.Order_PayType_Search_IList(1, 1, 1, " and IsUsed=" + DbHelper.Provider.SqlTrue(), "Order_ID", "asc").Select(p => p.PayName).ToArray());
            Assert.Equal(1, Data.Order_PayType.Order_PayType_Delete(a, 0, 1));
            Assert.Equal(1, Data.Order_PayType.Order_PayType_SearchCount(""));

            for (int i = 0; i < 3; i++)
                Data.Order_PayInfo.Order_PayInfo_Add(new Order_PayInfoInfo { Order_No = "N" + i, Order_Price = 10 + i, WebGroup_Id = 1, PayTime = new DateTime(2013, 1, 1) });
            IList<Order_PayInfoInfo> page = Data.Order_PayInfo.Order_PayInfo_Search_IList(3, 2, 1, "Order_Price>10", "Order_Price", "desc");
            Assert.Equal(new[] { "N2", "N1" }, page.Select(p => p.Order_No).ToArray());
            Assert.Equal(2, Data.Order_PayInfo.Order_PayInfo_Delete(page[0].ID + "," + page[1].ID, 0, 1));
            Assert.Equal(1, Data.Order_PayInfo.Order_PayInfo_SearchCount("WebGroup_Id=1"));
        }

        [Fact]
        public void MailFamily_AccountsSubscribersAndBatchQueue()
        {
            int e = Data.Email.Email_Add(new EmailInfo { Smtp = "127.0.0.1", Port = 25, Emailname = "a@a.com", WebGroup_Id = 1 });
            EmailInfo mail = Data.Email.Email_GetModel(e);
            mail.Port = 2525;
            Assert.Equal(1, Data.Email.Email_Update(mail));
            Assert.Equal(2525, Data.Email.Email_Search_IList(1, 1, 1, "WebGroup_Id=1", "", "")[0].Port);
            int sm = Data.SendMail.SendMail_Add(new SendMailInfo { Title = "周报", Content = "<p>x</p>", WebGroup_Id = 1, Language_Id = 1 });
            Assert.Equal(1, Data.SendMail.SendMail_SearchCount("Title='周报'"));

            foreach (string addr in new[] { "s1@a.com", "S2@a.com", "closed@a.com" })
                Data.EmailSubscribe.EmailSubscribe_Add(new EmailSubscribeInfo { Email = addr, WebGroup_Id = 1, Language_Id = 1 });
            EmailSubscribeInfo closed = Data.EmailSubscribe.EmailSubscribe_Search_IList(3, 1, 3, "WebGroup_Id=1", "ID", "asc")[0];
            closed.IsClose = true;
            Assert.Equal(1, Data.EmailSubscribe.EmailSubscribe_Update(closed));
            Data.User.User_Add(new UserInfo { UserName = "u", Email = "s2@a.com", WebGroup_Id = 1, Language_Id = 1 });
            Data.User.User_Add(new UserInfo { UserName = "v", Email = "u@a.com", WebGroup_Id = 1, Language_Id = 1 });

            // 排入发送队列：未退订的订阅者和会员，同一地址一次
            SendMailHistoryInfo h = new SendMailHistoryInfo { SendMail_Id = sm, EmailType = "all", WebGroup_Id = 1, Language_Id = 1, Email_Id = e };
            h.ID = Data.SendMailHistory.SendMailHistory_Add(h);
            Assert.Equal(3, Data.SendMailReturn.SendMailReturn_InsertBatch(h));
            Assert.Equal(3, Data.SendMailReturn.SendMailReturn_SearchCount("History_Id=" + h.ID));
            h.EmailType = "Subscribe";
            Assert.Equal(2, Data.SendMailReturn.SendMailReturn_InsertBatch(h));
            h.IsOver = true;
            Assert.Equal(1, Data.SendMailHistory.SendMailHistory_Update(h));
            Assert.True(Data.SendMailHistory.SendMailHistory_GetModel(h.ID).IsOver);
        }

        [Fact]
        public void BadWhereClause_RaisesTheProvidersError()
        {
            DbException err = Assert.ThrowsAny<DbException>(() => Data.Link.Link_SearchCount("NoSuchColumn=1"));
            Assert.Equal("Mono.Data.Sqlite.SqliteException", err.GetType().FullName);
            Assert.Contains("NoSuchColumn", err.Message);
            Assert.ThrowsAny<DbException>(() => Data.Ad.Ad_Search_IList(1, 10, 1, "Plan_id=", "", ""));
        }

        [Fact]
        public void SearchCount_AcceptsEveryWherePrefix()
        {
            for (int i = 0; i < 3; i++)
                Data.Link.Link_Add(new LinkInfo { LinkName = "l" + i, WebGroup_Id = 1, IsShow = i > 0 });
            Data.Link.Link_Add(new LinkInfo { LinkName = "other", WebGroup_Id = 2 });

            Assert.Equal(4, Data.Link.Link_SearchCount(""));
            foreach (string where in new[] { "WebGroup_Id=1", " and WebGroup_Id=1", " AND [WebGroup_Id]=1", "where WebGroup_Id=1", "WHERE and WebGroup_Id=1" })
                Assert.Equal(3, Data.Link.Link_SearchCount(where));
            Assert.Equal(2, Data.Link.Link_SearchCount(" and IsShow=" + DbHelper.Provider.SqlTrue() + " and WebGroup_Id=1"));
            Assert.Equal(2, Data.Link.Link_SearchCount("IsShow=" + DbHelper.Provider.SqlFalse()));
        }

        [Fact]
        public void SearchIList_PagesAndOrders()
        {
            int[] orders = { 30, 10, 50, 20, 40 };
            foreach (int o in orders)
                Data.Ad.Ad_Add(new AdInfo { AdName = "ad" + o, Order_id = o, Plan_id = 1 });

            IList<AdInfo> page2 = Data.Ad.Ad_Search_IList(5, 2, 2, " and Plan_id=1", "Order_id", "asc");
            Assert.Equal(new[] { 30, 40 }, page2.Select(a => a.Order_id).ToArray());
            Assert.Equal(new[] { 50 }, Data.Ad.Ad_Search_IList(5, 2, 3, "", "Order_id", "ASC").Select(a => a.Order_id).ToArray());
            Assert.Empty(Data.Ad.Ad_Search_IList(5, 2, 4, "", "Order_id", "asc"));
            // 空或 * 排序按 ID 倒序
            Assert.Equal(new[] { 40, 20 }, Data.Ad.Ad_Search_IList(5, 2, 1, "", "*", "*").Select(a => a.Order_id).ToArray());
            Assert.Equal(new[] { 40, 20, 50, 10, 30 }, Data.Ad.Ad_Search_IList(5, 10, 1, "", "", "").Select(a => a.Order_id).ToArray());
            Assert.Equal(50, Data.Ad.Ad_GetMaxOrderID("Plan_id=1"));
            Assert.Equal(0, Data.Ad.Ad_GetMaxOrderID("Plan_id=2"));

            Data.WebGroup.WebGroup_Add(new WebGroupInfo { WebName = "a" });
            Data.WebGroup.WebGroup_Add(new WebGroupInfo { WebName = "b" });
            Data.WebGroup.WebGroup_Add(new WebGroupInfo { WebName = "c" });
            DataTable dt = Data.WebGroup.WebGroup_Search(3, 2, 2, "", "WebName", "desc");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("a", dt.Rows[0]["WebName"]);
        }

        [Fact]
        public void MoveSortAndItemCount_StayInTheSameScope()
        {
            int a = Data.Tag.Tag_Add(new TagInfo { TagName = "a", Order_Id = 1, Language_Id = 1 });
            int b = Data.Tag.Tag_Add(new TagInfo { TagName = "b", Order_Id = 2, Language_Id = 1 });
            int other = Data.Tag.Tag_Add(new TagInfo { TagName = "x", Order_Id = 3, Language_Id = 2 });
            int c = Data.Tag.Tag_Add(new TagInfo { TagName = "c", Order_Id = 4, Language_Id = 1 });
            Func<string> order = () => string.Concat(Data.Tag.Tag_Search_IList(4, 10, 1, "Language_Id=1", "Order_Id", "asc").Select(t => t.TagName));

            Assert.Equal(1, Data.Tag.Tag_MoveSort(c, "up", 1));
            Assert.Equal("acb", order());
            Assert.Equal(3, Data.Tag.Tag_GetModel(other).Order_Id);
            Assert.Equal(2, Data.Tag.Tag_MoveSort(a, 5, 1, false));
            Assert.Equal("cba", order());
            Assert.Equal(0, Data.Tag.Tag_MoveSort(a, "down", 1));
            Data.Tag.Tag_MoveSort(a, "top", 1, 1);
            Assert.Equal("acb", order());
            Data.Tag.Tag_MoveSort(a, "SortDown", 1);
            Assert.Equal("cab", order());

            // 栏目只在同一父栏目下移动
            int p1 = Data.Channel.Channel_Add(new ChannelInfo { ChannelName = "p1", P_ID = 0, Order_ID = 1 });
            int s1 = Data.Channel.Channel_Add(new ChannelInfo { ChannelName = "s1", P_ID = p1, Order_ID = 2 });
            Assert.Equal(0, Data.Channel.Channel_MoveSort(s1, "up", 1, 0));
            Assert.Equal(2, Data.Channel.Channel_GetModel(s1).Order_ID);

            // 栏目内容数：加、减，不减到负数
            Data.Channel.Channel_AddItemCount(p1);
            Data.Channel.Channel_AddItemCount(p1);
            Data.Channel.Channel_DelItemCount(p1);
            Assert.Equal(1, Data.Channel.Channel_GetModel(p1).ItemCount);
            Assert.Equal(0, Data.Channel.Channel_DelItemCount(s1));
            Assert.Equal(0, Data.Channel.Channel_GetModel(s1).ItemCount);
        }
    }
}
