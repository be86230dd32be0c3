/*
 * Lets a user who passes CheckCreatorPower view and edit the filter settings, which are a filter
 * string and an in-use flag. On first load the stored config fills the form. On click the stored
 * config, or a new one if none exists, takes the form values and is saved. A failed save shows an
 * error and stops. A successful save resets the in-memory config and the site filter dictionary,
 * then shows a success message pointing back to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using Config;

namespace Web.Admin.Sys
{
    public class Filter : ManageBasePage
    {
        protected HtmlForm Form1;
        protected CheckBox chbIsUsed;
        protected TextBox txbFilter;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckCreatorPower();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The form is filled only on first load so a postback keeps the user's edits, and
                // a null config leaves both fields at their defaults.
                FilterConfigInfo fc = FilterConfig.GetConfig();
                if (fc != null)
                {
                    txbFilter.Text = fc.Filterstring;
                    chbIsUsed.Checked = fc.Isused;
                }
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            FilterConfigInfo fc = FilterConfig.GetConfig();
            if (fc == null)
            {
                fc = new FilterConfigInfo();
            }

            fc.Isused = chbIsUsed.Checked;
            fc.Filterstring = txbFilter.Text;
            // Returning here skips both resets, so the in-memory settings stay unchanged when the
            // file cannot be written.
            if (FilterConfig.SaveConfig(fc) == false)
            {
                PrintErrorGoBack("对于系统文件没有读写权限", false);
                return;
            }

            FilterConfig.ResetRealConfig();
            WebSite.WebSiteDictionary.Reset_Filter();
            PrintOk("系统数据修改成功。", "Filter.aspx", false);
        }
    }
}
