using Common;
using Entity;
using System.Text;
using System.Xml;

namespace Web.Admin.Content
{
    public partial class LabelDiyAdd : ManageBasePage
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetChannelPost()
        {
            int n_title_count = 0, n_title_type = 0, n_content_type = 0, n_content_count = 0, n_left_count = 0, n_left_type = 0, n_right_count = 0, n_right_type = 0, n_userid_count = 0, n_signid_count = 0, n_adddate_count = 0, n_address_count = 0, n_xMin_count = 0;
            string n_title = "", n_content = "", n_userid = "", n_signid = "", n_photos = "", n_left = "", n_right = "", n_address = "", n_xMin = "", n_yMin = "", n_rchinfo = "";

            n_title_count = Help.GetFormInt("title_count");
            n_title_type = Help.GetFormInt("title_type", -1);
            n_content_type = Help.GetFormInt("content_type", -1);
            n_content_count = Help.GetFormInt("content_count");
            n_left_count = Help.GetFormInt("left_count");
            n_left_type = Help.GetFormInt("left_type");
            n_right_count = Help.GetFormInt("right_count");
            n_right_type = Help.GetFormInt("right_type");
            n_userid_count = Help.GetFormInt("userid_count");
            n_signid_count = Help.GetFormInt("signid_count");
            n_adddate_count = Help.GetFormInt("adddate_count");
            n_address_count = Help.GetFormInt("address_count");
            n_xMin_count = Help.GetFormInt("xMin_count");

            n_title = (string)Help.GetForm("title");
            n_content = (string)Help.GetForm("content");
            n_userid = (string)Help.GetForm("userid");
            n_signid = (string)Help.GetForm("signid");
            n_photos = (string)Help.GetForm("photos");
            n_left = (string)Help.GetForm("left");
            n_right = (string)Help.GetForm("right");
            n_address = (string)Help.GetForm("address");
            n_xMin = (string)Help.GetForm("xMin");
            n_yMin = (string)Help.GetForm("yMin");
            n_rchinfo = (string)Help.GetForm("rchinfo");

            XmlDocumentExtender oXmlDE = new XmlDocumentExtender();
            XmlNode xnTemp = oXmlDE.AppendRootElement("label");
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "title_count", n_title_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "title_type", n_title_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "content_type", n_content_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "content_count", n_content_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "left_count", n_left_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "left_type", n_left_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "right_count", n_right_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "right_type", n_right_type.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "userid_count", n_userid_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "signid_count", n_signid_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "adddate_count", n_adddate_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "address_count", n_address_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "xMin_count", n_xMin_count.ToString(), false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "title", n_title, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "content", n_content, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "userid", n_userid, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "signid", n_signid, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "photos", n_photos, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "left", n_left, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "right", n_right, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "address", n_address, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "xMin", n_xMin, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "yMin", n_yMin, false);
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "rchinfo", n_rchinfo, true);

            xnTemp = oXmlDE.SelectSingleNode("label");
            StringBuilder sCondition = new StringBuilder();
            sCondition.Append("[");
            if (n_title_count > 0)
            {
                sCondition.Append(" title_count=" + n_title_count);
            }
            if (n_title_type > 0)
            {
                sCondition.Append(" title_type=" + n_title_type);
            }
            if (n_content_type > 0)
            {
                sCondition.Append(" content_type=" + n_content_type);
            }
            if (n_content_count > 0)
            {
                sCondition.Append(" content_count=" + n_content_count);
            }
            if (n_left_count > 0)
            {
                sCondition.Append(" left_count=" + n_left_count);
            }
            if (n_left_type > 0)
            {
                sCondition.Append(" left_type=" + n_left_type);
            }
            if (n_right_count > 0)
            {
                sCondition.Append(" right_count=" + n_right_count);
            }
            if (n_right_type > 0)
            {
                sCondition.Append(" right_type=" + n_right_type);
            }
            if (n_userid_count > 0)
            {
                sCondition.Append(" userid_count=" + n_userid_count);
            }
            if (n_signid_count > 0)
            {
                sCondition.Append(" signid_count=" + n_signid_count);
            }
            if (n_adddate_count > 0)
            {
                sCondition.Append(" adddate_count=" + n_adddate_count);
            }
            if (n_address_count > 0)
            {
                sCondition.Append(" address_count=" + n_address_count);
            }
            if (n_xMin_count > 0)
            {
                sCondition.Append(" xMin_count=" + n_xMin_count);
            }
            if (!string.IsNullOrEmpty(n_title))
            {
                sCondition.Append(" title=" + n_title);
            }
            if (!string.IsNullOrEmpty(n_content))
            {
                sCondition.Append(" content=" + n_content);
            }
            if (!string.IsNullOrEmpty(n_userid))
            {
                sCondition.Append(" userid=" + n_userid);
            }
            if (!string.IsNullOrEmpty(n_signid))
            {
                sCondition.Append(" signid=" + n_signid);
            }
            if (!string.IsNullOrEmpty(n_photos))
            {
                sCondition.Append(" photos=" + n_photos);
            }
            if (!string.IsNullOrEmpty(n_left))
            {
                sCondition.Append(" left=" + n_left);
            }
            if (!string.IsNullOrEmpty(n_right))
            {
                sCondition.Append(" right=" + n_right);
            }
            if (!string.IsNullOrEmpty(n_address))
            {
                sCondition.Append(" address=" + n_address);
            }
            if (!string.IsNullOrEmpty(n_xMin))
            {
                sCondition.Append(" xMin=" + n_xMin);
            }
            if (!string.IsNullOrEmpty(n_yMin))
            {
                sCondition.Append(" yMin=" + n_yMin);
            }
            sCondition.Append(" ");
            if (!string.IsNullOrEmpty(n_rchinfo))
            {
                sCondition.Append(n_rchinfo);
            }
            sCondition.Append("]");
            oXmlDE.AppendChildElementByNameValue(ref xnTemp, "where", sCondition.ToString(), true);
            return oXmlDE.OuterXml;
        }
    }
}
