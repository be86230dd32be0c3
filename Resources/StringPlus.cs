using System.Collections.Generic;

namespace Web.Admin
{
    /// <summary>
    /// 群发邮件编辑页（Package/SendMailAdd）使用的字符串表
    /// </summary>
    public static class StringPlus
    {
        private static readonly Dictionary<int, string> _table = new Dictionary<int, string>
        {
            { 215556, "id" },
            { 215564, "SendMailAdd" }, // 添加权限
            { 215590, "SendMailEdit" }, // 修改权限
            { 215618, "id" },
            { 215626, "该群发邮件不存在或已被删除！" },
            { 215650, "修改" },
            { 215658, "群发邮件" },
            { 215670, "<span>" },
            { 215686, "</span>" },
            { 215704, "id" },
            { 215712, "<ul><li>邮件标题不能为空，请填写邮件标题！</li></ul>" },
            { 215946, "<ul><li>要修改的群发邮件不存在或已被删除，请返回列表重新选择！</li></ul>" },
            { 216178, "群发邮件添加成功！" },
            { 216370, "SendMaillist.aspx" }, // 返回列表页
            { 216408, "<ul><li>群发邮件添加失败，请检查填写的内容后重试！</li></ul>" },
            { 216640, "群发邮件修改成功！" },
            { 216832, "SendMaillist.aspx" },
            { 216870, "<ul><li>群发邮件修改失败，请检查填写的内容后重试！</li></ul>" },
        };

        /// <summary>
        /// 按编号取字符串，未知编号返回空串
        /// </summary>
        public static string GetString(int id)
        {
            string value;
            return _table.TryGetValue(id, out value) ? value : "";
        }
    }
}
