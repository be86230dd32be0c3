/*
 * Builds indented tree lists of channels, plus flat lists of site groups with their languages and
 * of folders, for admin form controls. Channels come in two forms: ListBox items, or an HTML
 * option string for a hand-written select. Both channel builders walk the tree depth-first. Each
 * level queries its children by parent ID, current LanguageID and GroupID in Order_ID order, and
 * recurses into any child whose ChildCount is positive. The line prefix and indent count passed
 * down give deeper entries their vertical bars and connectors. All binders append to what the
 * control already holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Entity;
using Data;

using System.Runtime.CompilerServices;

namespace Web.Admin
{
    /// <summary>
    /// 后台基础页类 - 提供后台管理页面通用的绑定方法
    /// </summary>
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 递归绑定频道列表框(ListBox版) - 将频道层级数据递归添加到ListBox中
        /// </summary>
        /// <param name="ddlchannel">要绑定的ListBox控件</param>
        /// <param name="p_id">父频道ID(从0开始递归)</param>
        /// <param name="islast">是否为最后一个子级</param>
        /// <param name="nbsp">空格级数计数器</param>
        /// <param name="line">左边竖线字符串</param>
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BindListBoxChannel(ListBox ddlchannel, int p_id, bool islast, int nbsp, string line)
        {
            //【变量】子频道数量
            int count;
            //【变量】_list子频道列表
            IList<ChannelInfo> channels;
            //【变量】t缩进空格字符串
            string tits = "";
            //【变量】v不换行空格字符
            char vline = (char)160;
            //【变量】树形连接符
            string branch;
            //【变量】i循环索引
            int i = 0;
            // The count from this filter is checked before loading, so a parent with no children
            // returns before any list query, and the same count is then handed to the search that
            // loads them.
            object[] objArray1 = new object[] { " WHERE [P_ID]=", p_id, " AND [Language_Id]=", LanguageID, " AND [WebGroup_Id]=", GroupID };
            //【执行】统计当前父频道下的子频道数量
            count = Channel.Channel_Count(string.Concat(objArray1));
            //【判断】如果没有子频道，则结束“递归操作”
            if (count <= 0) { return; }
            //【执行】根据父频道ID、语言版本ID、网站分组ID加载子频道
            channels = Channel.Channel_Search_IList(count, count, 1, 
                " WHERE [P_ID]=" + p_id 
                + " AND [Language_Id]=" + LanguageID + " AND [WebGroup_Id]=" + GroupID, "Order_ID", "ASC");
            //【判断】如果该频道内对应的子频道结果集为空，则结束“递归操作”
            if (channels.Count <= 0) { return; }
            //【执行】按层级生成缩进空格
            for (int x = 0; x < nbsp - 1; x++)
            {
                // Adds nbsp-1 non-breaking spaces (char 160, which browsers do not collapse); nbsp
                // of 0 or 1 adds none.
                tits += vline;
            }
            //【变量】遍历当前父频道内的所有子频道，通过“递归”方式添加到列表框控件中
            for (i = 0; i < channels.Count; i++)
            {
                // Every sibling but the last gets a tee connector and the last gets a corner, so
                // the last child visually closes its branch.
                branch = "";
                //【判断】最后一个子频道使用结束符号，其余使用分支符号
                if (i == channels.Count - 1)
                {
                    branch = "└ ";
                }
                else
                {
                    branch = "├ ";
                }
                //【执行】添加列表项并附加频道属性
                ddlchannel.Items.Add(new ListItem(line + tits + branch + channels[i].ChannelName, channels[i].ID.ToString()));
                // Tags the item just added with a "status" attribute holding the lower-cased text
                // of IsShow, for client-side use.
                ddlchannel.Items[ddlchannel.Items.Count - 1].Attributes.Add("status", channels[i].IsShow.ToString().ToLower());
                //【判断】如果当前迭代的频道下没有子频道，则继续扫描下一个子频道
                if (channels[i].ChildCount <= 0)
                {
                    // Leaf channels skip the recursive call and its count query; a channel whose
                    // ChildCount is zero is not searched for children even if some exist.
                    continue;
                }
                //【执行】根据当前“父频道ID”进入子频道迭代扫描
                BindListBoxChannel(ddlchannel, channels[i].ID, i == channels.Count - 1 ? true : false, (islast == true ? nbsp + 1 : 1), string.Concat(line, tits, (i == channels.Count - 1) ? vline.ToString() : "┋     "));
            }
        }

        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string BindListChannel()
        {
            // Shorthand for an empty default, so no channel option is marked selected and the root
            // option is still emitted.
            return BindListChannel("");
        }
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string BindListChannel(string defaultvalue)
        {
            // Shorthand that always includes the root option.
            return BindListChannel(defaultvalue, true);
        }

        /// <summary>
        /// 生成频道下拉框选项 - 可先输出根选项，再递归输出全部频道
        /// </summary>
        /// <param name="defaultvalue">默认选中的频道ID</param>
        /// <param name="firstdefault">是否输出根选项</param>
        /// <returns>生成的option标签字符串</returns>
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string BindListChannel(string defaultvalue, bool firstdefault)
        {
            //【变量】生成的选项字符串
            string options = "";
            //【判断】需要根选项时先输出根选项
            if (firstdefault)
            {
                // The root option has value 0 and is selected only when defaultvalue is exactly
                // "0".
                options = options + "<option value='0'" + (defaultvalue == "0" ? " selected" : "") + ">根频道</option>";
            }
            //【执行】从根级开始递归输出频道
            options = options + BindListChannel(defaultvalue, 0, false, 0, "");
            // The recursive walk starts at parent ID 0 with islast false and an empty prefix, so
            // every first-level child recurses with nbsp 1 and no extra spaces.
            return options;
        }

        /// <summary>
        /// 递归绑定频道下拉框 - 将频道层级数据递归添加到HTML字符串中
        /// </summary>
        /// <param name="defaultvalue">默认选中的频道ID</param>
        /// <param name="p_id">父频道ID</param>
        /// <param name="islast">是否为最后一个子频道</param>
        /// <param name="nbsp">空格级数计数器</param>
        /// <param name="line">左边竖线字符串</param>
        /// <returns>生成的option标签字符串</returns>
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string BindListChannel(string defaultvalue, int p_id, bool islast, int nbsp, string line)
        {
            //【变量】子频道数量
            int count;
            //【变量】_list子频道列表
            IList<ChannelInfo> channels;
            //【变量】t缩进空格字符串
            string names = "";
            //【变量】v不换行空格字符
            char vline = (char)160;
            //【变量】sb原始HTML字符串
            StringBuilder sbHTML;
            //【变量】i循环索引
            int i = 0;
            //【执行】统计当前父频道下的子频道数量
            object[] objArray3 = new object[] { " WHERE [P_ID]=", p_id, " AND [Language_Id]=", LanguageID, " AND [WebGroup_Id]=", GroupID };
            // Same query pattern as the ListBox builder; a count of zero returns an empty string
            // rather than null, so callers can concatenate the result directly.
            count = Channel.Channel_Count(string.Concat(objArray3));
            //【判断】如果没有子频道，则结束“递归操作”
            if (count <= 0) {return "";}
            //【执行】根据父频道ID、语言版本ID、网站分组ID加载子频道
            channels = Channel.Channel_Search_IList(count, count, 1,
                " WHERE [P_ID]=" + p_id 
                + " AND [Language_Id]=" + LanguageID + " AND [WebGroup_Id]=" + GroupID, "Order_ID", "ASC");
            //【判断】如果该频道内对应的子频道结果集为空，则结束“递归操作”
            if (channels.Count <= 0) { return ""; }
            // Created only after both empty-result checks, so leaf levels allocate no builder.
            sbHTML = new StringBuilder();
            //【执行】按层级生成缩进空格
            for (int x = 0; x < nbsp - 1; x++)
            {
                // Indent rule: a call whose islast was true passes nbsp+1 to its children,
                // otherwise 1. Example: a last root child recurses with nbsp 1, giving no spaces.
                // If that grandchild is also last, its children get nbsp 2, giving one space.
                names += vline;
            }
            // Each child is written and then, before the next sibling, all of its descendants, so
            // the options come out in depth-first tree order.
            for (i = 0; i < channels.Count; i++)
            {
                //【变量】树形连接符，最后一个子频道使用结束符号
                string branch = "";
                if (i == channels.Count - 1)
                {
                    branch = "└ ";
                }
                else
                {
                    branch = "├ ";
                }
                // Selection compares defaultvalue to the ID's string form, so "5" matches ID 5 but
                // " 5" does not. An unselected option renders as value='5' followed by a space
                // before the closing bracket.
                object[] objArray4 = new object[] { "<option value='", channels[i].ID.ToString(), "' ", (defaultvalue == channels[i].ID.ToString() ? "selected" : ""), ">", line, names, branch, channels[i].ChannelName, "</option>" };
                // The prefix passed down adds a dotted bar after a non-last child and a single
                // non-breaking space after the last, so bars continue only beside branches that
                // have later siblings.
                sbHTML.Append(string.Concat(objArray4));
                //【判断】如果当前迭代的频道下没有子频道，则继续扫描下一个子频道
                if (channels[i].ChildCount <= 0) { continue; }
                //【执行】根据当前“父频道ID”进入子频道迭代扫描
                sbHTML.Append(BindListChannel(defaultvalue, channels[i].ID, i == channels.Count - 1 ? true : false, (islast == true ? nbsp + 1 : 1), string.Concat(line, names, (i == channels.Count - 1) ? vline.ToString() : "┋     ")));
            }
            //【执行】返回调用者一个查询完毕的HTML频道分类结构字符串
            return sbHTML.ToString();
        }

        /// <summary>
        /// 绑定网站语言版本下拉框 - 列出网站分组及其下的语言版本
        /// </summary>
        /// <param name="ddlwebgrouplang">要绑定的DropDownList控件</param>
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BindWebGroupLang(DropDownList ddlwebgrouplang)
        {
            //【变量】网站分组数量
            int idss;
            //【变量】v不换行空格字符
            char vline = (char)160;
            //【变量】语言版本缩进字符串
            string spaces = "";
            // The total group count is passed to the search so the load is sized to all groups,
            // ordered by ID.
            idss = WebGroup.WebGroup_Count("");
            // Language entries are indented by four non-breaking spaces under their group.
            for (int k = 0; k < 4; k++)
            {
                // Group items carry the plain group ID, while language items carry
                // "groupID.languageID". Example: language 3 under group 2 has value "2.3", so a
                // reader can tell the two kinds apart by the dot.
                spaces += vline;
            }
            //【执行】加载全部网站分组
            IList<WebGroupInfo> webgroups = WebGroup.WebGroup_Search_IList(idss, idss, 1, "", "ID", "ASC");
            //【判断】如果查询到的信息实体结果集数量大于0
            if (webgroups.Count > 0)
            {
                //【变量】通过foreach循环遍历结果集中的所有元素
                foreach (WebGroupInfo item in webgroups)
                {
                    //【执行】添加列表框的值Value和列表框文本Text
                    ddlwebgrouplang.Items.Add(new ListItem(item.WebName, item.ID.ToString()));
                    //【变量】统计该网站分组下的语言版本数量
                    int langCount = Language.Language_Count("WebGroup_ID=" + item.ID);
                    //【变量】根据网站分组ID查询语言版本
                    IList<LanguageInfo> langs = Language.Language_Search_IList(langCount, langCount, 1, "WebGroup_ID=" + item.ID, "ID", "ASC");
                    //【变量】foreach循环输出
                    foreach (LanguageInfo subitem in langs)
                    {
                        //【执行】添加列表框的值Value和列表框文本Text
                        ddlwebgrouplang.Items.Add(new ListItem(spaces + subitem.LanguageName,
                                string.Concat(item.ID.ToString(), ".", subitem.ID.ToString())));
                    }
                }
            }
            
        }

        /// <summary>
        /// 绑定文件夹下拉框 - 查出根级文件夹并绑定
        /// </summary>
        /// <param name="ddlFolder">要绑定的DropDownList控件</param>
        //【特性】标记为禁止内联编译
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BindFolder(DropDownList ddlFolder)
        {
            //【变量】根级文件夹数量
            int idss;
            // Lists every folder of the current GroupID in ID order, with no parent filter in the
            // query; names are added flat, without indentation.
            idss = Folder.Folder_Count("WHERE [WebGroup_Id]=" + GroupID);
            //【变量】加载根级文件夹
            IList<FolderInfo> folders = Folder.Folder_Search_IList(idss, idss, 1, "WHERE [WebGroup_Id]=" + GroupID, "ID", "ASC");
            //【循环】遍历对象folders
            foreach (FolderInfo item in folders)
            {
                // Each folder becomes one item, text FolderName and value its ID.
                ddlFolder.Items.Add(new ListItem(item.FolderName, item.ID.ToString()));
            }
            
        }
    }
}
