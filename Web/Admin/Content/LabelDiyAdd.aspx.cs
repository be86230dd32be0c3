/*
 * Code-behind for an admin page that creates or edits a custom label of one of three kinds:
 * listdiy, nodediy or Contentdiy. On first load, Page_Load picks the kind and shows one of two
 * panels: a raw XML text box for listdiy, or generated input HTML for the other two kinds. On
 * postback, lnbBtn_Click checks the name, rejects duplicates within the current site and language,
 * builds LblXml for the label's kind, and then updates or adds the record through LabelData.
 * Whether the request edits or adds is decided only by the "id" query value.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Entity;
using Common;
using Data;

namespace Web.Admin.Content
{
    public partial class LabelDiyAdd : ManageBasePage
    {
        protected string type;
        protected Literal litActionName;
        protected Literal litTopReturn;
        protected HtmlForm Form1;
        protected TextBox txbLblName;
        protected Panel panDiy;
        protected TextBox txbLblXml;
        protected Panel panHtml;
        protected Literal litInputHtml;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

        /// <summary>
        /// A positive id needs the modify permission, and anything else needs the add permission,
        /// so the check runs before either Page_Load or the click handler.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (RequestInt("id") >= 1)
            {
                CheckPower("LabelModify");
            }
            else
            {
                CheckPower("LabelAdd");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback the controls keep their state from the first render, so nothing is
            // rebuilt.
            if (IsPostBack)
            {
                return;
            }

            string strModel = "";
            int lid = RequestInt("id");
            type = (string)GetRequest("type");
            // The match is case-sensitive, so any value outside these three spellings becomes
            // "listdiy". For example, "Contentdiy" gives index 2 and is kept, but "contentdiy"
            // gives -1 and falls back.
            string[] TypeArray = { "listdiy", "nodediy", "Contentdiy" };
            int index = Array.IndexOf<string>(TypeArray, type);
            type = index > 2 || index < 0 ? "listdiy" : TypeArray[index];

            // The return links are built from the query type. In edit mode the stored type can
            // differ from it.
            switch (type)
            {
                case "nodediy":
                    litTopReturn.Text = "<a href=\"LabelDiyList.aspx?type=nodediy\">" + GetLang("返回") + "</a>";
                    litReturn.Text = "<a class=\"button\" href=\"LabelDiyList.aspx?type=nodediy\">" + GetLang("返回") + "</a>";
                    break;
                case "Contentdiy":
                    litTopReturn.Text = "<a href=\"LabelDiyList.aspx?type=Contentdiy\">" + GetLang("返回") + "</a>";
                    litReturn.Text = "<a class=\"button\" href=\"LabelDiyList.aspx?type=Contentdiy\">" + GetLang("返回") + "</a>";
                    break;
                case "listdiy":
                    litTopReturn.Text = "<a href=\"LabelDiyList.aspx?type=listdiy\">" + GetLang("返回") + "</a>";
                    litReturn.Text = "<a class=\"button\" href=\"LabelDiyList.aspx?type=listdiy\">" + GetLang("返回") + "</a>";
                    break;
            }

            if (lid != 0)
            {
                LabelInfo row = LabelData.GetLabel(lid);
                if (row == null)
                {
                    PrintError("标签不存在", Request.UrlReferrer.ToString(), true);
                }
                txbLblName.Text = row.LblName;
                // When editing, the stored type replaces the query type, so the panel and the
                // input HTML follow the record and not the URL.
                type = row.LblType;
                if (type == "listdiy")
                {
                    txbLblXml.Text = row.LblXml;
                }

                switch (type)
                {
                    case "Contentdiy":
                        strModel = GetContentInputHtml(row);
                        break;
                    case "nodediy":
                        strModel = GetChannelInputHtml(row);
                        break;
                    case "listdiy":
                        strModel = GetChannelInputHtml(row);
                        break;
                }

                // In add mode BtnName is left as inherited, and it labels both the heading and the
                // button further down.
                BtnName = "修改";
            }
            else
            {
                // A new listdiy label needs no generated HTML, so strModel stays empty and only
                // the XML box is shown.
                switch (type)
                {
                    case "Contentdiy":
                        strModel = GetContentInputHtml(null);
                        break;
                    case "nodediy":
                        strModel = GetChannelInputHtml(null);
                        break;
                }
            }

            if (type == "listdiy")
            {
                panDiy.Visible = true;
                panHtml.Visible = false;
            }
            else
            {
                panDiy.Visible = false;
                panHtml.Visible = true;
                // Only the non-listdiy kinds show strModel. Edited listdiy labels expose their XML
                // through txbLblXml instead.
                litInputHtml.Text = strModel;
            }

            litActionName.Text = BtnName + "标签";
            lnbBtn.Text = "<span>" + BtnName + "</span>";
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbLblName.Text.Trim() == "")
            {
                PrintErrorGoBack("标签名称不能为空", false);
            }

            int lid = RequestInt("id");
            LabelInfo label = new LabelInfo();
            if (lid != 0)
            {
                label = LabelData.GetLabel(lid);
                if (label == null)
                {
                    PrintErrorGoBack("标签不存在", false);
                }
            }

            // This builds a SQL filter that counts other labels with the same name in this site
            // and language. Single quotes are doubled to keep the name inside its literal. For
            // example, the name O'Neil with lid 5, SiteId 3 and LanguageId 1 gives
            // "LblName='O''Neil' and ID<>5 and WebGroup_Id=3 and Language_Id=1", which leaves the
            // label being edited out of the count.
            object[] whereParts = new object[8];
            whereParts[0] = "LblName='";
            whereParts[1] = txbLblName.Text.Trim().Replace("'", "''");
            whereParts[2] = "' and ID<>";
            whereParts[3] = lid;
            whereParts[4] = " and WebGroup_Id=";
            whereParts[5] = SiteId;
            whereParts[6] = " and Language_Id=";
            whereParts[7] = LanguageId;
            if (LabelData.GetCount(string.Concat(whereParts)) > 0)
            {
                PrintErrorGoBack("标签名称已存在", false);
            }

            label.LblName = txbLblName.Text.Trim();
            // Addtime is reset to the current time on every save, edits included.
            label.Addtime = DateTime.Now;

            if (lid != 0)
            {
                // An edit keeps the stored LblType and serialises the posted inputs for that kind.
                // The query type plays no part in it.
                switch (label.LblType)
                {
                    case "listdiy":
                        label.LblXml = txbLblXml.Text;
                        break;
                    case "nodediy":
                        label.LblXml = GetChannelPost();
                        break;
                    case "Contentdiy":
                        label.LblXml = GetContentPost();
                        break;
                }

                if (LabelData.Update(label) <= 0)
                {
                    PrintErrorGoBack("信息修改失败", false);
                    return;
                }

                // After the update succeeds, the page redirects back to this page for the same id.
                PrintOk("页面布局(" + lid.ToString() + ")信息修改成功", "LabelDiyAdd.aspx?id=" + lid.ToString(), false);
                return;
            }

            // A new label takes its kind from the query string, normalised the same way as in
            // Page_Load, so an unknown value is saved as listdiy.
            type = (string)GetRequest("type");
            string[] TypeArray = { "listdiy", "nodediy", "Contentdiy" };
            int index = Array.IndexOf<string>(TypeArray, type);
            type = index > 2 || index < 0 ? "listdiy" : TypeArray[index];
            label.LblType = type;

            switch (type)
            {
                case "listdiy":
                    label.LblXml = txbLblXml.Text;
                    break;
                case "nodediy":
                    label.LblXml = GetChannelPost();
                    break;
                case "Contentdiy":
                    label.LblXml = GetContentPost();
                    break;
            }

            label.Language_Id = LanguageId;
            label.WebGroup_Id = SiteId;
            if (LabelData.Add(label) <= 0)
            {
                PrintErrorGoBack("信息添加失败", false);
                return;
            }

            // The type is URL-encoded before it goes into both the message and the list-page link
            // it redirects to.
            PrintOk("页面布局信息添加成功(" + Server.UrlEncode(label.LblType) + ")", "LabelDiyList.aspx?type=" + Server.UrlEncode(label.LblType), false);
        }
    }
}
