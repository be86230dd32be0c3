/*
 * Backs an admin form that adds or edits one link record, picked by the "id" query value.
 * Page_Init checks the "link" permission for both cases. Page_Load fills the form on the first
 * request only. lnbBtn_Click checks the name and URL, then fills a new or loaded LinkInfo from the
 * controls. It compares the old and new logo paths, saves the record, and records the logo files
 * added and removed under the record's ID.
 */
using System;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web;
using Common;
using Entity;
using Data;

namespace Web.Admin.Package
{
    public partial class LinkAdd : ManageBasePage
    {
        /// <summary>
        /// Adding and editing both need the same "link" permission.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (CMSRequest.GetQueryInt("id") < 1)
            {
                CheckPower("link");
            }
            else
            {
                CheckPower("link");
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on the first request only, so a postback keeps what the user typed and the
            // radio list is not filled twice.
            if (!IsPostBack)
            {
                int id = CMSRequest.GetInt("id");

                rdbType.Items.Add("文字");
                rdbType.Items.Add("图片");

                // An id of 0 means a new record, which starts as the first type option.
                if (id == 0)
                {
                    rdbType.SelectedValue = "文字";
                }
                else
                {
                    LinkInfo info = Link.Link_GetModel(id);
                    if (info == null)
                    {
                        PrintError("该记录已被删除，请刷新返回前台再操作！", Request.UrlReferrer == null ? "" : Request.UrlReferrer.ToString(), true);
                    }

                    txbLinkName.Text = info.LinkName;
                    txbUrl.Text = info.Url;

                    chbIsShow.Checked = info.IsShow;
                    hidLogo.Value = info.Logo;
                    rdbType.SelectedValue = info.Type;

                    // In edit mode the heading and the button both show this label, set just
                    // below.
                    BtnName = "修改";
                }

                litActionName.Text = BtnName + "";
                lnbBtn.Text = "" + BtnName + "";
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = CMSRequest.GetQueryInt("id");
            LinkInfo info = null;
            ArrayList list = null;
            ArrayList list2 = null;

            if (txbLinkName.Text.Trim() == "")
            {
                PrintErrorGoBack("请输入名称", false);
            }

            if (txbUrl.Text.Trim() == "")
            {
                PrintErrorGoBack("请输入网址", false);
            }

            info = new LinkInfo();

            if (id != 0)
            {
                info = Link.Link_GetModel(id);

                if (info == null)
                {
                    PrintErrorGoBack("该记录已被删除，请刷新返回前台再操作！", false);
                }
            }

            list = new ArrayList();
            list2 = new ArrayList();

            // Only new records get an add time, so an edit keeps the original one.
            if (id == 0) info.Addtime = DateTime.Now;

            info.LinkName = txbLinkName.Text;
            info.Url = txbUrl.Text;

            CheckFilesAddOrDel(GetFilePathList(info.Logo), GetFilePathList(hidLogo.Value), ref list, ref list2);

            info.Logo = hidLogo.Value;
            info.Type = rdbType.SelectedValue;
            info.IsShow = chbIsShow.Checked;

            if (id == 0)
            {
                info.Language_Id = Get_LanguageId();
                info.WebGroup_Id = Get_WebGroupId();

                // A new link goes after the highest order in its language and web group. For
                // example, a max of 7 gives an Order_Id of 8.
                int order = Link.Link_GetMaxOrderID("[Language_Id] = " + info.Language_Id + " and [WebGroup_Id] = " + info.WebGroup_Id);
                info.Order_Id = ++order;

                info.ID = Link.Link_Add(info);
                if (info.ID > 0)
                {
                    // Files are logged only after the insert succeeds, because they need the new
                    // ID.
                    Files_Add(list, "add", "" + info.ID + "");
                    Files_Add(list2, "del", "" + info.ID + "");
                    PrintOk("保存成功", "LinkList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("添加失败，请返回重试。", false);
                }
            }
            else
            {
                // A result above 0 counts as a successful update.
                if (Link.Link_Update(info) > 0)
                {
                    Files_Add(list, "add", "" + info.ID + "");
                    Files_Add(list2, "del", "" + info.ID + "");
                    PrintOk("保存成功", "LinkList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("修改失败，请返回重试。", false);
                }
            }
        }
    }
}
