using System;
using System.Collections.Generic;
using System.Data;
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
    /// 各表 DAL 类：在按 Install/Config/TableList.Config 建表的临时 SQLite 库上测增改查、条件前缀、分页排序、移动排序
    /// </summary>
    [Collection("Database")]
    public class DataTablesTests : IDisposable
    {
        private readonly string _name = "t" + Guid.NewGuid().ToString("N") + ".mdb";
        private readonly string _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// 仓库中 wwwroot 下的文件
        /// </summary>
        private static string WebFile(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "wwwroot")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "wwwroot", path);
        }

        public DataTablesTests()
        {
            Directory.CreateDirectory(_dataDir);
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
            BaseConfigInfo info = new BaseConfigInfo();
            info.Dbconnectstring = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|";
            info.Dbname = "/data/" + _name;
            info.Dbtype = "access";
            info.Tableprefix = "cms_";
            info.Webpath = "/";
            Assert.True(BaseConfig.SaveConfig(info));
            DbHelper.ResetDbProvider();

            // 按 Access 表结构建表（类型照安装程序的对应关系）
            XmlDocument doc = new XmlDocument();
            doc.Load(WebFile("Install/Config/TableList.Config"));
            Dictionary<string, string> types = new Dictionary<string, string> { { "wint", "INTEGER PRIMARY KEY AUTOINCREMENT" }, { "wchar", "NVARCHAR(255)" },
                { "nvarchar", "NVARCHAR(255)" }, { "int", "INTEGER DEFAULT 0" }, { "bool", "BIT DEFAULT 0" }, { "currency", "REAL" }, { "double", "REAL" }, { "date", "DATETIME" }, { "memo", "TEXT" } };
            foreach (XmlNode table in doc.SelectNodes("/TableListInfo/TableList/TableInfo"))
            {
                IEnumerable<string> cols = table.SelectNodes("Fieldlist/FieldInfo").Cast<XmlNode>()
                    .Select(f => "[" + f["FieldName"].InnerText + "] " + types[f["FieldType"].InnerText]);
                DbHelper.ExecuteNonQuery("CREATE TABLE [cms_" + table["Tablename"].InnerText + "] (" + string.Join(",", cols) + ")");
            }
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
            doc.Load(WebFile("Install/Config/TableList.Config"));
            string access = string.Join(";", doc.SelectNodes("/TableListInfo/TableList/TableInfo").Cast<XmlNode>()
                .Select(t => t["Tablename"].InnerText + ":" + string.Join(",", t.SelectNodes("Fieldlist/FieldInfo/FieldName").Cast<XmlNode>().Select(n => n.InnerText))));
            string script = File.ReadAllText(WebFile("Install/Sql/CreatTable/CreatMsSql.sql"));
            string mssql = string.Join(";", Regex.Matches(script, @"CREATE TABLE \[dbo\]\.\[cms_(\w+)\] \((.*?)CONSTRAINT", RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Groups[1].Value + ":" + string.Join(",", Regex.Matches(m.Groups[2].Value, @"^\s*\[(\w+)\]", RegexOptions.Multiline).Cast<Match>().Select(c => c.Groups[1].Value))));
            Assert.Equal(access, mssql);
            Assert.Contains("Files:ID,FileName,", access);
        }

        [Fact]
        public void AddGetModelUpdate_RoundTripsEveryColumnType()
        {
            AdPlanInfo plan = new AdPlanInfo { ADPlanName = "首页'横幅", IsShow = true, Index = "banner", StartTime = new DateTime(2013, 7, 1, 8, 30, 0), WebGroup_Id = 1, Language_Id = 2 };
            int id = Data.AdPlan.AdPlan_Add(plan);
            Assert.True(id > 0);
            AdPlanInfo got = Data.AdPlan.AdPlan_GetModel(id);
            Assert.Equal(id, got.ID);
            Assert.Equal("首页'横幅", got.ADPlanName);
            Assert.True(got.IsShow);
            Assert.Equal("banner", got.Index);
            Assert.Equal(new DateTime(2013, 7, 1, 8, 30, 0), got.StartTime);
            Assert.Equal(DateTime.MinValue, got.EndTime);
            Assert.Null(got.Carousel);

            got.IsShow = false;
            got.ADPlanName = "改";
            Assert.Equal(1, Data.AdPlan.AdPlan_Update(got));
            Assert.False(Data.AdPlan.AdPlan_GetModel(id).IsShow);
            Assert.Equal("改", Data.AdPlan.AdPlan_GetInfo(id).ADPlanName);
            Assert.Null(Data.AdPlan.AdPlan_GetModel(id + 100));

            int uid = Data.User.User_Add(new UserInfo { UserName = "u1", Balance = 12.5f, IsAct = true, WebGroup_Id = 3 });
            UserInfo user = Data.User.User_GetModel("u1", 3);
            Assert.Equal(uid, user.ID);
            Assert.Equal(12.5f, user.Balance);
            Assert.Null(Data.User.User_GetModel("u1", 4));

            // 没有 ID 属性的实体、Id 主键的实体
            Assert.True(Data.Module_Price.Module_Price_Add(new Module_PriceInfo { Content_ID = 9, Price = 1.5f }) > 0);
            Assert.Equal(1, Data.Module_Price.Module_Price_Delete(9));
            int gid = Data.AdminGroup.AdminGroup_Add(new AdminGroupInfo { GroupName = "超级管理员", WebGroup_Id = "1,2" });
            Assert.Equal("1,2", Data.AdminGroup.AdminGroup_GetModel(gid).WebGroup_Id);
            Data.AdminUser.AdminUser_Add(new AdminUserInfo { Username = "admin", GroupId = gid, GroupName = "旧名" });
            Assert.Equal(1, Data.AdminUser.AdminUser_Check_HaveUserName("admin"));
            Assert.Equal("超级管理员", Data.AdminUser.AdminUser_Search_JoinGroup_IList(1, 10, 1, " and u.GroupId=" + gid, "u.Id", "Desc")[0].GroupName);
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

            // 按编号列表改布尔列，只改所给分站的
            int g1 = Data.UserGroup.UserGroup_Add(new UserGroupInfo { WebGroup_Id = 1 });
            int g2 = Data.UserGroup.UserGroup_Add(new UserGroupInfo { WebGroup_Id = 2 });
            Assert.Equal(1, Data.UserGroup.UserGroup_Used(g1 + "," + g2 + ",x", 0, 1));
            Assert.Equal(1, Data.UserGroup.UserGroup_SearchCount("IsUsed=" + DbHelper.Provider.SqlTrue()));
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
        public void MoveSort_SwapsOrderWithNeighboursInTheSameScope()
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
            Assert.Equal(0, Data.Channel.Channel_MoveSort(s1, "up", 0));
            Assert.Equal(2, Data.Channel.Channel_GetModel(s1).Order_ID);
        }
    }
}
