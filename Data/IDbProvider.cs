using System.Data.Common;

namespace Data
{
    /// <summary>
    /// 数据库类型提供者接口（SqlServer / Access）
    /// </summary>
    public interface IDbProvider
    {
        /// <summary>
        /// 返回 ADO.NET 数据提供程序工厂
        /// </summary>
        DbProviderFactory Instance();

        /// <summary>
        /// 当前数据库的布尔真值（SQL 片段中使用）
        /// </summary>
        string SqlTrue();

        /// <summary>
        /// 当前数据库的布尔假值（SQL 片段中使用）
        /// </summary>
        string SqlFalse();

        /// <summary>
        /// 是否可在后台备份数据库
        /// </summary>
        bool IsBackupDatabase();

        /// <summary>
        /// 取得刚插入记录自增编号的 SQL
        /// </summary>
        string GetLastIdSql();
    }
}
