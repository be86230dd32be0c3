// 替代品：COM 互操作 JRO（Jet and Replication Objects）中被调用的 CompactDatabase，对 SQLite 数据库文件执行 VACUUM INTO。
// Stand-in: JRO's CompactDatabase from the COM interop; compacts a SQLite database file with VACUUM INTO.
using System;
using Mono.Data.Sqlite;

namespace JRO
{
    /// <summary>
    /// Jet 引擎
    /// </summary>
    public class JetEngineClass
    {
        /// <summary>
        /// 把源数据库压缩复制到目标文件（目标已存在时报错，同 Jet）
        /// </summary>
        /// <param name="SourceConnection">源连接串（Provider=...;Data Source=源文件）</param>
        /// <param name="Destconnection">目标连接串（Provider=...;Data Source=目标文件）</param>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string src = DataSource(SourceConnection);
            string dst = DataSource(Destconnection);
            if (!System.IO.File.Exists(src))
                throw new System.IO.FileNotFoundException("源数据库不存在", src);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + src + ";Version=3"))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "VACUUM INTO '" + dst.Replace("'", "''") + "'";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 取连接串中的 Data Source
        /// </summary>
        private static string DataSource(string connectString)
        {
            foreach (string item in (connectString ?? "").Split(';'))
            {
                int eq = item.IndexOf('=');
                if (eq > 0 && item.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return item.Substring(eq + 1).Trim().Trim('"');
            }
            throw new ArgumentException("连接串中没有 Data Source: " + connectString);
        }
    }
}
