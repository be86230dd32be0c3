using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Configuration;
using Common;
using Config;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx 系统区：在线升级、解压、删除升级备份（Action.Upgrade），系统日志/错误日志删除，邮件账号测试发信；
    /// 上传图片加水印（Config.WatermarkConfig）
    /// </summary>
    public partial class Action
    {
        /// <summary>
        /// 系统区的操作：处理了返回 true（操作名沿用 Action.Upgrade.cs 与 Action.PackageDeletes.cs 的方法名）
        /// </summary>
        private bool RouteSys(string action, HttpContext context)
        {
            switch (action)
            {
                case "Update":
                case "UnZip":
                case "DeleteFile":
                    if (!CheckIsCreator())
                    {
                        WriteMessage("只有创始人管理员可以操作!");
                    }
                    if (action == "Update") Update(context); else if (action == "UnZip") UnZip(context); else DeleteFile(context);
                    break;
                case "SysLog_Delete": LogDelete("系统日志", Request("ID"), Data.SysTables.SysLog_Delete, null); break;
                case "SysLog_Delete_PL": LogDelete("系统日志", Request("List_ID"), Data.SysTables.SysLog_Delete, null); break;
                case "SysLog_Delete_All": LogDelete("系统日志", null, null, Data.SysTables.SysLog_Delete_All); break;
                case "ErrorLog_Delete": LogDelete("错误日志", Request("ID"), Data.SysTables.ErrorLog_Delete, null); break;
                case "ErrorLog_Delete_PL": LogDelete("错误日志", Request("List_ID"), Data.SysTables.ErrorLog_Delete, null); break;
                case "ErrorLog_Delete_All": LogDelete("错误日志", null, null, Data.SysTables.ErrorLog_Delete_All); break;
                case "E_EmailConfig_Ver": EmailConfigVer(context); break;
                default: return false;
            }
            return true;
        }

        /// <summary>
        /// 删除日志（创始人）：ids 为编号列表；deleteAll 不为空时清空
        /// </summary>
        private static void LogDelete(string name, string ids, Func<string, int> delete, Func<int> deleteAll)
        {
            if (!CheckIsCreator())
            {
                WriteMessage("只有创始人管理员可以操作!");
            }
            if (deleteAll != null)
            {
                WriteMessage("清空" + name + "成功! 共删除 " + deleteAll() + " 条");
            }
            if (!IsIdList(ids))
            {
                WriteMessage("请选择要删除的" + name + "!");
            }
            int n = delete(ids);
            WriteMessage(n > 0 ? "删除" + name + "成功! 共删除 " + n + " 条" : "删除失败，" + name + "不存在!");
        }

        /// <summary>
        /// 验证邮箱配置：用表单的 SMTP 账号（Smtp、Port、UserName、Password、Emailname）经邮件插件给该邮箱发一封测试信
        /// （站点配置 Emaildll/Emailnamspace 指定的插件，未配置时用 PlugIn 的 Plugin.Mail.SmtpMail）
        /// </summary>
        private static void EmailConfigVer(HttpContext context)
        {
            CheckPermission(Sys.SitePower.User_WebGroup_Email);
            EmailInfo model = new EmailInfo();
            model.UserName = GetStr("UserName");
            model.Emailname = GetStr("Emailname");
            model.Password = Request("Password") ?? "";
            model.Port = Utils.StrToInt(Request("Port"), 25);
            model.Smtp = GetStr("Smtp");
            if (model.Smtp == "" || !Utils.IsEmail(model.Emailname))
            {
                WriteMessage("请填写 SMTP 服务器与邮箱地址!");
            }
            bool ok;
            try
            {
                ok = WebSite.WebAction.SendMail(WebSite.WebAction.CreateSmtpMail() ?? new Plugin.Mail.SmtpMail(), model, model.Emailname, "test title", "test msg");
            }
            catch (Exception ex)
            {
                WriteMessage("邮件发送失败：" + (ex.InnerException ?? ex).Message);
                return;
            }
            WriteMessage(ok ? "邮件发送成功" : "邮件发送失败");
        }

        /// <summary>
        /// 在线升级的远程地址（Web.config appSettings 的 UpdateUrl，指向本机的升级替身 stubs/Upgrade）
        /// </summary>
        private static string UpdateUrl
        {
            get { return WebConfigurationManager.AppSettings["UpdateUrl"] ?? "http://127.0.0.1:8091/Update.aspx"; }
        }

        /// <summary>
        /// 未登录时答复并结束
        /// </summary>
        private static void CheckLogin()
        {
            if (!ManageBasePage.IsAdminLogin)
            {
                RedirectMessage("没有登录!");
            }
        }

        /// <summary>
        /// 输出信息并结束响应
        /// </summary>
        private static void ShowError(string message)
        {
            RedirectMessage(message);
        }

        /// <summary>
        /// 按本站水印设置给上传的图片加水印（Type 1 图片水印、2 文字水印）；未启用、不是 jpg/png/bmp、小于最小宽高时不加
        /// </summary>
        private static void AddWatermark(string path)
        {
            WatermarkConfigInfo wm;
            string ext = Path.GetExtension(path).ToLower();
            if (!WatermarkConfig.GetWatermarkDic.TryGetValue(GetSiteId(), out wm) || !wm.Isused || ",.jpg,.jpeg,.png,.bmp,".IndexOf("," + ext + ",") < 0)
            {
                return;
            }
            Bitmap bmp;
            using (Image src = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                if (src.Width < wm.MinWidth || src.Height < wm.MinHeight)
                {
                    return;
                }
                bmp = new Bitmap(src);
            }
            using (bmp)
            using (Graphics g = Graphics.FromImage(bmp))
            {
                float alpha = wm.Img_trans > 0 && wm.Img_trans <= 10 ? wm.Img_trans / 10f : 0.5f;
                int pos = wm.Position >= 1 && wm.Position <= 9 ? wm.Position - 1 : 8;
                g.SmoothingMode = SmoothingMode.HighQuality;
                if (wm.Type == "1")
                {
                    string mark = Utils.GetMapPath(wm.Img_path ?? "");
                    if (string.IsNullOrEmpty(wm.Img_path) || !File.Exists(mark))
                    {
                        return;
                    }
                    using (Image img = Image.FromFile(mark))
                    using (ImageAttributes attr = new ImageAttributes())
                    {
                        ColorMatrix matrix = new ColorMatrix();
                        matrix.Matrix33 = alpha;
                        attr.SetColorMatrix(matrix);
                        Point p = MarkPoint(bmp.Size, img.Size, pos);
                        g.DrawImage(img, new Rectangle(p, img.Size), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(wm.Font_text))
                    {
                        return;
                    }
                    using (Font font = new Font(string.IsNullOrEmpty(wm.Font_family) ? FontFamily.GenericSansSerif.Name : wm.Font_family, wm.Font_size > 0 ? wm.Font_size : 12, FontStyle.Bold, GraphicsUnit.Pixel))
                    using (Brush shadow = new SolidBrush(Color.FromArgb((int)(255 * alpha), Color.Black)))
                    using (Brush brush = new SolidBrush(Color.FromArgb((int)(255 * alpha), Color.White)))
                    {
                        Point p = MarkPoint(bmp.Size, Size.Ceiling(g.MeasureString(wm.Font_text, font)), pos);
                        g.DrawString(wm.Font_text, font, shadow, p.X + 1, p.Y + 1);
                        g.DrawString(wm.Font_text, font, brush, p.X, p.Y);
                    }
                }
                if (ext == ".png" || ext == ".bmp")
                {
                    bmp.Save(path, ext == ".png" ? ImageFormat.Png : ImageFormat.Bmp);
                    return;
                }
                EncoderParameters q = new EncoderParameters(1);
                q.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)(wm.Quality > 0 && wm.Quality <= 100 ? wm.Quality : 80));
                bmp.Save(path, Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid), q);
            }
        }

        /// <summary>
        /// 水印左上角：九宫格位置 pos（0 左上 … 8 右下），边距 10 像素
        /// </summary>
        private static Point MarkPoint(Size image, Size mark, int pos)
        {
            int x = 10 + (pos % 3) * Math.Max(image.Width - mark.Width - 20, 0) / 2;
            int y = 10 + (pos / 3) * Math.Max(image.Height - mark.Height - 20, 0) / 2;
            return new Point(x, y);
        }
    }
}
