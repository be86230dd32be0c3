/*
 * Builds the HTML table rows of the channel-data form for a DIY label, either blank for a new
 * label or prefilled from an existing one. When a label is passed in, its LblXml is parsed and the
 * first Channels element supplies the stored settings. Any parse failure is swallowed, and the
 * form falls back to defaults. Three parallel arrays then drive one loop that writes a labelled
 * row per setting, choosing a select, checkbox or text box by key. The markup is returned as a
 * string for the page to embed.
 */
using System.Text;
using System.Web;
using Common;
using Entity;
using Data;
using System.Xml;

namespace Web.Admin.Content
{
    /// <summary>
    /// DIY标签增加页
    /// </summary>
    public partial class LabelDiyAdd : ManageBasePage
    {
        /// <summary>
        /// 增加或编辑主题
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected string GetChannelInputHtml(LabelInfo model)
        {
            #region 获取总栏目数据
            // The values below are what a new label shows. channelID starts at -1 here, but it
            // becomes 0 when a Channels node exists and its ChannelID is not a number. depth and
            // sonDepth use -1 for "不限" on both paths, and the other numbers default to 0.
            bool isHaveArrayList = model != null;
            int channelID = -1;
            int depth = -1;
            int sonDepth = -1;
            int maxNum = 0;
            int nodeNum = 0;
            int titleLen = 0;
            int grade = 0;
            int TsNum = 0;
            int contentLen = 0;
            int cols = 0;
            int rows = 0;
            int picWidth = 0;
            int picHeight = 0;
            string isOutLink = "";
            string orderField = "";
            string orderType = "";
            string showType = "";
            string iconUrl = "";
            string className = "";
            string dateFormat = "";
            string linkTarget = "";
            string align = "";
            string linkUrl = "";
            string cssStyle = "";

            if (isHaveArrayList)
            {
                // One try covers the whole parse. Malformed LblXml makes LoadXml throw, so every
                // field keeps its default. An exception later in the block leaves the fields
                // already read with their parsed values and the rest with defaults, and the caller
                // is never told.
                try
                {
                    XmlDocumentExtender doc = new XmlDocumentExtender();
                    doc.LoadXml(model.LblXml);
                    // "//Channels" matches the first Channels element at any depth. When there is
                    // none, nothing is read and the form shows defaults.
                    XmlNode node = doc.SelectSingleNode("//Channels");
                    if (node != null)
                    {
                        // StrToInt returns the second argument when the text is not a number. For
                        // example, Depth "abc" gives -1 and MaxNum "" gives 0.
                        channelID = Utils.StrToInt(doc.GetText(node, "ChannelID"), 0);
                        depth = Utils.StrToInt(doc.GetText(node, "Depth"), -1);
                        sonDepth = Utils.StrToInt(doc.GetText(node, "SonDepth"), -1);
                        maxNum = Utils.StrToInt(doc.GetText(node, "MaxNum"), 0);
                        nodeNum = Utils.StrToInt(doc.GetText(node, "NodeNum"), 0);
                        titleLen = Utils.StrToInt(doc.GetText(node, "TitleLen"), 0);
                        grade = Utils.StrToInt(doc.GetText(node, "Grade"), 0);
                        TsNum = Utils.StrToInt(doc.GetText(node, "TsNum"), 0);
                        contentLen = Utils.StrToInt(doc.GetText(node, "ContentLen"), 0);
                        cols = Utils.StrToInt(doc.GetText(node, "Cols"), 0);
                        rows = Utils.StrToInt(doc.GetText(node, "Rows"), 0);
                        picWidth = Utils.StrToInt(doc.GetText(node, "PicWidth"), 0);
                        picHeight = Utils.StrToInt(doc.GetText(node, "PicHeight"), 0);
                        // String settings stay as raw text. Below they are compared with exact,
                        // case-sensitive equality against fixed option values, so a stored "DESC"
                        // selects no OrderType option.
                        isOutLink = (string)doc.GetText(node, "IsOutLink");
                        orderField = (string)doc.GetText(node, "OrderField");
                        orderType = (string)doc.GetText(node, "OrderType");
                        showType = (string)doc.GetText(node, "ShowType");
                        iconUrl = (string)doc.GetText(node, "IconUrl");
                        className = (string)doc.GetText(node, "ClassName");
                        dateFormat = (string)doc.GetText(node, "DateFormat");
                        linkTarget = (string)doc.GetText(node, "LinkTarget");
                        align = (string)doc.GetText(node, "Align");
                        linkUrl = (string)doc.GetText(node, "LinkUrl");
                        cssStyle = (string)doc.GetText(node, "CssStyle");
                    }
                }
                catch { }
            }
            #endregion
            StringBuilder builder = new StringBuilder();

            #region 字符定义
            // The three arrays are parallel by index: the key picks the control in the switch, the
            // name fills the label cell and the tip fills the gray span. All three hold 24
            // entries. The loop runs to fieldKeys.Length and indexes the other two by i, so a
            // shorter names or tips array would throw IndexOutOfRangeException. The order here is
            // the row order on the page.
            string[] fieldKeys = new string[] { "ChannelID", "Depth", "SonDepth", "IsOutLink", "OrderField", "MaxNum", "NodeNum", "TitleLen"
                , "OrderType", "Grade", "ShowType", "IconUrl", "ClassName", "TsNum", "ContentLen", "DateFormat"
                , "Cols", "Rows", "PicWidth", "PicHeight", "LinkTarget", "Align", "LinkUrl", "CssStyle" };
            string[] fieldNames = new string[] { "总栏目", "栏目深度", "孙栏目深度", "外部链接", "排序字段", "最大记录数", "节点数", "标题长度"
                , "排序方式", "级别", "栏目类型", "图标地址", "样式名称", "显示条数", "内容长度", "日期格式"
                , "列数", "行数", "图片宽度", "图片高度", "打开方式", "对齐方式", "链接地址", "附加样式" };
            string[] fieldTips = new string[] { "按指定栏目获取数据", "0为不限", "0为不限", "选中则使用外部链接", "", "0为不限", "", "0为不截取"
                , "", "", "", "", "可手动输入或选择", "", "0为不截取", ""
                , "", "", "像素", "像素", "", "", "", "" };
            #endregion

            // Each pass writes one tr with a 145-wide label cell and a second cell spanning three
            // columns. A key with no matching case would still get a row, with an empty control
            // cell.
            for (int i = 0; i < fieldKeys.Length; i++)
            {
                builder.Append("      <tr class=\"tdbg\">\n");
                builder.Append("        <td class=\"tdbg5\" width=\"145\">" + fieldNames[i] + "：</td>\n");
                builder.Append("        <td colspan=\"3\">");
                switch (fieldKeys[i])
                {
                    // The channel value goes to BindListChannel as text. Its output sits between
                    // the fixed "0" option and the closing tag, and the "0" option itself never
                    // carries a selected mark.
                    case "ChannelID":
                        builder.Append("          <select name=\"ChannelID\" id=\"ChannelID\" class=\"input\">\n");
                        builder.Append("          <option value=\"0\">按指定栏目或规则获取节点</option>\n");
                        builder.Append(BindListChannel(channelID.ToString()));
                        builder.Append("                </select>\n");
                        break;
                    case "Depth":
                        builder.Append("          <select name=\"Depth\" id=\"Depth\">\n");
                        builder.Append("            <option value=\"-1\">不限</option>\n");
                        // Options 0 to 20 are marked selected when equal to depth. For example,
                        // depth 3 selects "3". The default -1, or an out-of-range 25, marks
                        // nothing, so the browser shows the first option, "不限" (-1).
                        for (int num = 0; num <= 20; num++)
                        {
                            builder.Append("<option value=\"" + num + "\"" + (num == depth ? " selected" : "") + ">" + num + "</option>\n");
                        }
                        builder.Append("          </select>\n");
                        break;
                    case "SonDepth":
                        builder.Append("          <select name=\"SonDepth\" id=\"SonDepth\">\n");
                        builder.Append("            <option value=\"-1\">不限</option>\n");
                        // Same rule as Depth, applied to sonDepth: any value outside 0 to 20 falls
                        // back to the "不限" option shown first.
                        for (int num = 0; num <= 20; num++)
                        {
                            builder.Append("<option value=\"" + num + "\"" + (num == sonDepth ? " selected" : "") + ">" + num + "</option>\n");
                        }
                        builder.Append("          </select>\n");
                        break;
                    case "IsOutLink":
                        // The box is checked only when the stored text is exactly "1". The posted
                        // field name here is lowercase "isOutLink", so code reading the submitted
                        // form must use that spelling.
                        builder.Append("          <input type=\"checkbox\" name=\"isOutLink\" value=\"1\"" + (isOutLink == "1" ? " checked" : "") + " id=\"isOutLink\">\n");
                        break;
                    case "OrderField":
                        {
                            builder.Append("          <select name=\"OrderField\" id=\"OrderField\">\n");
                            // There is no blank option, so an empty or unknown orderField marks
                            // nothing and the browser shows "ID", the first entry.
                            string[] values = new string[] { "ID", "UpdateTime", "Hits", "Title", "OrderID" };
                            string[] texts = new string[] { "ID", "更新时间", "点击数", "标题", "排序号" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (orderField == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "MaxNum":
                        // The numeric settings are ints, so they are written without encoding.
                        // maxlength 5 limits typing to five characters, for example 99999.
                        builder.Append("<input name=\"MaxNum\" type=\"text\" id=\"MaxNum\" value=\"" + maxNum + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "NodeNum":
                        builder.Append("<input name=\"NodeNum\" type=\"text\" id=\"NodeNum\" value=\"" + nodeNum + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "TitleLen":
                        builder.Append("<input name=\"TitleLen\" type=\"text\" id=\"TitleLen\" value=\"" + titleLen + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "OrderType":
                        {
                            builder.Append("          <select name=\"OrderType\" id=\"OrderType\">\n");
                            // As with OrderField, there is no placeholder, so an unset or
                            // unmatched orderType displays "降序" (desc) first.
                            string[] values = new string[] { "desc", "asc", "rand", "none" };
                            string[] texts = new string[] { "降序", "升序", "随机", "不排序" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (orderType == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "Grade":
                        builder.Append("<input name=\"Grade\" type=\"text\" id=\"Grade\" value=\"" + grade + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "ShowType":
                        {
                            builder.Append("          <select name=\"ShowType\" id=\"ShowType\">\n");
                            // The leading empty option means an unset ShowType shows "--选择类型--"
                            // and posts an empty string. Only "0" and "1" can be matched.
                            builder.Append("            <option value=\"\">--选择类型--</option>\n");
                            string[] values = new string[] { "0", "1" };
                            string[] texts = new string[] { "列表", "单网页" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (showType == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "IconUrl":
                        // Free-text values are HtmlEncoded, so a stored quote becomes &quot; and
                        // stays inside the value attribute.
                        builder.Append("<input name=\"IconUrl\" type=\"text\" id=\"IconUrl\" value=\"" + HttpUtility.HtmlEncode(iconUrl) + "\" size=\"50\" maxlength=\"255\">\n");
                        break;
                    case "ClassName":
                        {
                            builder.Append("<input name=\"ClassName\" type=\"text\" id=\"ClassName\" value=\"" + HttpUtility.HtmlEncode(className) + "\" size=\"20\" maxlength=\"50\">");
                            builder.Append("&nbsp;");
                            // The list only copies the chosen value into the ClassName text box,
                            // through document.myform, which relies on the enclosing form being
                            // named myform. The text box holds the real value. With no blank
                            // option, a custom class marks no option and the list shows "list"
                            // while the box keeps the custom text.
                            builder.Append("<select name=\"ClassNameList\" onChange=\"document.myform.ClassName.value=this.value;\">\n");
                            string[] values = new string[] { "list", "title", "fred", "gray" };
                            string[] texts = new string[] { "list", "title", "fred", "gray" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (className == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("</select>");
                            builder.Append("\n");
                        }
                        break;
                    case "TsNum":
                        builder.Append("<input name=\"TsNum\" type=\"text\" id=\"TsNum\" value=\"" + TsNum + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "ContentLen":
                        builder.Append("<input name=\"ContentLen\" type=\"text\" id=\"ContentLen\" value=\"" + contentLen + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "DateFormat":
                        {
                            builder.Append("          <select name=\"DateFormat\" id=\"DateFormat\">\n");
                            builder.Append("            <option value=\"\">--选择格式--</option>\n");
                            // The format strings are stored and matched literally, and no date is
                            // formatted here. The values come from a fixed array, so they are
                            // written unencoded.
                            string[] values = new string[] { "yyyy-MM-dd", "MM-dd", "yyyy年MM月dd日" };
                            string[] texts = new string[] { "yyyy-MM-dd", "MM-dd", "yyyy年MM月dd日" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (dateFormat == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "Cols":
                        builder.Append("<input name=\"Cols\" type=\"text\" id=\"Cols\" value=\"" + cols + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "Rows":
                        builder.Append("<input name=\"Rows\" type=\"text\" id=\"Rows\" value=\"" + rows + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "PicWidth":
                        builder.Append("<input name=\"PicWidth\" type=\"text\" id=\"PicWidth\" value=\"" + picWidth + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "PicHeight":
                        builder.Append("<input name=\"PicHeight\" type=\"text\" id=\"PicHeight\" value=\"" + picHeight + "\" size=\"8\" maxlength=\"5\">\n");
                        break;
                    case "LinkTarget":
                        {
                            builder.Append("          <select name=\"LinkTarget\" id=\"LinkTarget\">\n");
                            builder.Append("            <option value=\"\">--选择打开方式--</option>\n");
                            // These are HTML link target names. An unset value leaves the
                            // "--选择打开方式--" placeholder showing and posts an empty string.
                            string[] values = new string[] { "_self", "_blank", "_parent" };
                            string[] texts = new string[] { "本窗口", "新窗口", "父窗口" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (linkTarget == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "Align":
                        {
                            builder.Append("          <select name=\"Align\" id=\"Align\">\n");
                            builder.Append("            <option value=\"\">--选择对齐方式--</option>\n");
                            // Works the same as LinkTarget: any stored value outside these four
                            // keeps the empty placeholder displayed.
                            string[] values = new string[] { "left", "center", "right", "justify" };
                            string[] texts = new string[] { "左对齐", "居中", "右对齐", "两端对齐" };
                            for (int j = 0; j < values.Length; j++)
                            {
                                builder.Append("<option value=\"" + values[j] + "\"" + (align == values[j] ? " selected" : "") + ">" + texts[j] + "</option>\n");
                            }
                            builder.Append("          </select>\n");
                        }
                        break;
                    case "LinkUrl":
                        // LinkUrl and CssStyle are free text, so they are encoded the same way as
                        // IconUrl. maxlength 255 caps what can be typed.
                        builder.Append("          <input name=\"LinkUrl\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(linkUrl) + "\" size=\"50\" maxlength=\"255\" id=\"LinkUrl\">\n");
                        break;
                    case "CssStyle":
                        builder.Append("          <input name=\"CssStyle\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(cssStyle) + "\" size=\"50\" maxlength=\"255\" id=\"CssStyle\">\n");
                        break;
                }
                // The tip is appended for every row, even when it is empty, which gives an empty
                // gray span. Tips come from the fixed array and are not encoded.
                builder.Append(" <span class=\"gray\">" + fieldTips[i] + "</span>");
                builder.Append("</td>\n");
                builder.Append("      </tr>\n");
            }
            // The result is only the tr markup, with no table or form element around it. The page
            // places it inside its own table and form named myform.
            return builder.ToString();
        }
    }
}
