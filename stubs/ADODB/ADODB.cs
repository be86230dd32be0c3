// 替代品：COM 互操作 ADODB（Microsoft ActiveX Data Objects）中被调用的成员，连接由 SQLite（Mono.Data.Sqlite）承担。
// Stand-in: the called members of the ADODB COM interop; the connection is a SQLite one (Mono.Data.Sqlite).
using System;
using System.Data;
using Mono.Data.Sqlite;
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Interop.ADOX")]

namespace ADODB
{
    /// <summary>
    /// ADO 连接（ADOX.Catalog.ActiveConnection 返回的对象）
    /// </summary>
    public class Connection
    {
        internal SqliteConnection Sqlite;

        /// <summary>
        /// 以 Jet 连接串打开 SQLite 数据库文件（不存在则新建）
        /// </summary>
        internal Connection(string connectString)
        {
            ConnectionString = connectString;
            Sqlite = new SqliteConnection(ToSqlite(connectString));
            Sqlite.Open();
        }

        /// <summary>
        /// 连接串（原样）
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            if (Sqlite != null && Sqlite.State != ConnectionState.Closed)
                Sqlite.Close();
        }

        /// <summary>
        /// 取 Jet 连接串中的 Data Source（数据库文件路径）
        /// </summary>
        internal static string DataSource(string connectString)
        {
            foreach (string item in (connectString ?? "").Split(';'))
            {
                int eq = item.IndexOf('=');
                if (eq > 0 && item.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return item.Substring(eq + 1).Trim().Trim('"');
            }
            throw new ArgumentException("连接串中没有 Data Source: " + connectString);
        }

        /// <summary>
        /// Jet 连接串转 SQLite 连接串
        /// </summary>
        internal static string ToSqlite(string connectString)
        {
            return "Data Source=" + DataSource(connectString) + ";Version=3";
        }
    }
}
