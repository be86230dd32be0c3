/*
 * Turns a posted channel-label form into an XML string. It reads thirteen integer fields and
 * eleven text fields from the request through Help and writes each one as a child element of a
 * Channels root. It then adds a where element that repeats only the values that are set, as a
 * bracketed list of Name=value pairs. The caller gets the result as the returned OuterXml.
 */
using Common;
using Entity;
using System.Text;
using System.Xml;

namespace Web.Admin.Content
{
    public partial class LabelDiyAdd : ManageBasePage
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetChannelPost()
        {
            // The locals do not match the fields they hold; for example, n_title_count holds
            // ChannelID and n_xMin_count holds PicHeight. Map each one by the form read below, not
            // by its name.
            int n_title_count = 0, n_title_type = 0, n_content_type = 0, n_content_count = 0, n_left_count = 0, n_left_type = 0, n_right_count = 0, n_right_type = 0, n_userid_count = 0, n_signid_count = 0, n_adddate_count = 0, n_address_count = 0, n_xMin_count = 0;
            string n_title = "", n_content = "", n_userid = "", n_signid = "", n_photos = "", n_left = "", n_right = "", n_address = "", n_xMin = "", n_yMin = "", n_rchinfo = "";

            n_title_count = Help.GetFormInt("ChannelID");
            // Depth and SonDepth pass -1 as a second argument, and the other reads pass none.
            // Either way, the where text later drops any value that is not above zero, so both -1
            // and 0 leave the key out.
            n_title_type = Help.GetFormInt("Depth", -1);
            n_content_type = Help.GetFormInt("SonDepth", -1);
            n_content_count = Help.GetFormInt("MaxNum");
            n_left_count = Help.GetFormInt("NodeNum");
            n_left_type = Help.GetFormInt("TitleLen");
            n_right_count = Help.GetFormInt("Grade");
            n_right_type = Help.GetFormInt("TsNum");
            n_userid_count = Help.GetFormInt("ContentLen");
            n_signid_count = Help.GetFormInt("Cols");
            n_adddate_count = Help.GetFormInt("Rows");
            n_address_count = Help.GetFormInt("PicWidth");
            n_xMin_count = Help.GetFormInt("PicHeight");

            // Each raw form value is cast to string. A null result stays null through the cast and
            // counts as empty in the string.IsNullOrEmpty checks, but it is still passed to the
            // element writer.
            n_title = (string)Help.GetForm("isOutLink");
            n_content = (string)Help.GetForm("OrderField");
            n_userid = (string)Help.GetForm("OrderType");
            n_signid = (string)Help.GetForm("ShowType");
            n_photos = (string)Help.GetForm("IconUrl");
            n_left = (string)Help.GetForm("ClassName");
            n_right = (string)Help.GetForm("DateFormat");
            n_address = (string)Help.GetForm("LinkTarget");
            n_xMin = (string)Help.GetForm("Align");
            n_yMin = (string)Help.GetForm("LinkUrl");
            n_rchinfo = (string)Help.GetForm("CssStyle");

            // Children appear in call order, which matches the order of the reads above. The form
            // field isOutLink is written under the element name IsOutLink.
            XmlDocumentExtender oXmlDE = new XmlDocumentExtender();
            XmlNode xnTemp = oXmlDE.AppendRootElement("Channels");
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "ChannelID", n_title_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "Depth", n_title_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "SonDepth", n_content_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "MaxNum", n_content_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "NodeNum", n_left_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "TitleLen", n_left_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "Grade", n_right_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "TsNum", n_right_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "ContentLen", n_userid_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "Cols", n_signid_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "Rows", n_adddate_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "PicWidth", n_address_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "PicHeight", n_xMin_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "IsOutLink", n_title, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "OrderField", n_content, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "OrderType", n_userid, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "ShowType", n_signid, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "IconUrl", n_photos, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "ClassName", n_left, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "DateFormat", n_right, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "LinkTarget", n_address, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "Align", n_xMin, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "LinkUrl", n_yMin, false);
            // CssStyle is the only field element that passes true as the last argument; the where
            // element below also passes true.
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "CssStyle", n_rchinfo, true);

            // Every append passes xnTemp by ref, so a call may reassign it. Looking up Channels
            // again makes sure the where element goes under the root.
            xnTemp = oXmlDE.SelectSingleNode("Channels");
            StringBuilder sCondition = new StringBuilder();
            // Each integer key is added only when it is positive, and each text key only when it
            // is non-empty. Keys always come in the fixed order below, and each pair starts with
            // one space.
            sCondition.Append("[");
            if (n_title_count > 0)
            {
                sCondition.Append(" ChannelID=" + n_title_count);
            }
            if (n_title_type > 0)
            {
                sCondition.Append(" Depth=" + n_title_type);
            }
            if (n_content_type > 0)
            {
                sCondition.Append(" SonDepth=" + n_content_type);
            }
            if (n_content_count > 0)
            {
                sCondition.Append(" MaxNum=" + n_content_count);
            }
            if (n_left_count > 0)
            {
                sCondition.Append(" NodeNum=" + n_left_count);
            }
            if (n_left_type > 0)
            {
                sCondition.Append(" TitleLen=" + n_left_type);
            }
            if (n_right_count > 0)
            {
                sCondition.Append(" Grade=" + n_right_count);
            }
            if (n_right_type > 0)
            {
                sCondition.Append(" TsNum=" + n_right_type);
            }
            if (n_userid_count > 0)
            {
                sCondition.Append(" ContentLen=" + n_userid_count);
            }
            if (n_signid_count > 0)
            {
                sCondition.Append(" Cols=" + n_signid_count);
            }
            if (n_adddate_count > 0)
            {
                sCondition.Append(" Rows=" + n_adddate_count);
            }
            if (n_address_count > 0)
            {
                sCondition.Append(" PicWidth=" + n_address_count);
            }
            if (n_xMin_count > 0)
            {
                sCondition.Append(" PicHeight=" + n_xMin_count);
            }
            if (!string.IsNullOrEmpty(n_title))
            {
                sCondition.Append(" IsOutLink=" + n_title);
            }
            if (!string.IsNullOrEmpty(n_content))
            {
                sCondition.Append(" OrderField=" + n_content);
            }
            if (!string.IsNullOrEmpty(n_userid))
            {
                sCondition.Append(" OrderType=" + n_userid);
            }
            if (!string.IsNullOrEmpty(n_signid))
            {
                sCondition.Append(" ShowType=" + n_signid);
            }
            if (!string.IsNullOrEmpty(n_photos))
            {
                sCondition.Append(" IconUrl=" + n_photos);
            }
            if (!string.IsNullOrEmpty(n_left))
            {
                sCondition.Append(" ClassName=" + n_left);
            }
            if (!string.IsNullOrEmpty(n_right))
            {
                sCondition.Append(" DateFormat=" + n_right);
            }
            if (!string.IsNullOrEmpty(n_address))
            {
                sCondition.Append(" LinkTarget=" + n_address);
            }
            if (!string.IsNullOrEmpty(n_xMin))
            {
                sCondition.Append(" Align=" + n_xMin);
            }
            if (!string.IsNullOrEmpty(n_yMin))
            {
                sCondition.Append(" LinkUrl=" + n_yMin);
            }
            // One space separates the pairs from the CssStyle text, which is added raw with no
            // key. For ChannelID=5, MaxNum=10, OrderField=id and CssStyle color:red, the result is
            // "[ ChannelID=5 MaxNum=10 OrderField=id color:red]". With nothing set, the result is
            // "[ ]".
            sCondition.Append(" ");
            if (!string.IsNullOrEmpty(n_rchinfo))
            {
                sCondition.Append(n_rchinfo);
            }
            sCondition.Append("]");
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "where", sCondition.ToString(), true);
            // Returns the markup of the whole document as one string, including the root, its
            // field children and the where element.
            return oXmlDE.OuterXml;
        }
    }
}
