using System;
using System.Data.SqlClient;
using System.IO;

namespace Data
{
    /// <summary>
    /// 数据库备份、还原、收缩（后台 数据库管理 页面使用）。
    /// SqlServer：BACKUP DATABASE / RESTORE DATABASE / DBCC SHRINKDATABASE；Access（SQLite）：复制文件 / VACUUM
    /// </summary>
    public class DatabaseProvider
    {
        private static readonly DatabaseProvider _instance = new DatabaseProvider();

        /// <summary>
        /// 取得实例
        /// </summary>
        public static DatabaseProvider GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 当前是否为 SqlServer
        /// </summary>
        private static bool IsSqlServer
        {
            get { return DbHelper.Provider is SqlServerProvider; }
        }

        /// <summary>
        /// 连接 SqlServer 的 master 库
        /// </summary>
        private static SqlConnection MasterConnection(string server, string user, string pwd)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder();
            b.DataSource = server;
            b.UserID = user;
            b.Password = pwd;
            b.InitialCatalog = "master";
            return new SqlConnection(b.ConnectionString);
        }

        /// <summary>
        /// 在 master 库上执行 SQL
        /// </summary>
        private static void ExecuteOnMaster(string server, string user, string pwd, string sql)
        {
            using (SqlConnection conn = MasterConnection(server, user, pwd))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// SQL 标识符 [name]
        /// </summary>
        private static string Quote(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// SQL 字符串 N'...'
        /// </summary>
        private static string Literal(string s)
        {
            return "N'" + (s ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// 备份数据库，成功返回空串，失败返回错误原因
        /// </summary>
        /// <param name="backuppath">备份目录</param>
        /// <param name="ServerName">服务器</param>
        /// <param name="UserName">用户名</param>
        /// <param name="Password">密码</param>
        /// <param name="strDbName">数据库名</param>
        /// <param name="strFileName">备份文件名</param>
        public string BackUpDatabase(string backuppath, string ServerName, string UserName, string Password, string strDbName, string strFileName)
        {
            try
            {
                string file = backuppath + strFileName;
                if (IsSqlServer)
                    ExecuteOnMaster(ServerName, UserName, Password, "BACKUP DATABASE " + Quote(strDbName) + " TO DISK = " + Literal(file) + " WITH INIT");
                else
                    File.Copy(Common.Utils.GetMapPath(Config.BaseConfig.GetDBName), file, true);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 还原数据库，成功返回空串，失败返回错误原因
        /// </summary>
        public string RestoreDatabase(string backuppath, string ServerName, string UserName, string Password, string strDbName, string strFileName)
        {
            try
            {
                string file = backuppath + strFileName;
                if (IsSqlServer)
                {
                    string db = Quote(strDbName);
                    ExecuteOnMaster(ServerName, UserName, Password,
                        "ALTER DATABASE " + db + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;" +
                        "RESTORE DATABASE " + db + " FROM DISK = " + Literal(file) + " WITH REPLACE;" +
                        "ALTER DATABASE " + db + " SET MULTI_USER;");
                }
                else if (!File.Exists(file))
                    return "备份文件不存在：" + strFileName;
                else
                    File.Copy(file, Common.Utils.GetMapPath(Config.BaseConfig.GetDBName), true);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 收缩数据库（在后台线程中调用，不抛出异常），成功返回空串，失败返回错误原因
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="ShrinkSize">收缩后保留的可用空间百分比</param>
        public string ShrinkDataBase(string DbName, string ShrinkSize)
        {
            try
            {
                if (IsSqlServer)
                {
                    int size;
                    int.TryParse(ShrinkSize, out size);
                    DbHelper.ExecuteNonQuery("DBCC SHRINKDATABASE(" + Quote(DbName) + ", " + size + ")");
                }
                else
                    DbHelper.ExecuteNonQuery("VACUUM");
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
