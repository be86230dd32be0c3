/*
 * Declares the state of an admin page class derived from ManageBasePage: numeric identifiers, a
 * channel entity, a text buffer, string defaults and typed references to form controls such as
 * drop-downs, text boxes, check boxes, panels and literals, with no logic of its own.
 */
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Config;
using Entity;
using System.Text;
using Common;
using BLL;
namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {
        protected int channelid;
        protected ChannelInfo channelmodel;
        /// <summary>
        /// Created along with each page instance, so the buffer starts empty and non-null for every
        /// request.
        /// </summary>
        protected StringBuilder inputbuilder = new StringBuilder();
        protected string aspxpagetype = ".aspx";
        /// <summary>
        /// Set explicitly to 0, while channelid, contentid and moduleid get the same value from the
        /// int default.
        /// </summary>
        protected int p_id = 0;
        protected string foldertips = "";
        protected int contentid;
        protected int moduleid;

        /// <summary>
        /// None of these control fields is initialized here, so each holds null until something
        /// assigns it.
        /// </summary>
        protected Literal litHead;
        protected HtmlForm Form1;
        protected DropDownList ddlChannel_id;
        protected Panel panTips;
        protected TextBox txbChannel_Name;
        protected TextBox txbIndex;
        protected Panel panContentValue;
        protected Literal litInputHtml;
        protected TextBox txbPageTitle;
        protected TextBox txbKeywords;
        protected TextBox txbDescription;
        protected RadioButtonList rdbPageType;
        protected Literal litFolderTips;
        protected TextBox txbPageName;
        protected Literal litAspxPageType;
        protected CheckBox chbIsShow;
        protected CheckBox chbIsOutUrl;
        protected TextBox txbOutUrl;
        protected TextBox txbTemplate;
        protected Literal litModuleJs;
        protected LinkButton lnbBtn;
        protected Literal litReturn;

    }
}
