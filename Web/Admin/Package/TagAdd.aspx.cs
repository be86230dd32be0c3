/*
 * Backs the admin form that adds or edits one tag. Page_Init checks the "tag" permission before
 * either handler runs. On first load the page fills the target dropdown and, when an id is given,
 * copies the stored tag into the form. On submit it writes the tag through the Tag data layer,
 * then refreshes its WebSiteDictionary entry.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using Common;
using Data;
using Entity;
using WebSite;

namespace Web.Admin.Package
{
    public partial class TagAdd : ManageBasePage
    {
        /// <summary>
        /// Both branches demand the same "tag" permission, so adding and editing are gated alike.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //验证管理员是否已经登陆
            if (CMSRequest.GetQueryInt("id") >= 1)
            {
                CheckPower("tag");
            }
            else
            {
                CheckPower("tag");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Entity.TagInfo tags = null;

            // Fill controls only on first load, because on postback this would add the two target
            // items again and overwrite what the user typed.
            if (Page.IsPostBack == false)
            {
                int tag_id = CMSRequest.GetInt("id");

                ddlTagTarget.Items.Add(new ListItem("原窗口", "_self"));
                ddlTagTarget.Items.Add(new ListItem("新窗口", "_blank"));

                // A nonzero id means edit mode: the stored tag fills the form, and BtnName takes
                // the edit label that then titles both the heading and the button.
                if (tag_id != 0)
                {
                    tags = Data.Tag.Tag_GetModel(tag_id);
                    if (tags == null)
                    {
                        PrintError("没有找到该标签", Page.Request.UrlReferrer.ToString(), true);
                        return;
                    }
                    txbTagName.Text = tags.TagName;

                    txbTagTitle.Text = tags.TagTitle;

                    txbTagLink.Text = tags.TagLink;

                    txbTagCount.Text = tags.TagCount.ToString();

                    ddlTagTarget.SelectedValue = tags.TagTarget;

                    BtnName = "修改";
                }
                else
                {
                    litJs.Text = "<script>var lorledor_title='" + txbTagName.ClientID + "';var lorledor_titleCn='" + txbTagTitle.ClientID + "';var lorledor_class='" + txbTagTitle.ClientID + "';</script>";
                }

                litActionName.Text = BtnName + "标签";

                lnbBtn.Text = BtnName;
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int tag_id = CMSRequest.GetQueryInt("id");
            Entity.TagInfo tags = null;

            if (txbTagName.Text.Trim() == "")
            {
                PrintErrorGoBack("标签名不能为空", false);
                return;
            }

            tags = new Entity.TagInfo();

            // Edit mode swaps the blank entity for the stored one, so fields not on the form keep
            // their saved values. The dictionary entry under the old language and name is dropped
            // first, so a renamed tag leaves no stale key once Update_Tag stores it again.
            if (tag_id != 0)
            {//修改
                tags = Data.Tag.Tag_GetModel(tag_id);

                if (tags == null)
                {
                    PrintErrorGoBack("错误的ID", false);
                    return;
                }

                WebSiteDictionary.Remove_Tag(tags.Language_Id, tags.TagName);
            }

            // Only new tags get a creation time, so an edited tag keeps its loaded one.
            if (tag_id == 0) tags.Addtime = System.DateTime.Now;

            tags.TagName = txbTagName.Text;

            tags.TagTitle = txbTagTitle.Text;

            tags.TagLink = txbTagLink.Text;

            tags.TagCount = Utils.StrToInt(txbTagCount.Text, 1);

            tags.TagTarget = ddlTagTarget.SelectedValue;

            if (tag_id == 0)
            {//添加数据
                tags.WebGroup_Id = ManageBasePage.Get_WebGroupId();

                tags.Language_Id = ManageBasePage.Get_LanguageId();
                // New tags go last within their language and web group: if the highest Order_Id
                // there is 4, this tag gets 5.
                tags.Order_Id = Tag.Tag_GetMaxOrderID("Language_Id=" + tags.Language_Id + " and WebGroup_Id=" + tags.WebGroup_Id) + 1;
                tags.ID = Tag.Tag_Add(tags);

                // A non-positive id from Tag_Add counts as a failed insert, so the dictionary is
                // left unchanged.
                if (tags.ID <= 0)
                {
                    PrintErrorGoBack("添加失败", false);
                    return;
                }

                WebSiteDictionary.Update_Tag(tags);

                PrintOk("添加成功！", "TagList.aspx", false);
                return;

            }
            else
            {//更新数据
                if (Tag.Tag_Update(tags) <= 0)
                {
                    PrintErrorGoBack("修改失败", false);
                    return;
                }

                WebSiteDictionary.Update_Tag(tags);

                PrintOk("修改成功！", "TagList.aspx", false);
                return;
            }
        }
    }
}
