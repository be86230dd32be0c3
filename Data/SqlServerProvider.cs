using System.Data.Common;
using System.Data.SqlClient;

namespace Data
{
    /// <summary>
    /// SqlServer 数据库提供者（System.Data.SqlClient）
    /// </summary>
    public class SqlServerProvider : IDbProvider
    {
        /// <summary>
        /// SqlClient 工厂
        /// </summary>
        public DbProviderFactory Instance()
        {
            return SqlClientFactory.Instance;
        }

        /// <summary>
        /// 布尔真值
        /// </summary>
        public string SqlTrue()
        {
            return "1";
        }

        /// <summary>
        /// 布尔假值
        /// </summary>
        public string SqlFalse()
        {
            return "0";
        }

        /// <summary>
        /// SqlServer 支持后台备份
        /// </summary>
        public bool IsBackupDatabase()
        {
            return true;
        }

        /// <summary>
        /// 同一批处理中取自增编号
        /// </summary>
        public string GetLastIdSql()
        {
            return "SELECT SCOPE_IDENTITY()";
        }
    }
}
