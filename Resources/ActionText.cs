using System.Collections.Generic;

namespace Web.Admin
{
    /// <summary>
    /// 后台 Action 处理程序（Admin/action.cs：移动内容、生成/删除静态页）使用的字符串表
    /// </summary>
    public partial class Action
    {
        private static readonly Dictionary<int, string> _textTable = new Dictionary<int, string>
        {
            { 318386, "ModuleContentMove" }, // 移动内容权限
            { 318424, "contentids" },
            { 318448, "tochannelid" },
            { 318474, "where Channel_ID=" }, // 目标栏目内容的最大排序
            { 318512, " and Language_Id=" },
            { 318550, "," },
            { 318556, "where ID in (" },
            { 318586, ") and Language_Id=" },
            { 318626, " and Channel_ID<>" }, // 不含已在目标栏目的内容
            { 318664, "ID" },
            { 318672, "DESC" },
            { 318684, "html" },
            { 318696, "_contentid" },
            { 318718, "_model" },
            { 318732, "html" },
            { 318744, "_contentid" },
            { 318766, "_model" },
            { 318780, "where P_ID=" }, // 目标栏目下级栏目的最大排序
            { 318806, " and Language_Id=" },
            { 318844, "," },
            { 318850, "where ID in (" },
            { 318880, ") and Language_Id=" },
            { 318920, "ID" },
            { 318928, "DESC" },
            { 318940, "html" }, // 静态页模式（PageType）
            { 318952, "_contentid" }, // WebAction.Creat/DelDetailHtmlOne 参数键
            { 318974, "_model" },
            { 318988, "html" },
            { 319000, "_contentid" },
            { 319022, "_model" },
            { 319036, "ok" },
            { 319044, "CreateContentHtml" }, // 生成静态页权限
            { 319082, "id" },
            { 319090, "contenturl" },
            { 319114, "ok" },
            { 319122, "DeleteContentHtml" }, // 删除静态页权限
            { 319160, "id" },
            { 319168, "contenturl" },
            { 319192, "ok" },
        };

        /// <summary>
        /// 按编号取字符串，未知编号返回空串
        /// </summary>
        private static string GetText(int id)
        {
            string value;
            return _textTable.TryGetValue(id, out value) ? value : "";
        }
    }
}
