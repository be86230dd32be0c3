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
    /// 各表 DAL 类：在安装程序经 ADOX 替代品按 Install/Config/TableList.Config 建的临时 SQLite 库上，测通用的增改查删、条件前缀、分页排序、移动排序、计数更新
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

            // 只删给定表单、内容的字段值
            Data.Form_Value.Form_Value_Add(new Form_ValueInfo { Form_ID = 1, Content_ID = 2 });
            Data.Form_Value.Form_Value_Add(new Form_ValueInfo { Form_ID = 1, Content_ID = 3 });
            Assert.Equal(1, Data.Form_Value.Form_Value_Delete(1, 2));
        }

        [Fact]
        public void SendMailReturn_InsertBatch_QueuesOpenSubscribersAndMembersOnce()
        {
            foreach (string addr in new[] { "s1@a.com", "S2@a.com", "closed@a.com" })
                Data.EmailSubscribe.EmailSubscribe_Add(new EmailSubscribeInfo { Email = addr, WebGroup_Id = 1, Language_Id = 1, IsClose = addr == "closed@a.com" });
            Data.User.User_Add(new UserInfo { UserName = "u", Email = "s2@a.com", WebGroup_Id = 1, Language_Id = 1 });
            Data.User.User_Add(new UserInfo { UserName = "v", Email = "u@a.com", WebGroup_Id = 1, Language_Id = 1 });

            // 排入发送队列：未退订的订阅者和会员，同一地址一次
            SendMailHistoryInfo h = new SendMailHistoryInfo { SendMail_Id = 1, EmailType = "all", WebGroup_Id = 1, Language_Id = 1 };
            h.ID = Data.SendMailHistory.SendMailHistory_Add(h);
            Assert.Equal(3, Data.SendMailReturn.SendMailReturn_InsertBatch(h));
            Assert.Equal(3, Data.SendMailReturn.SendMailReturn_SearchCount("History_Id=" + h.ID));
            h.EmailType = "Subscribe";
            Assert.Equal(2, Data.SendMailReturn.SendMailReturn_InsertBatch(h));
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
