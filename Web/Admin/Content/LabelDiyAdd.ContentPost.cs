/*
 * Reads the label form posted on the admin page and stores every field as a child of a "config"
 * XML root. It then builds a "{label:diy ...}...{/label:diy}" tag string from the same values and
 * stores it as "lblCode" under a "template" node. GetContentPost returns the extender's XML as one
 * string. The config section records all 29 fields whatever their value, but the tag string keeps
 * only integers above zero and non-empty strings, so the two sections can differ for the same
 * post. The form key on each line, not the local's name, links a value to its element and tag
 * attribute.
 */
namespace Web.Admin.Content
{
	using System.Web;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Common;
	using Entity;
	using Config;
	
	public partial class LabelDiyAdd : ManageBasePage
	{
		#region ContentPost 提交数据
		
		/// <summary>
		/// 提交数据
		/// </summary>
		/// <returns>配置XML字符串</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetContentPost()
		{
            // These starting values are all replaced by the form reads below, so each local ends
            // up holding what was read for its form key.
            int typeAList = 0;
            int isTreeAList = 0;
            int columnIdAList = 0;
            int originAList = 0;
            int idAList = 0;
            int numAList = 0;
            int imgWidthAList = 0;
            int imgHeightAList = 0;
            int titleLenAList = 0;
            int contentLenAList = 0;
            int summaryLenAList = 0;
            int descLenAList = 0;
            int dateLenAList = 0;
            string classCssAList = string.Empty;
            string propertyAList = string.Empty;
            string newMarkAList = string.Empty;
            string dateFormatAList = string.Empty;
            string linkHrefAList = string.Empty;
            string imgUrlAList = string.Empty;
            string targetAList = string.Empty;
            string extend1AList = string.Empty;
            string extend2AList = string.Empty;
            string extend3AList = string.Empty;
            string extend4AList = string.Empty;
            string extend5AList = string.Empty;
            string extend6AList = string.Empty;
            string extend7AList = string.Empty;
            string extend8AList = string.Empty;
            string htmlAList = string.Empty;

            //所有表单值
            typeAList = Utils.GetFormInt("ModuleID");
            // ShowNum and ChannelID are the only reads that pass -1 as a second argument. The
            // tag-building tests use > 0, so -1 and 0 both leave the attribute out of the tag,
            // while the config element still records whatever number was read, negative ones
            // included.
            isTreeAList = Utils.GetFormInt("ShowNum", -1);
            columnIdAList = Utils.GetFormInt("ChannelID", -1);
            originAList = Utils.GetFormInt("Skip");
            idAList = Utils.GetFormInt("Days");
            numAList = Utils.GetFormInt("TopNum");
            imgWidthAList = Utils.GetFormInt("ImgWidth");
            imgHeightAList = Utils.GetFormInt("ImgHeight");
            titleLenAList = Utils.GetFormInt("TitleLen");
            contentLenAList = Utils.GetFormInt("ContentLen");
            summaryLenAList = Utils.GetFormInt("SummaryLen");
            // Columns and Cache are read into descLenAList and dateLenAList. The form key on each
            // line is what later names the XML element and the tag attribute.
            descLenAList = Utils.GetFormInt("Columns");
            dateLenAList = Utils.GetFormInt("Cache");
            classCssAList = Utils.GetFormString("CssClass");
            propertyAList = Utils.GetFormString("OrderType");
            newMarkAList = Utils.GetFormString("ShowMore");
            dateFormatAList = Utils.GetFormString("DateFormat");
            linkHrefAList = Utils.GetFormString("MoreText");
            imgUrlAList = Utils.GetFormString("Style");
            targetAList = Utils.GetFormString("Target");
            // The fields from IsPic through Align are kept as strings and not parsed, so the
            // posted text is copied unchanged into both the config element and the tag attribute.
            extend1AList = Utils.GetFormString("IsPic");
            extend2AList = Utils.GetFormString("IsRecommend");
            extend3AList = Utils.GetFormString("IsHot");
            extend4AList = Utils.GetFormString("IsTop");
            extend5AList = Utils.GetFormString("IsColor");
            extend6AList = Utils.GetFormString("ShowDate");
            extend7AList = Utils.GetFormString("ShowTitle");
            extend8AList = Utils.GetFormString("Align");
            htmlAList = Utils.GetFormString("Template");

			// The document starts from a single "config" root. node is passed by ref to each
			// append call, so each following call uses whatever reference the helper leaves in it.
			var xmlExtender = new XmlDocumentExtender();
            var node = xmlExtender.InsertRootNode("config");

            // Integer fields are stored with ToString(), so a zero value still produces an
            // element, such as Skip with text "0". Because every field is appended
            // unconditionally, all 29 elements appear in the config section for every post.
            xmlExtender.AppendChildElementByNameValue(ref node, "ModuleID", typeAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ShowNum", isTreeAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ChannelID", columnIdAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Skip", originAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Days", idAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "TopNum", numAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ImgWidth", imgWidthAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ImgHeight", imgHeightAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "TitleLen", titleLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ContentLen", contentLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "SummaryLen", summaryLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Columns", descLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Cache", dateLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "CssClass", classCssAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "OrderType", propertyAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ShowMore", newMarkAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "DateFormat", dateFormatAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "MoreText", linkHrefAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Style", imgUrlAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Target", targetAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "IsPic", extend1AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "IsRecommend", extend2AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "IsHot", extend3AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "IsTop", extend4AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "IsColor", extend5AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ShowDate", extend6AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "ShowTitle", extend7AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "Align", extend8AList, false);
            // Template is the only config field appended with true as the last argument. The same
            // flag is used again for lblCode, and both of those values carry template markup.
            xmlExtender.AppendChildElementByNameValue(ref node, "Template", htmlAList, true);

            //生成标签代码
            node = xmlExtender.InsertNode("template");
            // node now refers to what InsertNode("template") returned, so lblCode below is added
            // there rather than under config. The tag is assembled one attribute at a time, in a
            // fixed order.
            var sCode = new StringBuilder();
            sCode.Append("{label:diy");
            // Integer attributes are added only when the value is above zero, in lowercase as
            // name=value without quotes. Example: ModuleID 3, ShowNum -1 and TopNum 10, with all
            // other integers at 0, give "{label:diy moduleid=3 topnum=10".
            if (typeAList > 0)
            {
                sCode.Append(" moduleid=" + typeAList);
            }
            if (isTreeAList > 0)
            {
                sCode.Append(" shownum=" + isTreeAList);
            }
            if (columnIdAList > 0)
            {
                sCode.Append(" channelid=" + columnIdAList);
            }
            if (originAList > 0)
            {
                sCode.Append(" skip=" + originAList);
            }
            if (idAList > 0)
            {
                sCode.Append(" days=" + idAList);
            }
            if (numAList > 0)
            {
                sCode.Append(" topnum=" + numAList);
            }
            if (imgWidthAList > 0)
            {
                sCode.Append(" imgwidth=" + imgWidthAList);
            }
            if (imgHeightAList > 0)
            {
                sCode.Append(" imgheight=" + imgHeightAList);
            }
            if (titleLenAList > 0)
            {
                sCode.Append(" titlelen=" + titleLenAList);
            }
            if (contentLenAList > 0)
            {
                sCode.Append(" contentlen=" + contentLenAList);
            }
            if (summaryLenAList > 0)
            {
                sCode.Append(" summarylen=" + summaryLenAList);
            }
            if (descLenAList > 0)
            {
                sCode.Append(" columns=" + descLenAList);
            }
            if (dateLenAList > 0)
            {
                sCode.Append(" cache=" + dateLenAList);
            }
            // String attributes are added only when non-empty, and the text is appended exactly as
            // posted, without quotes.
            if (!string.IsNullOrEmpty(classCssAList))
            {
                sCode.Append(" cssclass=" + classCssAList);
            }
            if (!string.IsNullOrEmpty(propertyAList))
            {
                sCode.Append(" ordertype=" + propertyAList);
            }
            if (!string.IsNullOrEmpty(newMarkAList))
            {
                sCode.Append(" showmore=" + newMarkAList);
            }
            if (!string.IsNullOrEmpty(dateFormatAList))
            {
                sCode.Append(" dateformat=" + dateFormatAList);
            }
            if (!string.IsNullOrEmpty(linkHrefAList))
            {
                sCode.Append(" moretext=" + linkHrefAList);
            }
            if (!string.IsNullOrEmpty(imgUrlAList))
            {
                sCode.Append(" style=" + imgUrlAList);
            }
            if (!string.IsNullOrEmpty(targetAList))
            {
                sCode.Append(" target=" + targetAList);
            }
            if (!string.IsNullOrEmpty(extend1AList))
            {
                sCode.Append(" ispic=" + extend1AList);
            }
            if (!string.IsNullOrEmpty(extend2AList))
            {
                sCode.Append(" isrecommend=" + extend2AList);
            }
            if (!string.IsNullOrEmpty(extend3AList))
            {
                sCode.Append(" ishot=" + extend3AList);
            }
            if (!string.IsNullOrEmpty(extend4AList))
            {
                sCode.Append(" istop=" + extend4AList);
            }
            if (!string.IsNullOrEmpty(extend5AList))
            {
                sCode.Append(" iscolor=" + extend5AList);
            }
            if (!string.IsNullOrEmpty(extend6AList))
            {
                sCode.Append(" showdate=" + extend6AList);
            }
            if (!string.IsNullOrEmpty(extend7AList))
            {
                sCode.Append(" showtitle=" + extend7AList);
            }
            if (!string.IsNullOrEmpty(extend8AList))
            {
                sCode.Append(" align=" + extend8AList);
            }
            // The opening tag is closed before the template body. With no attributes at all, the
            // result still starts with "{label:diy}".
            sCode.Append("}");
            // The Template text becomes the tag body, between the opening and closing tags. An
            // empty template yields the opening tag followed directly by "{/label:diy}".
            if (!string.IsNullOrEmpty(htmlAList))
            {
                sCode.Append(htmlAList);
            }
            // Continuing the earlier example with Template "<li>x</li>", the full code is
            // "{label:diy moduleid=3 topnum=10}<li>x</li>{/label:diy}".
            sCode.Append("{/label:diy}");

            // The finished tag text is the single element this method adds under the template
            // node, next to the config section built from the same post.
            xmlExtender.AppendChildElementByNameValue(ref node, "lblCode", sCode.ToString(), true);
		
			// The returned string comes from the extender's OuterXml, called only after both the
			// config and template sections have been added.
			return xmlExtender.OuterXml();
		}
		
		#endregion
	}
}
