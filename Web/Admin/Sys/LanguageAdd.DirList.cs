/*
 * Builds an admin page that lists the site's folders on first load and, on submit, saves a form,
 * its fields and optionally a channel with seeded content. Page_Load calls InitPage, which calls
 * SetDirList recursively to fill Admin_Top_DirList with every folder under the site root, indented
 * with dashes by depth. OKbtnSubmit_Click saves one form record, then one field record per
 * non-null entry in Fields, all tagged with WebUserID. If the checkbox is ticked and the new form
 * ID is 1 to 6, it also saves a channel whose page names come from the chosen folder. For ID 2 it
 * then adds two content records with fixed values, and for ID 3 one content record per file in an
 * image folder.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Entity;
using System.IO;
namespace Web.Admin.Sys
{
    /// <summary>
    /// 添加版本信息.
    /// </summary>
    public partial class LanguageAdd : ManageBasePage
    {
        #region 页面加载事件
        /// <summary>
        /// The list is built only on the first request, not on postbacks, so a post does not add
        /// the folder entries a second time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    InitPage();
                }
                catch (Exception ee)
                {
                    // An exception while walking the disk stops the listing at that point. Entries
                    // added before it stay in the list, and the message is shown through
                    // WriteErrMsg.
                    WriteErrMsg(ee.Message.ToString());
                }
            }
        }
        #endregion

        #region 初始化页面
        private void InitPage()
        {
            // Server.MapPath("/") gives the physical site root. SetDirList strips this same root
            // from every child path, so the listed paths are relative to the site.
            DirectoryInfo Dir = new DirectoryInfo(Server.MapPath("/"));
            // The root is the only entry with no leading dash.
            Admin_Top_DirList.Items.Add("/");
            // Starting with one dash means first-level folders show as "-name/", and each deeper
            // level adds one more dash.
            SetDirList(Dir, "-");

        }
        //绑定目录
        private void SetDirList(DirectoryInfo ParentDir, string Node)
        {
            // Each call reads only the immediate subfolders and recurses into each one before
            // moving on. Every folder therefore appears directly after its parent, with its own
            // subfolders listed before its next sibling.
            DirectoryInfo[] DirArr = ParentDir.GetDirectories();
            foreach (DirectoryInfo ChildDir in DirArr)
            {
                string ChildPath = "";
                // The root's length is cut off the full path and a slash is added. Example: root
                // "C:\site\" and child "C:\site\news\2020" give "news\2020/", which becomes
                // "news/2020/" on the next line.
                ChildPath = ChildDir.FullName.Substring(Server.MapPath("/").Length) + @"/";
                ChildPath = ChildPath.Replace(@"\", @"/");
                // Items.Add(string) uses the same text for display and value. At the second level
                // this adds "--news/2020/", so SelectedValue later includes the dashes.
                Admin_Top_DirList.Items.Add(Node + ChildPath);
                // Passing Node plus one dash sets the indent for the next level. A third-level
                // folder gets "---".
                SetDirList(ChildDir, Node + "-");
            }
        }
        #endregion

        #region 版本信息 添加提交
        //submit
        protected void OKbtnSubmit_Click(object sender, EventArgs e)
        {
            // Nothing is written when Fields has no entries. The handler shows the error and
            // returns before any form record exists.
            if (Fields.Count <= 0)
            {
                WriteErrMsg("请先添加字段后提交");
                return;
            }
            // FormID stays 0 until Form_Add returns. Its new value then sets the field records'
            // Form_ID and the channel's Module_ID, and it decides which seeding branch runs.
            int FormID = 0;
            #region 添加FORM
            FormInfo formInfo = new Entity.FormInfo();
            formInfo.Name = Form_Name.Text;
            formInfo.Title = Form_Title.Text;
            formInfo.IsShow = Form_Show.SelectedValue.ToInt32();
            formInfo.IsSys = 0;
            formInfo.Data_Table = "";
            formInfo.Module_ID = 0;
            formInfo.Webgroup_id = WebUserID;
            FormID = Data.Form.Form_Add(formInfo);
            #endregion
            #region 添加Field
            // Each non-null entry is copied into a fresh Form_FieldInfo. The entry keeps its own
            // type, display, size and order settings, but Form_ID is set to the new form,
            // Webgroup_id to WebUserID and Language_id to 0. Null entries are skipped.
            foreach (object Item in Fields)
            {
                if (Item != null)
                {
                    Form_FieldInfo form_FieldInfo = new Form_FieldInfo();
                    form_FieldInfo.FieldName = ((Form_FieldInfo)Item).FieldName;
                    form_FieldInfo.FieldType = ((Form_FieldInfo)Item).FieldType;
                    form_FieldInfo.IsShow = ((Form_FieldInfo)Item).IsShow;
                    form_FieldInfo.Tips = ((Form_FieldInfo)Item).Tips;
                    form_FieldInfo.Values = ((Form_FieldInfo)Item).Values;
                    form_FieldInfo.IsNull = ((Form_FieldInfo)Item).IsNull;
                    form_FieldInfo.Height = ((Form_FieldInfo)Item).Height;
                    form_FieldInfo.Width = ((Form_FieldInfo)Item).Width;
                    form_FieldInfo.DateFormat = ((Form_FieldInfo)Item).DateFormat;
                    form_FieldInfo.Form_ID = FormID;
                    form_FieldInfo.Order_ID = ((Form_FieldInfo)Item).Order_ID;
                    form_FieldInfo.Webgroup_id = WebUserID;
                    form_FieldInfo.Language_id = 0;
                    Data.Form_Field.Form_Field_Add(form_FieldInfo);
                }
            }
            #endregion
            #region 自动创建频道
            // No channel or seeded content is created unless the OKbtnSubmit0 checkbox is checked.
            if (OKbtnSubmit0.Checked)
            {

                // Only form IDs 1 through 6 get a channel. Any other value, including 0, skips
                // every seeding step, but the success message further down is still shown.
                if (FormID > 0 && FormID < 7)
                {
                    // The channel starts hidden, not single, and with zero item and child counts.
                    ChannelInfo channelInfo = new ChannelInfo();
                    channelInfo.Name = Form_Name.Text;
                    channelInfo.Title = Form_Title.Text;
                    // The three page names share the selected folder as a prefix. Example: with
                    // "-news/" selected, they become "-news/Default", "-news/Index" and
                    // "-news/Detail".
                    channelInfo.AspxHomeFileName = Admin_Top_DirList.SelectedValue + "Default";
                    channelInfo.AspxListFileName = Admin_Top_DirList.SelectedValue + "Index";
                    channelInfo.AspxDetailFileName = Admin_Top_DirList.SelectedValue + "Detail";
                    channelInfo.P_ID = Admin_Top_P_ID.Value.ToInt32(0);
                    // A parent ID of 0 or unparsable input (ToInt32(0)) leaves NodePath empty. Any
                    // other parent takes its node path from OKbtnSubmit1.
                    channelInfo.NodePath = Admin_Top_P_ID.Value.ToInt32(0) == 0 ? "" : OKbtnSubmit1.Text;
                    channelInfo.Type_Id = Admin_Top_Type_ID.SelectedValue.ToInt32(0);
                    channelInfo.IsLabel = OKbtnSubmit2.Checked;
                    channelInfo.IsShow = false;
                    channelInfo.IsSingleChannel = false;
                    channelInfo.ItemCount = 0;
                    channelInfo.Index = null;
                    // Module_ID links the channel to the form that was just saved.
                    channelInfo.Module_ID = FormID;
                    channelInfo.ChildCount = 0;
                    channelInfo.Language_id = 0;
                    channelInfo.Webgroup_id = WebUserID;
                    // The image branch below reads channelInfo.ID from this same object for each
                    // content record it writes.
                    Data.Channel.Channel_Update(channelInfo);
                    ///添加网站地图分类 公司模块
                    if (FormID.ToString() == "2")
                    {
                        // For form ID 2, a hidden content record is added under the fixed channel
                        // 35. Its title and page title are copied from the channel.
                        Module_ContentInfo module_ContentSiteMap = new Module_ContentInfo();
                        Module_ValueInfo module_ValueInfoSiteMap = new Module_ValueInfo();
                        module_ContentSiteMap.IsPic = false;
                        module_ContentSiteMap.Title = channelInfo.Title;
                        module_ContentSiteMap.ThumbPic = "";
                        module_ContentSiteMap.ProductNo = "";
                        module_ContentSiteMap.Price = 0;
                        module_ContentSiteMap.Content = "";
                        module_ContentSiteMap.Summary = "";
                        module_ContentSiteMap.Author = "";
                        module_ContentSiteMap.CopyFrom = "";
                        module_ContentSiteMap.IsRecommend = false;
                        module_ContentSiteMap.IsHot = false;
                        module_ContentSiteMap.IsColor = "";
                        module_ContentSiteMap.IsTop = false;
                        module_ContentSiteMap.AboutList_ID = "";
                        module_ContentSiteMap.EditTime = DateTime.Now;
                        module_ContentSiteMap.PageTitle = channelInfo.Title;
                        module_ContentSiteMap.Keywords = "";
                        module_ContentSiteMap.Description = "";
                        module_ContentSiteMap.Channel_ID = 35;
                        ArrayList channellist = new ArrayList();
                        channellist.Add(35); //获取子类ID
                        // The related-channel string is built with the same join used for lists of
                        // IDs, though here the list holds only 35.
                        module_ContentSiteMap.AboutChannel_ID = Common.Utils.ConvertArrayToString(channellist.ToArray(), ",");
                        module_ContentSiteMap.OutUrl = "";
                        module_ContentSiteMap.PageName = "";
                        module_ContentSiteMap.Template = "";
                        module_ContentSiteMap.IsShow = false;
                        module_ContentSiteMap.Content_ID = 0;
                        module_ContentSiteMap.Module_ID = 2;
                        module_ContentSiteMap.Language_Id = 0;
                        module_ContentSiteMap.WebGroup_Id = WebUserID;
                        module_ContentSiteMap.IsSinglePage = false;
                        module_ContentSiteMap.Hits = 0;
                        module_ContentSiteMap.AddTime = DateTime.Now;
                        module_ContentSiteMap.Order_ID = 0;
                        module_ContentSiteMap.Attachment = "";

                        int Module_Content_IDSiteMap = Data.Module_Content.Module_Content_Add(module_ContentSiteMap);

                        module_ValueInfoSiteMap.ID = 0;
                        // In this value record, Channel_ID holds the new content record's ID and
                        // Content_ID is 0. Every value write below uses the same pattern.
                        module_ValueInfoSiteMap.Channel_ID = Module_Content_IDSiteMap;
                        module_ValueInfoSiteMap.Content_ID = 0;
                        module_ValueInfoSiteMap.Field_ID = 35;
                        module_ValueInfoSiteMap.Field_Value = "网站地图";
                        Data.Module_Value.Module_Value_Add(module_ValueInfoSiteMap);
                    }
                    ///添加图片
                    if (FormID.ToString() == "3")
                    {
                        // Adding the integer 1 to the string produces the folder
                        // "UploadFiles/Image/1" under the site root. The folder is created if
                        // missing, so the listing that follows has a directory to read.
                        DirectoryInfo Dir = new DirectoryInfo(Server.MapPath("/UploadFiles/Image") + "/" + 1);
                        if (!Dir.Exists)
                            Dir.Create();
                        // Each returned object is later turned into a string and used as a full
                        // file path.
                        object[] PathArr = Common.Utils.GetAllFolder(Server.MapPath("/UploadFiles/Image") + "/" + 1);
                        // item_img numbers the files in the order GetAllFolder returns them,
                        // starting at 1. It is stored as field 14 of each record.
                        int item_img = 1;
                        foreach (object Path in PathArr)
                        {
                            // The file name is the text after the last backslash. Example:
                            // "C:\site\UploadFiles\Image\1\a.jpg" gives "a.jpg".
                            string name11 = Path.ToString().Substring(Path.ToString().LastIndexOf('\\') + 1);
                            FilesInfo filesInfo = new FilesInfo();
                            filesInfo.Addtime = DateTime.Now;
                            filesInfo.CIDList = "";
                            filesInfo.Downloads = 0;
                            filesInfo.FileExt = Common.Utils.GetFileExtName(name11);
                            filesInfo.FileName = name11;
                            filesInfo.FilePath = "/UploadFiles/Image/" + 1 + "/" + name11;
                            filesInfo.FileSize = Common.Utils.GetFileSize(Path.ToString());
                            filesInfo.Folder_Id = 1;
                            filesInfo.Height = 0;
                            filesInfo.IsImg = true;
                            filesInfo.Width = 0;
                            filesInfo.WebGroup_Id = WebUserID;
                            // The file record is saved before any copy, and its returned ID is
                            // written to field 15 further down.
                            int filesId = Data.Files.Files_Add(filesInfo);
                            string NPath = Server.MapPath("/UploadFiles/Image/") + 1 + "/" + name11;
                            // The full paths are compared ignoring case, and the copy is skipped
                            // when source and target are the same file. File.Copy without an
                            // overwrite flag throws if a different file already exists at the
                            // target.
                            if (!string.Equals(System.IO.Path.GetFullPath(Path.ToString()), System.IO.Path.GetFullPath(NPath), StringComparison.OrdinalIgnoreCase))
                                File.Copy(Path.ToString(), NPath);
                            Module_ContentInfo module_ContentImage = new Module_ContentInfo();
                            Module_ValueInfo module_ValueInfoImage = new Module_ValueInfo();
                            module_ContentImage.IsPic = true;
                            module_ContentImage.Title = name11;
                            module_ContentImage.ThumbPic = "";
                            module_ContentImage.ProductNo = "";
                            module_ContentImage.Price = 0;
                            module_ContentImage.Content = "";
                            module_ContentImage.Summary = "";
                            module_ContentImage.Author = "";
                            module_ContentImage.CopyFrom = "";
                            module_ContentImage.IsRecommend = false;
                            module_ContentImage.IsHot = false;
                            module_ContentImage.IsColor = "";
                            module_ContentImage.IsTop = false;
                            module_ContentImage.AboutList_ID = "";
                            module_ContentImage.EditTime = DateTime.Now;
                            module_ContentImage.PageTitle = "";
                            module_ContentImage.Keywords = "";
                            module_ContentImage.Description = "";
                            // Each image's content record points at the newly built channel, both
                            // as its channel and as its only related channel. IsShow is true here,
                            // unlike the hidden records in the ID 2 branch.
                            module_ContentImage.Channel_ID = channelInfo.ID;
                            ArrayList channellistImage = new ArrayList();
                            channellistImage.Add(channelInfo.ID); //获取子类ID
                            module_ContentImage.AboutChannel_ID = Common.Utils.ConvertArrayToString(channellistImage.ToArray(), ",");
                            module_ContentImage.OutUrl = "";
                            module_ContentImage.PageName = "";
                            module_ContentImage.Template = "";
                            module_ContentImage.IsShow = true;
                            module_ContentImage.Content_ID = 0;
                            module_ContentImage.Module_ID = 3;
                            module_ContentImage.Language_Id = 0;
                            module_ContentImage.WebGroup_Id = WebUserID;
                            module_ContentImage.IsSinglePage = false;
                            module_ContentImage.Hits = 0;
                            module_ContentImage.AddTime = DateTime.Now;
                            module_ContentImage.Order_ID = 0;
                            module_ContentImage.Attachment = "";


                            // One Module_ValueInfo object is reused for four rows per image.
                            // Example for the third file: field 12 gets OKbtnSubmit6's text, field
                            // 13 gets OKbtnSubmit5's text, field 14 gets "3" and field 15 gets
                            // that file's record ID.
                            int Module_Content_IDImage = Data.Module_Content.Module_Content_Add(module_ContentImage);
                            module_ValueInfoImage.ID = 0;
                            module_ValueInfoImage.Channel_ID = Module_Content_IDImage;
                            module_ValueInfoImage.Content_ID = 0;
                            module_ValueInfoImage.Field_ID = 12;
                            module_ValueInfoImage.Field_Value = OKbtnSubmit6.Text;
                            Data.Module_Value.Module_Value_Add(module_ValueInfoImage);

                            // Only Field_ID and Field_Value differ between the four writes. ID is
                            // set back to 0 each time to match the first write.
                            module_ValueInfoImage.ID = 0;
                            module_ValueInfoImage.Channel_ID = Module_Content_IDImage;
                            module_ValueInfoImage.Content_ID = 0;
                            module_ValueInfoImage.Field_ID = 13;
                            module_ValueInfoImage.Field_Value = OKbtnSubmit5.Text;
                            Data.Module_Value.Module_Value_Add(module_ValueInfoImage);

                            module_ValueInfoImage.ID = 0;
                            module_ValueInfoImage.Channel_ID = Module_Content_IDImage;
                            module_ValueInfoImage.Content_ID = 0;
                            module_ValueInfoImage.Field_ID = 14;
                            module_ValueInfoImage.Field_Value = item_img.ToString();
                            Data.Module_Value.Module_Value_Add(module_ValueInfoImage);

                            module_ValueInfoImage.ID = 0;
                            module_ValueInfoImage.Channel_ID = Module_Content_IDImage;
                            module_ValueInfoImage.Content_ID = 0;
                            module_ValueInfoImage.Field_ID = 15;
                            module_ValueInfoImage.Field_Value = filesId.ToString();
                            Data.Module_Value.Module_Value_Add(module_ValueInfoImage);
                            // The counter advances once per file, whether or not a copy happened.
                            item_img += 1;
                        }
                    }
                    //添加系统变量
                    if (FormID == 2)
                    {

                        // Still for form ID 2, and after the record for channel 35, a second
                        // hidden content record is added under the fixed channel 33. It carries a
                        // fixed title and three fixed values for fields 32, 33 and 34.
                        Module_ContentInfo module_ContentTopInfo = new Module_ContentInfo();
                        Module_ValueInfo module_ValueInfoTop = new Module_ValueInfo();
                        module_ContentTopInfo.IsPic = false;
                        module_ContentTopInfo.Title = "全局变量";
                        module_ContentTopInfo.ThumbPic = "";
                        module_ContentTopInfo.ProductNo = "";
                        module_ContentTopInfo.Price = 0;
                        module_ContentTopInfo.Content = "";
                        module_ContentTopInfo.Summary = "";
                        module_ContentTopInfo.Author = "";
                        module_ContentTopInfo.CopyFrom = "";
                        module_ContentTopInfo.IsRecommend = false;
                        module_ContentTopInfo.IsHot = false;
                        module_ContentTopInfo.IsColor = "";
                        module_ContentTopInfo.IsTop = false;
                        module_ContentTopInfo.AboutList_ID = "";
                        module_ContentTopInfo.EditTime = DateTime.Now;
                        module_ContentTopInfo.PageTitle = "";
                        module_ContentTopInfo.Keywords = "";
                        module_ContentTopInfo.Description = "";
                        module_ContentTopInfo.Channel_ID = 33;
                        ArrayList channelTop = new ArrayList();
                        channelTop.Add(33); //获取子类ID
                        module_ContentTopInfo.AboutChannel_ID = Common.Utils.ConvertArrayToString(channelTop.ToArray(), ",");
                        module_ContentTopInfo.OutUrl = "";
                        module_ContentTopInfo.PageName = "";
                        module_ContentTopInfo.Template = "";
                        module_ContentTopInfo.IsShow = false;
                        module_ContentTopInfo.Content_ID = 0;
                        module_ContentTopInfo.Module_ID = 2;
                        module_ContentTopInfo.Language_Id = 0;
                        module_ContentTopInfo.WebGroup_Id = WebUserID;
                        module_ContentTopInfo.IsSinglePage = false;
                        module_ContentTopInfo.Hits = 0;
                        module_ContentTopInfo.AddTime = DateTime.Now;
                        module_ContentTopInfo.Order_ID = 0;
                        module_ContentTopInfo.Attachment = "";

                        int Module_Content_IDTop = Data.Module_Content.Module_Content_Add(module_ContentTopInfo);

                        module_ValueInfoTop.ID = 0;
                        module_ValueInfoTop.Channel_ID = Module_Content_IDTop;
                        module_ValueInfoTop.Content_ID = 0;
                        module_ValueInfoTop.Field_ID = 32;
                        module_ValueInfoTop.Field_Value = "miravex ";
                        Data.Module_Value.Module_Value_Add(module_ValueInfoTop);

                        module_ValueInfoTop.ID = 0;
                        module_ValueInfoTop.Channel_ID = Module_Content_IDTop;
                        module_ValueInfoTop.Content_ID = 0;
                        module_ValueInfoTop.Field_ID = 33;
                        module_ValueInfoTop.Field_Value = "me";
                        Data.Module_Value.Module_Value_Add(module_ValueInfoTop);
                        module_ValueInfoTop.ID = 0;
                        module_ValueInfoTop.Channel_ID = Module_Content_IDTop;
                        module_ValueInfoTop.Content_ID = 0;
                        module_ValueInfoTop.Field_ID = 34;
                        // String concatenation makes this value "/1".
                        module_ValueInfoTop.Field_Value = "/" + 1;
                        Data.Module_Value.Module_Value_Add(module_ValueInfoTop);
                    }
                }

            }
            #endregion
            // The success message and redirect run whenever the form was saved, whichever seeding
            // branches ran or were skipped.
            WriteSuccessMsg("会员模型添加成功！", "/Sys/LanguageList.aspx");
        }
        #endregion
    }
}
