using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Config;
using Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 数据层基础：DbHelper 经 Access（SQLite）提供者读写临时数据库文件；GO 分隔脚本
    /// </summary>
    [Collection("Database")]
    public class DataInfraTests : IDisposable
    {
        private readonly string _name = "t" + Guid.NewGuid().ToString("N") + ".mdb";
        private readonly string _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public DataInfraTests()
        {
            InstalledSite.UseAccessDb(_name);
        }

        public void Dispose()
        {
            foreach (string f in Directory.GetFiles(_dataDir, Path.GetFileNameWithoutExtension(_name) + "*"))
                File.Delete(f);
        }

        [Fact]
        public void AccessProvider_ExecutesAndReadsBackOnSqlite()
        {
            Assert.IsType<AccessProvider>(DbHelper.Provider);
            Assert.Equal("Data Source=" + Path.Combine(_dataDir, _name) + ";Version=3", DbHelper.ConnectionString);
            Assert.Equal("Mono.Data.Sqlite.SqliteFactory", DbHelper.Factory.GetType().FullName);

            DbHelper.ExecuteNonQuery("CREATE TABLE [cms_Tag] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] NVARCHAR(50), [IsShow] BIT, [Addtime] DATETIME)");
            int rows = DbHelper.ExecuteNonQuery("INSERT INTO [cms_Tag] ([Name],[IsShow],[Addtime]) VALUES (@Name,@IsShow,@Addtime)",
                DbHelper.MakeInParam("@Name", "标签'a"), DbHelper.MakeInParam("@IsShow", true), DbHelper.MakeInParam("@Addtime", new DateTime(2013, 7, 23, 21, 21, 21)));
            Assert.Equal(1, rows);
            int id = DbHelper.ExecuteInsert("INSERT INTO [cms_Tag] ([Name],[IsShow]) VALUES (@Name,@IsShow)",
                DbHelper.MakeInParam("@Name", null), DbHelper.MakeInParam("@IsShow", false));
            Assert.Equal(2, id);
            Assert.True(File.Exists(Path.Combine(_dataDir, _name)));

            Assert.Equal(1, Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM [cms_Tag] WHERE IsShow=" + DbHelper.Provider.SqlTrue())));
            DataTable dt = DbHelper.ExecuteDataTable("SELECT * FROM [cms_Tag] WHERE ID=@ID", DbHelper.MakeInParam("@ID", 1));
            Assert.Equal("标签'a", dt.Rows[0]["Name"]);
            Assert.Equal(true, dt.Rows[0]["IsShow"]);
            Assert.Equal(new DateTime(2013, 7, 23, 21, 21, 21), dt.Rows[0]["Addtime"]);

            using (DbDataReader reader = DbHelper.ExecuteReader("SELECT [Name] FROM [cms_Tag] WHERE IsShow=" + DbHelper.Provider.SqlFalse()))
            {
                Assert.True(reader.Read());
                Assert.True(reader.IsDBNull(0));
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void ExecuteCommandWithSplitter_RunsEachPartBetweenGoLines()
        {
            string script = "CREATE TABLE [cms_Log] ([Category] NVARCHAR(20))\r\nGO\r\n"
                + "INSERT INTO [cms_Log] ([Category]) VALUES ('go')\n  go  \n"
                + "INSERT INTO [cms_Log] ([Category]) VALUES ('category');\nINSERT INTO [cms_Log] ([Category]) VALUES ('ago')\nGO\n";
            DbHelper.ExecuteCommandWithSplitter(script);
            Assert.Equal(3, Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM [cms_Log]")));
            Assert.Equal(1, Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM [cms_Log] WHERE [Category]='go'")));
        }

        [Fact]
        public void DatabaseProvider_CopiesAccessFile_AndReportsSqlServerConnectionErrors()
        {
            DbHelper.ExecuteNonQuery("CREATE TABLE [cms_Im] ([ID] INT)");
            string backup = Path.GetFileNameWithoutExtension(_name) + "_b.config";
            Assert.Equal("", DatabaseProvider.GetInstance().BackUpDatabase(_dataDir + "/", "", "", "", "", backup));
            Assert.True(File.Exists(Path.Combine(_dataDir, backup)));
            Assert.Equal("", DatabaseProvider.GetInstance().RestoreDatabase(_dataDir + "/", "", "", "", "", backup));
            Assert.Equal("", DatabaseProvider.GetInstance().ShrinkDataBase("", "1"));

            BaseConfigInfo info = BaseConfig.GetConfig();
            info.Dbtype = "SqlServer";
            info.Dbconnectstring = "Data Source=127.0.0.1,1;User ID=sa;Password=x;Initial Catalog=cms;Connect Timeout=2";
            BaseConfig.SaveConfig(info);
            DbHelper.ResetDbProvider();
            Assert.IsType<SqlServerProvider>(DbHelper.Provider);
            Assert.Equal("1", DbHelper.Provider.SqlTrue());
            Assert.Equal(info.Dbconnectstring, DbHelper.ConnectionString);
            Assert.NotEqual("", DatabaseProvider.GetInstance().BackUpDatabase(_dataDir + "/", "127.0.0.1,1", "sa", "x", "cms", backup));
            Assert.NotEqual("", DatabaseProvider.GetInstance().ShrinkDataBase("cms", "1"));
            Assert.ThrowsAny<Exception>(() => DbHelper.ExecuteNonQuery("SELECT 1"));
        }
    }
}
