using System.Collections.Generic;

namespace Web.UI
{
    /// <summary>
    /// 附件归属维护（ManageBasePage.Files_Add、CheckFilesAddOrDel）使用的字符串表
    /// </summary>
    public static class Language
    {
        private static readonly Dictionary<int, string> _table = new Dictionary<int, string>
        {
            { 31990, "access" }, // 数据库类型（Access）
            { 32006, "add" },
            { 32016, " or " },
            { 32028, "FilePath ='" },
            { 32054, "' " },
            { 32062, "1=0 or " }, // where 前缀：之后是若干 FilePath 条件
            { 32080, "ID" },
            { 32088, "DESC" },
            { 32100, "del" },
            { 32110, " or " },
            { 32122, "FilePath ='" },
            { 32148, "' " },
            { 32156, "1=0 or " },
            { 32172, "ID" },
            { 32180, "DESC" },
            { 32192, "'" }, // 单引号转义
            { 32198, "''" },
            { 32206, "\"" },
            { 32212, "\"\"" },
            { 32220, " or " },
            { 32232, "FilePath ='" },
            { 32258, "' " },
            { 32266, "1=0 or " },
            { 32282, "add" },
            { 32292, "del" },
            { 32302, "|" }, // CheckFilesAddOrDel：GetFilePathList 以 | 连接的文件列表
            { 32308, "|" },
            { 32314, "," },
            { 32320, "|" },
        };

        /// <summary>
        /// 按编号取字符串，未知编号返回空串
        /// </summary>
        public static string Str(int id)
        {
            string value;
            return _table.TryGetValue(id, out value) ? value : "";
        }
    }
}
