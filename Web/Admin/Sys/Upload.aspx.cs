/*
 * Lets an administrator view and change the upload settings: the folder, plus the allowed
 * extensions and size limits for images, video and other files. Page_Init checks the caller's
 * creator power first. On the first request, Page_Load copies the stored config into the text
 * boxes. The link button's click handler, lnbBtn_Click, validates the folder, rebuilds the config
 * from the boxes, saves it and then resets the live config. Each extension list passes through
 * Filterstr before it is stored.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using Config;
using Entity;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 管理后台 上传管理
    /// </summary>
    public partial class Upload : ManageBasePage
    {
		/// <summary>
        /// PageInit
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Init(object sender, EventArgs e)
        {
             ///检查权限
            CheckCreatorPower(); 
        }
        
        /// <summary>
        /// PageLoad
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The boxes are filled only on the first request, so a postback keeps the values the
            // admin typed.
            if (!IsPostBack)
            {
                UploadConfigInfo config = UploadConfig.GetConfig();
                // With no stored config, the boxes stay empty.
                if (config == null)
                {
                    return;
                }
                txbFolder.Text = config.Folder;
                txbImgExt.Text = config.Img_ext;
                txbImgSize.Text = config.Img_size.ToString();
                txbVideoExt.Text = config.Video_ext;
                txbVideoSize.Text = config.Video_size.ToString();
                txbFileExt.Text = config.File_ext;
                txbFileSize.Text = config.File_size.ToString();
            }
        }               
        
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            string folder;
            UploadConfigInfo config;
            
            //初始化
            folder = txbFolder.Text.Trim().Trim(new char[] { '/' });
            // A folder containing '..' is refused and the handler stops, so no saved folder holds
            // a parent-directory step.
            if (txbFolder.Text.IndexOf("..") > -1)
            {
                //返回错误
                PrintErrorGoBack("上传文件夹非法", false);
                return;
            }
            if (folder == "")
            {
                //返回错误
                PrintErrorGoBack("", false);
            }
            // The lowercased folder is compared against the base page's sysfilename list, to avoid
            // clashing with system directory or file names.
            if (Utils.InArray(folder.ToLower(), sysfilename))
            {
				//返回错误
                PrintErrorGoBack("上传文件夹名与系统敏感目录或文件名冲突", false);
            }
            folder = "" + folder + "";
            // Starts from the stored config when one exists, otherwise from a new one, then
            // overwrites the seven fields from the form.
            config = UploadConfig.GetConfig();
            if (config == null)
            {
                config = new UploadConfigInfo();
            }
            
            config.Folder = folder;
            config.Img_ext = Filterstr(txbImgExt.Text);
            config.Img_size = Utils.StrToInt(txbImgSize.Text);
            config.Video_ext = Filterstr(txbVideoExt.Text);
            config.Video_size = Utils.StrToInt(txbVideoSize.Text);
            config.File_ext = Filterstr(txbFileExt.Text);
            config.File_size = Utils.StrToInt(txbFileSize.Text.ToString());
            //相应请求
            if (UploadConfig.SaveConfig(config))
            {
                // Runs only when SaveConfig reports success.
                UploadConfig.ResetRealConfig();
                PrintOk("保存信息成功", "Upload.aspx", false);
            }
            else
            {
                PrintErrorGoBack("保存信息失败！", false);
            }
        }
        
        /// <summary>
        /// Filterstr
        /// </summary>
        /// <param name="str"></param>
        protected string Filterstr(string str)
        {
            // Splits on commas, drops empty and repeated items (case-sensitive, first occurrence
            // kept) and rejoins, e.g. "jpg,,png,jpg" becomes "jpg,png".
            string[] strs = Utils.SplitString(str, ",");
            System.Collections.Generic.IList<string> Filterstrs = new System.Collections.Generic.List<string>();
            foreach (var item in strs)
            {
                if (item != "" && !Filterstrs.Contains(item))
                {
                    Filterstrs.Add(item);
                }
            }
            // Rebuilds the string with no trailing comma. If no item survives, the result is an
            // empty string.
            str = "";
            foreach (var item in Filterstrs)
            {
                if (str == "")
                {
                    str = item;
                }
                else
                {
                    str = str + "," + item;
                }

            }
            return str;
        }
    }
}
