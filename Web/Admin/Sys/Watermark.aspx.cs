/*
 * Lets an admin view and save the watermark settings of the site group the current user belongs
 * to. On first load it takes the group's entry from WatermarkConfig.GetWatermarkDic, using the id
 * from Get_WebGroupId as the key. It also fills the font list from installed fonts and copies the
 * entry's values into the form. On save it checks that the chosen type has its text or image path,
 * then either updates the entries in GetWatermarklist whose WebID matches or appends a new entry.
 * It then writes the list with SaveConfig and calls ResetRealConfig only when saving succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using Config;
using System.Drawing.Text;

namespace Web.Admin.Sys
{
    public partial class Watermark : ManageBasePage
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs in Page_Init, so the "Sys_Integrated" check happens before Page_Load and
            // before any button handler.
            CheckPower("Sys_Integrated");
        }

        public Watermark() { }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request, so a postback keeps the edited values
            // for lnbBtn_Click to read.
            if (!IsPostBack)
            {
                int gid = Get_WebGroupId();
                //显示已设定好的列表
                WatermarkConfigInfo info = new WatermarkConfigInfo();
                // If the group has no saved entry, the form shows the defaults of a new
                // WatermarkConfigInfo.
                if (WatermarkConfig.GetWatermarkDic.ContainsKey(gid))
                {
                    info = WatermarkConfig.GetWatermarkDic[gid];
                }
                ddlFontFamily.Items.Clear();
                // The font list must be filled before SelectedValue is set further down, so the
                // saved Font_family can match an item.
                InstalledFontCollection fonts = new InstalledFontCollection();
                FontFamily[] families = fonts.Families;
                foreach (FontFamily font in families)
                {
                    ddlFontFamily.Items.Add(new ListItem(font.Name.ToString(), font.Name.ToString()));
                }
                rdbType.Items.Clear();
                // The values "2" (text) and "1" (image) are the same strings that lnbBtn_Click
                // checks and stores in Type.
                rdbType.Items.Add(new ListItem("文字水印", "2"));
                rdbType.Items.Add(new ListItem("图片水印", "1"));
                if (info != null)
                {
                    txbFontSize.Text = info.Font_size.ToString();
                    txbFontText.Text = info.Font_text;
                    txbImgPath.Text = info.Img_path;
                    txbQuality.Text = info.Quality.ToString();
                    txbTrans.Text = info.Img_trans.ToString();
                    ddlFontFamily.SelectedValue = info.Font_family;
                    rdbType.SelectedValue = info.Type;
                    chbIsUsed.Checked = info.Isused;
                    txbMinHeight.Text = info.MinHeight.ToString();
                    txbMinWidth.Text = info.MinWidth.ToString();
                    hidPosition.Value = info.Position.ToString();
                }
                else
                {
                    rdbType.SelectedValue = "";
                }
            }
        }
        /// <summary>
        /// 点击保存按钮
        /// 结果：会才插入或修改水印设置
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            string type = rdbType.SelectedValue;
            List<WatermarkConfigInfo> infos;
            //文字水印
            if (type == "2" && txbFontText.Text.Trim() == "")
            {
                PrintErrorGoBack("水印文字不能为空！", false);
            }
            //图片水印
            if (type == "1" && txbImgPath.Text.Trim() == "")
            {
                PrintErrorGoBack("水印图片不能为空！", false);
            }
            // The GetWatermarkDic check below decides whether this group's entries are updated or
            // a new entry is appended.
            infos = WatermarkConfig.GetWatermarklist;
            int gid, index = 0;
            gid = Get_WebGroupId();
            WatermarkConfigInfo tip = new WatermarkConfigInfo();
            //判断登陆者分站
            if (WatermarkConfig.GetWatermarkDic.ContainsKey(gid))
            {
                // The loop runs over the whole list, so every entry whose WebID equals gid is
                // overwritten, not only the first.
                for (index = 0; index < infos.Count; index++)
                {
                    if (infos[index].WebID == gid)
                    {
                        infos[index].Type = type;
                        // An empty font choice becomes "宋体". Each numeric field passes a fallback
                        // to Utils.StrToInt, for example 12 for the font size, 80 for quality and
                        // 9 for position.
                        infos[index].Font_family = (ddlFontFamily.SelectedValue == "") ? "宋体" : ddlFontFamily.SelectedValue;
                        infos[index].Font_size = Utils.StrToInt(txbFontSize.Text, 12);
                        infos[index].Font_text = txbFontText.Text;
                        infos[index].Img_path = txbImgPath.Text;
                        infos[index].Img_trans = Utils.StrToInt(txbTrans.Text, 5);
                        //前台获取是否做水印处理
                        infos[index].Isused = chbIsUsed.Checked;
                        infos[index].Position = Utils.StrToInt(hidPosition.Value, 9);
                        infos[index].Quality = Utils.StrToInt(txbQuality.Text, 80);
                        infos[index].MinHeight = Utils.StrToInt(txbMinHeight.Text, 300);
                        infos[index].MinWidth = Utils.StrToInt(txbMinWidth.Text, 300);
                    }
                }
            }
            else
            {
                tip.WebID = gid;
                tip.Type = type;
                tip.Font_family = (ddlFontFamily.SelectedValue == "") ? "宋体" : ddlFontFamily.SelectedValue;
                tip.Font_size = Utils.StrToInt(txbFontSize.Text, 12);
                tip.Font_text = txbFontText.Text;
                tip.Img_path = txbImgPath.Text;
                tip.Img_trans = Utils.StrToInt(txbTrans.Text, 5);
                tip.Isused = chbIsUsed.Checked;
                tip.Position = Utils.StrToInt(hidPosition.Value, 9);
                tip.Quality = Utils.StrToInt(txbQuality.Text, 80);
                tip.MinHeight = Utils.StrToInt(txbMinHeight.Text, 300);
                tip.MinWidth = Utils.StrToInt(txbMinWidth.Text, 300);
                infos.Add(tip);
            }
            // The loaded config object is reused when GetConfig returns a WatermarkConfigListInfo,
            // otherwise a new one is created; only its WatermarkList is replaced.
            WatermarkConfigListInfo infolist = (WatermarkConfig.GetConfig() as WatermarkConfigListInfo) ?? new WatermarkConfigListInfo();
            infolist.WatermarkList = infos;
            if (WatermarkConfig.SaveConfig(infolist))
            {
                // This reset runs only after a successful save, so the next read of
                // GetWatermarkDic reflects the saved list.
                WatermarkConfig.ResetRealConfig();
                PrintOk("修改水印成功", "Watermark.aspx", false);

            }
            else
            {
                PrintErrorGoBack("修改水印失败", false);
            }
        }
    }
}
