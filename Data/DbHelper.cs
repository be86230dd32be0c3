using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Data
{
    /// <summary>
    /// 数据库访问帮助类：按 Config.BaseConfig.GetDbType 选 SqlServer 或 Access（SQLite）提供者，经 DbProviderFactory 执行 SQL
    /// </summary>
    public static class DbHelper
    {
        private static readonly object _lock = new object();
        private static IDbProvider _provider;
        private static DbProviderFactory _factory;
        private static string _connectionString;

        /// <summary>
        /// 当前数据库提供者
        /// </summary>
        public static IDbProvider Provider
        {
            get
            {
                lock (_lock)
                {
                    if (_provider == null)
                        _provider = IsSqlServer() ? (IDbProvider)new SqlServerProvider() : new AccessProvider();
                    return _provider;
                }
            }
        }

        /// <summary>
        /// 当前数据提供程序工厂
        /// </summary>
        public static DbProviderFactory Factory
        {
            get
            {
                IDbProvider provider = Provider;
                lock (_lock)
                {
                    if (_factory == null)
                        _factory = provider.Instance();
                    return _factory;
                }
            }
        }

        /// <summary>
        /// 连接字符串（未设置时取自 BaseConfig；Access 连接串转为 SQLite 连接串）
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                string conn = _connectionString;
                if (conn == null)
                {
                    conn = Normalize(Config.BaseConfig.GetDBConnectString);
                    _connectionString = conn;
                }
                return conn;
            }
            set
            {
                _connectionString = Normalize(value);
            }
        }

        /// <summary>
        /// 数据库设置改变后重建提供者、工厂与连接字符串
        /// </summary>
        public static void ResetDbProvider()
        {
            lock (_lock)
            {
                _provider = null;
                _factory = null;
                _connectionString = null;
            }
        }

        /// <summary>
        /// 数据库类型是否为 SqlServer（不分大小写）
        /// </summary>
        private static bool IsSqlServer()
        {
            return string.Equals(Config.BaseConfig.GetDbType, "SqlServer", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Access 提供者下把连接串转为 SQLite 格式
        /// </summary>
        private static string Normalize(string conn)
        {
            if (conn == null)
                return null;
            if (Provider is AccessProvider)
                return AccessProvider.ToSqliteConnectionString(conn, Config.BaseConfig.GetDBName);
            return conn;
        }

        /// <summary>
        /// 建立并打开连接
        /// </summary>
        private static DbConnection OpenConnection()
        {
            DbConnection conn = Factory.CreateConnection();
            conn.ConnectionString = ConnectionString;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 建立命令
        /// </summary>
        private static DbCommand CreateCommand(DbConnection conn, string sql, DbParameter[] ps)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            if (ps != null)
            {
                foreach (DbParameter p in ps)
                {
                    if (p == null)
                        continue;
                    if (p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 执行 SQL，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string sql, params DbParameter[] ps)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, ps))
            {
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 执行 SQL，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string sql, params DbParameter[] ps)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, ps))
            {
                object o = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return o;
            }
        }

        /// <summary>
        /// 执行查询，返回 DataTable
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, params DbParameter[] ps)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql, ps))
            {
                DataTable dt = new DataTable();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
                cmd.Parameters.Clear();
                return dt;
            }
        }

        /// <summary>
        /// 执行查询，返回 DataReader（关闭 reader 时关闭连接）
        /// </summary>
        public static DbDataReader ExecuteReader(string sql, params DbParameter[] ps)
        {
            DbConnection conn = OpenConnection();
            try
            {
                DbCommand cmd = CreateCommand(conn, sql, ps);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 生成输入参数（名称形如 @name）
        /// </summary>
        public static DbParameter MakeInParam(string name, object value)
        {
            DbParameter p = Factory.CreateParameter();
            p.ParameterName = name;
            p.Direction = ParameterDirection.Input;
            p.Value = value ?? DBNull.Value;
            return p;
        }

        /// <summary>
        /// 执行 INSERT，返回新记录的自增编号
        /// </summary>
        public static int ExecuteInsert(string sql, params DbParameter[] ps)
        {
            using (DbConnection conn = OpenConnection())
            using (DbCommand cmd = CreateCommand(conn, sql.TrimEnd().TrimEnd(';') + ";" + Provider.GetLastIdSql(), ps))
            {
                object o = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
            }
        }

        /// <summary>
        /// 执行以 GO 行分隔的多段 SQL 脚本
        /// </summary>
        public static void ExecuteCommandWithSplitter(string script)
        {
            List<string> parts = new List<string>();
            StringBuilder part = new StringBuilder();
            foreach (string line in (script ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                if (string.Equals(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase))
                {
                    parts.Add(part.ToString());
                    part.Length = 0;
                }
                else
                    part.AppendLine(line);
            }
            parts.Add(part.ToString());
            using (DbConnection conn = OpenConnection())
            {
                foreach (string sql in parts)
                {
                    if (sql.Trim().Length == 0)
                        continue;
                    using (DbCommand cmd = CreateCommand(conn, sql, null))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
