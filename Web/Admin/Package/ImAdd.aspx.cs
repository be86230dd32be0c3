/*
 * Lets an admin create or edit one IM settings record. Page_Init requires the "im" permission. On
 * the first request, Page_Load fills the form from the record named by the "id" query value, if
 * there is one. It also turns the im.xml style catalogue into a script array for the page. On
 * postback, lnbBtn_Click validates the form and compares the stored style value with the posted
 * one to find file paths to add and delete. It then updates or inserts the record, and logs those
 * paths with Files_Add only after the save succeeds.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO.Compression;
using Common;
using Entity;

namespace Web.Admin.Package
{
    public partial class ImAdd : ManageBasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // Both branches check the same "im" permission, so access does not depend on the "gid"
            // value.
            if (Common.CMSRequest.GetQueryInt("gid") >= 1)
            {
                CheckPower("im"); //检查权限
            }
            else
            {
                CheckPower("im"); //检查权限
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 初始化样式路径
                StringBuilder sbIm_Style = new StringBuilder();
                rdbIsShow.Items.Add(new ListItem("显示", "true"));
                rdbIsShow.Items.Add(new ListItem("隐藏", "false"));
                int id = Common.CMSRequest.GetQueryInt("id");
                Entity.ImInfo info;
                // An "id" of 0 (missing or unparsable) means add mode; any other value means edit
                // mode.
                if (id != 0)
                {
                    info = Data.Im.Im_GetModel(id);
                    if (info == null)
                    {
                        PrintError("IM设置不存在！", Request.UrlReferrer.ToString(), true);
                    }
                    txbIm_Name.Text = info.Im_Name;
                    txbIm_Account.Text = info.Im_Account;
                    txbIm_Html.Text = info.Im_Html;
                    hidIm_Style.Value = info.Im_Style;
                    ddlIm_Type.SelectedValue = info.Im_Type;
                    // bool.ToString() gives "True" or "False", so it is lowercased to match the
                    // radio item values.
                    rdbIsShow.SelectedValue = info.IsShow.ToString().ToLower();
                    // The hidden field holds the type that is posted back and saved; the dropdown
                    // only shows it.
                    hidIm_Type.Value = info.Im_Type;
                    txbIm_Alt.Text = info.Im_Alt;
                    BtnName = "修改IM设置";
                }
                else
                {
                    rdbIsShow.SelectedValue = "true";
                }

                XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
                // The catalogue must have an "ims" element with "im" children, each holding
                // "name", "path" and "skins/skin".
                xmlDoc.Load(Common.Utils.GetMapPath("templet/Im/im.xml"));//IM在线窗口的样式Xml

                XmlNodeList imNodes = xmlDoc.GetElementsByTagName("ims");
                if (imNodes.Count < 1)
                {
                    // Returning here skips setting litJs, litActionName and lnbBtn, so those keep
                    // their markup defaults.
                    return;
                }
                imNodes = imNodes[0].SelectNodes("im");

                // Example: one im with name "QQ", skins "a" and "b" and path "p" gives
                // [{name:'qq',skins:['a','b'],url:'p'}]. Only the name is lowercased.
                sbIm_Style.Append("[");
                for (int i = 0; i < imNodes.Count; i++)
                {
                    sbIm_Style.Append("{");
                    sbIm_Style.Append("name:'" + xmlDoc.GetSingleNodeValue(imNodes[i], "name").ToLower() + "',");
                    sbIm_Style.Append("skins:[");

                    XmlNodeList childs = imNodes[i].SelectNodes("skins");
                    if (childs.Count > 0)
                    {
                        childs = childs[0].SelectNodes("skin");
                        for (int j = 0; j < childs.Count; j++)
                        {
                            sbIm_Style.Append("'" + childs[j].InnerText + "'");
                            if (j < childs.Count - 1)
                            {
                                sbIm_Style.Append(",");
                            }
                        }
                    }

                    sbIm_Style.Append("],");
                    sbIm_Style.Append("url:'" + xmlDoc.GetSingleNodeValue(imNodes[i], "path") + "'}");
                    if (i < imNodes.Count - 1)
                    {
                        sbIm_Style.Append(",");
                    }
                }
                sbIm_Style.Append("]");

                // The array text is placed inside double quotes, so the page script receives it as
                // the phxml string.
                litJs.Text = "phxml=\"" + sbIm_Style.ToString() + "\"";
                litActionName.Text = BtnName + "信息";
                lnbBtn.Text = "<span>" + BtnName + "</span>";
                #endregion
            }
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            if (txbIm_Name.Text.Trim() == "")
            {
                PrintErrorGoBack("请输入IM名称", false);
            }

            if (hidIm_Style.Value == "")
            {
                PrintErrorGoBack("请先定义Im皮肤，并保存", false);
            }

            if (hidIm_Type.Value == "")
            {
                PrintErrorGoBack("请先定义Im类型，并保存", false);
            }

            if (txbIm_Account.Text.Trim() == "")
            {
                PrintErrorGoBack("请输入IM服务器账号", false);
            }

            if (txbIm_Html.Text.Trim() == "")
            {
                PrintErrorGoBack("请先定义样式", false);
            }

            int id = Common.CMSRequest.GetQueryInt("id");
            Entity.ImInfo info = new Entity.ImInfo();
            if (id != 0)
            {
                info = Data.Im.Im_GetModel(id);
                if (info == null)
                {
                    PrintErrorGoBack("IM设置不存在！", false);
                }
            }

            System.Collections.ArrayList addList = new System.Collections.ArrayList();
            System.Collections.ArrayList deleteList = new System.Collections.ArrayList();

            info.Im_Account = txbIm_Account.Text;
            info.Im_Html = txbIm_Html.Text;
            info.Im_Name = txbIm_Name.Text;

            CheckFilesAddOrDel(GetFilePathList(info.Im_Style), GetFilePathList(hidIm_Style.Value), ref addList, ref deleteList);

            info.Im_Style = hidIm_Style.Value;
            info.Im_Type = hidIm_Type.Value;
            info.IsShow = (rdbIsShow.SelectedValue == "true");
            // Addtime is set only on insert, so an edit keeps the original creation time.
            if (id == 0) info.Addtime = DateTime.Now;
            info.Im_Alt = txbIm_Alt.Text;

            if (id != 0)
            {
                info.ID = id;
                if (Data.Im.Im_Update(info) > 0)
                {
                    // File changes are logged only after the update reports at least one affected
                    // row, tagged with the record ID.
                    Files_Add(addList, "add", "ID=" + info.ID + ";");
                    Files_Add(deleteList, "del", "ID=" + info.ID + ";");

                    PrintOk("修改成功！<a href=\"ImAdd.aspx?id=" + id + "\">继续修改</a>", "ImList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("修改失败！", false);
                }
            }
            else
            {
                info.WebGroup_Id = Get_WebGroupId();
                info.Language_Id = Get_LanguageId();
                // The order is one past the current maximum in the same language and web group.
                // For example, a maximum of 4 gives 5.
                info.Order_id = Data.Im.Im_GetMaxOrderID("Language_Id=" + info.Language_Id + " and WebGroup_Id=" + info.WebGroup_Id) + 1;
                // Im_Add returns the new ID; a value of 0 or less is treated as failure below.
                info.ID = Data.Im.Im_Add(info);
                if (info.ID > 0)
                {
                    Files_Add(addList, "add", "ID=" + info.ID + ";");
                    Files_Add(deleteList, "del", "ID=" + info.ID + ";");

                    PrintOk("IM设置添加成功！", "ImList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("IM设置添加失败！", false);
                }
            }
        }
    }
}
