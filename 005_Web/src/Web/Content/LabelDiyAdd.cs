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
            typeAList = Utils.GetFormInt("lblType");
            isTreeAList = Utils.GetFormInt("lblIsTree", -1);
            columnIdAList = Utils.GetFormInt("lblColumnID", -1);
            originAList = Utils.GetFormInt("lblOrigin");
            idAList = Utils.GetFormInt("lblID");
            numAList = Utils.GetFormInt("lblNum");
            imgWidthAList = Utils.GetFormInt("lblImgWidth");
            imgHeightAList = Utils.GetFormInt("lblImgHeight");
            titleLenAList = Utils.GetFormInt("lblTitleLen");
            contentLenAList = Utils.GetFormInt("lblContentLen");
            summaryLenAList = Utils.GetFormInt("lblSummaryLen");
            descLenAList = Utils.GetFormInt("lblDescLen");
            dateLenAList = Utils.GetFormInt("lblDateLen");
            classCssAList = Utils.GetFormString("lblClassCss");
            propertyAList = Utils.GetFormString("lblProperty");
            newMarkAList = Utils.GetFormString("lblNewMark");
            dateFormatAList = Utils.GetFormString("lblDateFormat");
            linkHrefAList = Utils.GetFormString("lblLinkHref");
            imgUrlAList = Utils.GetFormString("lblImgUrl");
            targetAList = Utils.GetFormString("lblTarget");
            extend1AList = Utils.GetFormString("lblExtend1");
            extend2AList = Utils.GetFormString("lblExtend2");
            extend3AList = Utils.GetFormString("lblExtend3");
            extend4AList = Utils.GetFormString("lblExtend4");
            extend5AList = Utils.GetFormString("lblExtend5");
            extend6AList = Utils.GetFormString("lblExtend6");
            extend7AList = Utils.GetFormString("lblExtend7");
            extend8AList = Utils.GetFormString("lblExtend8");
            htmlAList = Utils.GetFormString("lblHtml");

			var xmlExtender = new XmlDocumentExtender();
            var node = xmlExtender.InsertRootNode("config");

            xmlExtender.AppendChildElementByNameValue(ref node, "lblType", typeAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblIsTree", isTreeAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblColumnID", columnIdAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblOrigin", originAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblID", idAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblNum", numAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblImgWidth", imgWidthAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblImgHeight", imgHeightAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblTitleLen", titleLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblContentLen", contentLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblSummaryLen", summaryLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblDescLen", descLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblDateLen", dateLenAList.ToString(), false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblClassCss", classCssAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblProperty", propertyAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblNewMark", newMarkAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblDateFormat", dateFormatAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblLinkHref", linkHrefAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblImgUrl", imgUrlAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblTarget", targetAList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend1", extend1AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend2", extend2AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend3", extend3AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend4", extend4AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend5", extend5AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend6", extend6AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend7", extend7AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblExtend8", extend8AList, false);
            xmlExtender.AppendChildElementByNameValue(ref node, "lblHtml", htmlAList, true);

            //生成标签代码
            node = xmlExtender.InsertNode("template");
            var sCode = new StringBuilder();
            sCode.Append("{label:diy");
            if (typeAList > 0)
            {
                sCode.Append(" type=" + typeAList);
            }
            if (isTreeAList > 0)
            {
                sCode.Append(" istree=" + isTreeAList);
            }
            if (columnIdAList > 0)
            {
                sCode.Append(" columnid=" + columnIdAList);
            }
            if (originAList > 0)
            {
                sCode.Append(" origin=" + originAList);
            }
            if (idAList > 0)
            {
                sCode.Append(" id=" + idAList);
            }
            if (numAList > 0)
            {
                sCode.Append(" num=" + numAList);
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
                sCode.Append(" desclen=" + descLenAList);
            }
            if (dateLenAList > 0)
            {
                sCode.Append(" datelen=" + dateLenAList);
            }
            if (!string.IsNullOrEmpty(classCssAList))
            {
                sCode.Append(" classcss=" + classCssAList);
            }
            if (!string.IsNullOrEmpty(propertyAList))
            {
                sCode.Append(" property=" + propertyAList);
            }
            if (!string.IsNullOrEmpty(newMarkAList))
            {
                sCode.Append(" newmark=" + newMarkAList);
            }
            if (!string.IsNullOrEmpty(dateFormatAList))
            {
                sCode.Append(" dateformat=" + dateFormatAList);
            }
            if (!string.IsNullOrEmpty(linkHrefAList))
            {
                sCode.Append(" linkhref=" + linkHrefAList);
            }
            if (!string.IsNullOrEmpty(imgUrlAList))
            {
                sCode.Append(" imgurl=" + imgUrlAList);
            }
            if (!string.IsNullOrEmpty(targetAList))
            {
                sCode.Append(" target=" + targetAList);
            }
            if (!string.IsNullOrEmpty(extend1AList))
            {
                sCode.Append(" extend1=" + extend1AList);
            }
            if (!string.IsNullOrEmpty(extend2AList))
            {
                sCode.Append(" extend2=" + extend2AList);
            }
            if (!string.IsNullOrEmpty(extend3AList))
            {
                sCode.Append(" extend3=" + extend3AList);
            }
            if (!string.IsNullOrEmpty(extend4AList))
            {
                sCode.Append(" extend4=" + extend4AList);
            }
            if (!string.IsNullOrEmpty(extend5AList))
            {
                sCode.Append(" extend5=" + extend5AList);
            }
            if (!string.IsNullOrEmpty(extend6AList))
            {
                sCode.Append(" extend6=" + extend6AList);
            }
            if (!string.IsNullOrEmpty(extend7AList))
            {
                sCode.Append(" extend7=" + extend7AList);
            }
            if (!string.IsNullOrEmpty(extend8AList))
            {
                sCode.Append(" extend8=" + extend8AList);
            }
            sCode.Append("}");
            if (!string.IsNullOrEmpty(htmlAList))
            {
                sCode.Append(htmlAList);
            }
            sCode.Append("{/label:diy}");

            xmlExtender.AppendChildElementByNameValue(ref node, "lblCode", sCode.ToString(), true);
		
			return xmlExtender.OuterXml();
		}
		
		#endregion
	}
}
