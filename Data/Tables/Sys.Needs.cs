using Entity;

namespace Data
{
    /// <summary>
    /// 系统管理页面与 Action.ashx 系统区用到、表类中没有的数据操作
    /// </summary>
    public static class SysTables
    {
        /// <summary>
        /// 修改语言版本
        /// </summary>
        public static int Language_Update(LanguageInfo model) => EntityTable<LanguageInfo>.Update(model);

        /// <summary>
        /// 删除系统日志（逗号分隔的编号列表），返回删除条数
        /// </summary>
        public static int SysLog_Delete(string ids) => EntityTable<SysLogInfo>.Delete(EntityTable<SysLogInfo>.Ids(ids));

        /// <summary>
        /// 清空系统日志，返回删除条数
        /// </summary>
        public static int SysLog_Delete_All() => EntityTable<SysLogInfo>.Delete("");

        /// <summary>
        /// 删除错误日志（逗号分隔的编号列表），返回删除条数
        /// </summary>
        public static int ErrorLog_Delete(string ids) => EntityTable<ErrorLogInfo>.Delete(EntityTable<ErrorLogInfo>.Ids(ids));

        /// <summary>
        /// 清空错误日志，返回删除条数
        /// </summary>
        public static int ErrorLog_Delete_All() => EntityTable<ErrorLogInfo>.Delete("");
    }
}
