using System;
using System.Data.Common;
using System.IO;
using System.Text;

namespace Data
{
    /// <summary>
    /// Access 数据库提供者。Jet/OLE DB 只在 Windows 上有，这里由 SQLite（Mono.Data.Sqlite）代替，
    /// 数据库文件仍放在 /data/ 下，连接串由 Jet 格式转换为 SQLite 格式。
    /// </summary>
    public class AccessProvider : IDbProvider
    {
        /// <summary>
        /// Web.config 中注册的 SQLite 工厂不变名称
        /// </summary>
        public const string InvariantName = "Mono.Data.Sqlite";

        /// <summary>
        /// SQLite 工厂：优先取 Web.config（DbProviderFactories）中注册的，站点外（测试）直接用 SqliteFactory
        /// </summary>
        public DbProviderFactory Instance()
        {
            try
            {
                return DbProviderFactories.GetFactory(InvariantName);
            }
            catch (Exception)
            {
                return Mono.Data.Sqlite.SqliteFactory.Instance;
            }
        }

        /// <summary>
        /// 布尔真值（SQLite 认 true/false）
        /// </summary>
        public string SqlTrue()
        {
            return "true";
        }

        /// <summary>
        /// 布尔假值
        /// </summary>
        public string SqlFalse()
        {
            return "false";
        }

        /// <summary>
        /// Access 数据库可在后台备份（复制文件）
        /// </summary>
        public bool IsBackupDatabase()
        {
            return true;
        }

        /// <summary>
        /// 同一连接上取自增编号
        /// </summary>
        public string GetLastIdSql()
        {
            return "SELECT last_insert_rowid()";
        }

        /// <summary>
        /// 把 Access 连接串（Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|...）转为 SQLite 连接串：
        /// 去掉 Provider= 与 Jet OLEDB: 项，|DataDirectory| 指站点 /data/ 目录，数据源为空或只是 |DataDirectory| 时用 dbName（如 /data/cms.mdb）映射的路径
        /// </summary>
        /// <param name="connStr">Access 连接串</param>
        /// <param name="dbName">数据库文件的站点路径</param>
        public static string ToSqliteConnectionString(string connStr, string dbName)
        {
            string dataSource = "";
            StringBuilder rest = new StringBuilder();
            foreach (string item in (connStr ?? "").Split(';'))
            {
                int eq = item.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = item.Substring(0, eq).Trim().ToLower();
                string value = item.Substring(eq + 1).Trim();
                if (key == "data source" || key == "datasource")
                    dataSource = value;
                else if (key != "provider" && !key.StartsWith("jet oledb:") && key != "persist security info" && key != "version")
                    rest.Append(";" + item.Trim());
            }
            string path;
            if (dataSource.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string file = dataSource.Substring("|DataDirectory|".Length).TrimStart('/', '\\');
                path = file.Length == 0 ? MapDbName(dbName) : Path.Combine(Common.Utils.GetMapPath("/data/"), file);
            }
            else if (dataSource.Length == 0)
                path = MapDbName(dbName);
            else
                path = Path.IsPathRooted(dataSource) ? dataSource : Common.Utils.GetMapPath(dataSource);
            return "Data Source=" + path + ";Version=3" + rest.ToString();
        }

        /// <summary>
        /// 映射数据库文件的站点路径
        /// </summary>
        private static string MapDbName(string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
                throw new ArgumentException("Access 数据库文件名为空");
            return Common.Utils.GetMapPath(dbName);
        }
    }
}
