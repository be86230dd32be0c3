using System.Collections.Generic;

namespace Web.Admin
{
    /// <summary>
    /// 栏目删除与后台任务查询（Action 的 DeleteChannel、CheckWorkOnLine、IsWorkOnLine）使用的字符串表
    /// </summary>
    public static class StringResource
    {
        private static readonly Dictionary<int, string> _table = new Dictionary<int, string>
        {
            { 285348, "channel_del" }, // 删除栏目权限
            { 285372, "nopower" },
            { 285390, "id" },
            { 285398, "channelids" },
            { 285422, "no" }, // 编号列表无效
            { 285430, "web_" }, // 站点权限项：web_<站点ID>,
            { 285442, "," },
            { 285448, "," },
            { 285454, "chan" }, // 栏目权限项标记（lang_channel_<ID>）
            { 285466, "_" },
            { 285472, "," },
            { 285478, "," },
            { 285484, "nopower" },
            { 285502, "," },
            { 285508, "无权删除该栏目！" },
            { 285528, "/" },
            { 285534, "/" },
            { 285540, "/" },
            { 285546, "," },
            { 285552, "NodePath like '%," }, // 栏目及其下级栏目
            { 285620, ",%'" },
            { 285632, "NodePath like '%," },
            { 285700, ",%'" },
            { 285712, "ID" },
            { 285720, "DESC" },
            { 285732, "Language_Id" },
            { 285758, "WebGroup_Id" },
            { 285784, "ID" },
            { 285792, "DirName" },
            { 285810, "DirName" },
            { 285838, "ID" },
            { 285846, "ID" },
            { 285854, "DirName" },
            { 285872, "," },
            { 285878, "/" },
            { 285884, "ok" },
            { 285892, "|" },
            { 285898, "/" },
            { 285904, "|" },
            { 285910, "CreatHtml_channel_" }, // WorkOnLine 任务键同 WebAction：CreatHtml_<类别>_<站点ID>_<语言ID>
            { 285924, "_" },
            { 285930, "CreatHtml_channel_" },
            { 285944, "_" },
            { 285950, "开始时间：" },
            { 285964, "，正在生成静态页面，当前页面：" },
            { 286000, "……" },
            { 286008, "no" },
            { 286016, "CreatHtml_detail_" },
            { 286030, "_" },
            { 286036, "CreatHtml_detail_" },
            { 286050, "_" },
            { 286056, "开始于" },
            { 286066, "，后台任务正在执行，当前页面：" },
            { 286098, "……" },
            { 286106, "no" },
        };

        /// <summary>
        /// 按编号取字符串，未知编号返回空串
        /// </summary>
        public static string Get(int id)
        {
            string value;
            return _table.TryGetValue(id, out value) ? value : "";
        }
    }
}
