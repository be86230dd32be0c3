using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 系统管理页面（管理员与组、语言、站点、插件、上传/水印/过滤、缓存、数据库、日志、授权、模板），经 HTTP 在已安装的站点上测
    /// </summary>
    [Collection("Database")]
    public class SysTests : IClassFixture<InstalledSite>
    {
        private readonly SiteFixture _site;
        private readonly CookieContainer _admin;
        private readonly AdminClient _client;

        public SysTests(InstalledSite site)
        {
            _site = site.Site;
            _client = new AdminClient(_site);
            _admin = _client.Cookies;
            Assert.Equal(302, _client.Login().Item1);
        }

        private Tuple<int, string, string> Send(CookieContainer cookies, string path, string form = null) => new AdminClient(_site, cookies).Send(path, form);

        /// <summary>
        /// 打开页面，按钮回发：带上 __VIEWSTATE 等隐藏字段与给定的表单值，__EVENTTARGET 为按钮
        /// </summary>
        private string PostBack(string path, string button, params string[] fields) => _client.PostBack(path, button, fields);

        private string Get(string path) => _client.Get(path);

        [Fact]
        public void AdminUsers_AddListDuplicate_AndOwnPasswordChecksOld()
        {
            Assert.Contains("添加用户成功", PostBack("admin/Sys/AdminUserAdd.aspx", "lnbBtn", "ddlGroupid", "2", "txbUserName", "writer1", "txbPassword", "pw123456", "txbPasswordSure", "pw123456", "ddlSex", "男", "txbInfo", "作者"));
            string admins = Get("admin/Sys/AdminUserList.aspx");
            Assert.Contains("writer1", admins);
            // 组名取自管理组表（编辑的记录里组名为空）
            Assert.Contains("<td>editor</td><td>编辑</td>", admins);
            Assert.Contains("此用户名已经存在", PostBack("admin/Sys/AdminUserAdd.aspx", "lnbBtn", "ddlGroupid", "2", "txbUserName", "writer1", "txbPassword", "x", "txbPasswordSure", "x"));
            Assert.Contains("原密码错误", PostBack("admin/Sys/Password.aspx", "lnbBtn", "txbOldPassword", "wrong", "txbPassword", "n1", "txbPasswordSure", "n1"));
        }

        [Fact]
        public void AdminGroups_AddWithPowers_AndGroupWithoutPowerIsRefused()
        {
            Assert.Contains("保存管理员组成功", PostBack("admin/Sys/AdminGroupAdd.aspx", "lnbBtn", "txbGroupName", "审核组", "admin_list", "admin_9054,admin_sys_template", "webid", "web_1", "langid", "lang_1"));
            Assert.Contains("审核组", Get("admin/Sys/AdminGroupList.aspx"));
            // 组编辑器的功能树可直接勾选（菜单的权限键随安装时的菜单列出）
            Assert.Contains("name=\"admin_list\" value=\"admin_9054\"", Get("admin/Sys/AdminGroupAdd.aspx"));
            Assert.Contains("请输入管理员组名称", PostBack("admin/Sys/AdminGroupAdd.aspx", "lnbBtn", "txbGroupName", ""));
            var editor = new CookieContainer();
            Assert.Equal(302, Send(editor, "admin/Login.aspx", "username=editor&password=editor888").Item1);
            Assert.DoesNotContain("Content/ChannelList.aspx", Send(editor, "admin/Index.aspx").Item3);
            Assert.Contains("只有创始人管理员可以操作!", Send(editor, "admin/Action.ashx?action=ClearCache").Item3);
            Assert.Contains("不能操作创始人!", Send(editor, "admin/Action.ashx?action=DeleteAdmin&uin=1").Item3);
            Assert.Contains("没有权限!", Send(editor, "admin/Action.ashx?action=DeleteAdmin&uin=2").Item3);
        }

        [Fact]
        public void Languages_AddEditFields()
        {
            Assert.DoesNotContain("readonly", Get("admin/Sys/LanguageAdd.aspx?webgroup_id=1"));
            Assert.Contains("语言添加成功", PostBack("admin/Sys/LanguageAdd.aspx", "lnbBtn", "ddlWebGroup_ID", "1", "txbLanguageName", "English", "txbLanguageMark", "en", "txbLanguagePath", "en"));
            string list = Get("admin/Sys/LanguageList.aspx?id=1");
            Assert.Contains("English", list);
            Assert.Contains("语言标识或目录不能重复", PostBack("admin/Sys/LanguageAdd.aspx", "lnbBtn", "ddlWebGroup_ID", "1", "txbLanguageName", "E2", "txbLanguageMark", "en", "txbLanguagePath", "en2"));
            Assert.Contains("语言修改成功", PostBack("admin/Sys/LanguageAdd.aspx?id=1", "lnbBtn", "txbLanguageName", "简体中文"));
            Assert.Contains("简体中文", Get("admin/Sys/LanguageList.aspx?id=1"));
            Assert.Contains("常量增加成功", PostBack("admin/Sys/LanguageFieldAdd.aspx?LanguageId=1", "lnbBtn", "txbMark", "hello", "txbTip", "问候", "txbValues", "你好"));
            Assert.Contains("hello", Get("admin/Sys/LanguageFieldList.aspx?id=1"));
            Assert.Contains("常量项不能为空", PostBack("admin/Sys/LanguageFieldAdd.aspx?LanguageId=1", "lnbBtn", "txbMark", "", "txbTip", "x"));
        }

        [Fact]
        public void Sites_AddListAndSystemFolderRefused()
        {
            Assert.Contains("添加站点成功", PostBack("admin/Sys/WebGroupAdd.aspx", "lnbBtn", "txbWebName", "手机站", "rdbWebType", "mobile", "rdbPageType", "aspx", "txbWebUrl", "127.0.0.1", "txbWebFolder", "m", "txbWebManagePath", "madmin", "txbIcp", "", "txbTongji", "", "txbUeditorImageMaxWidth", "800"));
            Assert.Contains("手机站", Get("admin/Sys/WebGroupList.aspx"));
            Assert.Contains("<td>动态</td>", Get("admin/Sys/WebGroupList.aspx"));
            // 修改另一站点：编辑器设置随该站点保存、读回
            string mobile = "admin/Sys/WebGroupAdd.aspx?id=" + Regex.Match(Get("admin/Sys/WebGroupList.aspx"), "<td>(\\d+)</td><td>手机站</td>").Groups[1].Value;
            Assert.Contains("修改站点成功", PostBack(mobile, "lnbBtn", "txbWebName", "手机站", "rdbWebType", "mobile", "rdbPageType", "aspx", "txbWebUrl", "127.0.0.1", "txbWebFolder", "m", "txbWebManagePath", "madmin", "txbIcp", "", "txbTongji", "", "txbUeditorImageMaxWidth", "640"));
            Assert.Contains("value=\"640\"", Get(mobile));
            Assert.Contains("站点参数错误", PostBack("admin/Sys/WebGroupAdd.aspx", "lnbBtn", "txbWebName", "坏站", "rdbWebType", "mobile", "rdbPageType", "aspx", "txbWebUrl", "127.0.0.1", "txbWebFolder", "bin", "txbWebManagePath", "x"));
        }

        [Fact]
        public void UploadFilterWatermarkEmail_SaveAndShow()
        {
            Assert.Contains("保存信息成功", PostBack("admin/Sys/Upload.aspx", "lnbBtn", "txbFolder", "/upload/", "txbImgExt", "jpg,png", "txbImgSize", "512", "txbVideoExt", "mp4", "txbVideoSize", "2048", "txbFileExt", "zip", "txbFileSize", "1024"));
            Assert.Contains("jpg,png", Get("admin/Sys/Upload.aspx"));
            Assert.Contains("上传文件夹名与系统敏感目录或文件名冲突", PostBack("admin/Sys/Upload.aspx", "lnbBtn", "txbFolder", "admin", "txbImgExt", "jpg,png", "txbImgSize", "512", "txbVideoExt", "mp4", "txbVideoSize", "2048", "txbFileExt", "zip", "txbFileSize", "1024"));
            string upload = "admin/Action.ashx?action=Files_Upload&FolderId=0";
            Assert.Equal("不允许上传 .txt 文件!", _client.Upload(upload, "a.txt", "text/plain", new byte[10]));
            Assert.Equal("文件超过 1024KB，不能上传!", _client.Upload(upload, "a.zip", "application/zip", new byte[1024 * 1024 + 1]));
            Assert.StartsWith("上传成功! /upload/" + DateTime.Now.ToString("yyyy/MMdd") + "/", _client.Upload(upload, "a.zip", "application/zip", new byte[10]));
            Assert.Contains("系统数据修改成功", PostBack("admin/Sys/Filter.aspx", "lnbBtn", "chbIsUsed", "on", "txbFilter", "坏词|脏话"));
            Assert.Contains("坏词|脏话", Get("admin/Sys/Filter.aspx"));
            Assert.Contains("修改水印成功", PostBack("admin/Sys/Watermark.aspx", "lnbBtn", "chbIsUsed", "on", "rdbType", "2", "txbFontText", "测试水印", "txbFontSize", "20", "txbQuality", "90", "txbTrans", "5", "txbMinWidth", "10", "txbMinHeight", "10", "hidPosition", "9"));
            Assert.Contains("测试水印", Get("admin/Sys/Watermark.aspx"));
            Assert.Contains("水印文字不能为空", PostBack("admin/Sys/Watermark.aspx", "lnbBtn", "rdbType", "2", "txbFontText", ""));
            Assert.Contains("邮件账号保存成功", PostBack("admin/Sys/EmailAdd.aspx?webgroupid=1", "lnbBtn", "ddlWebGroup_ID", "1", "txbEmailname", "site@mail.example", "txbPassword", "secret", "txbUserName", "site", "txbSmtp", "127.0.0.1", "txbPort", "25"));
            string mails = Get("admin/Sys/Emaillist.aspx?id=1");
            Assert.Contains("site@mail.example", mails);
            Assert.DoesNotContain("secret", mails);
            Assert.Contains("端口必须是正整数", PostBack("admin/Sys/EmailAdd.aspx?webgroupid=1", "lnbBtn", "ddlWebGroup_ID", "1", "txbEmailname", "a@b.c", "txbPassword", "p", "txbPort", "x"));
        }

        [Fact]
        public void Database_BackupThenRestore_BringsBackRows_AndCacheClears()
        {
            Assert.Contains("数据库备份成功", PostBack("admin/Sys/DataBase.aspx", "lnbBtnBack"));
            string page = Get("admin/Sys/DataBase.aspx");
            string backup = Regex.Match(page, @"\?restore=(\d{14}\.config)").Groups[1].Value;
            Assert.NotEqual("", backup);
            Assert.Contains("添加用户成功", PostBack("admin/Sys/AdminUserAdd.aspx", "lnbBtn", "ddlGroupid", "2", "txbUserName", "afterbackup", "txbPassword", "p1", "txbPasswordSure", "p1"));
            Assert.Contains("afterbackup", Get("admin/Sys/AdminUserList.aspx"));
            Assert.Contains("数据库还原成功", Get("admin/Sys/DataBase.aspx?restore=" + backup));
            Assert.DoesNotContain("afterbackup", Get("admin/Sys/AdminUserList.aspx"));
            Assert.Contains("备份文件不存在", Get("admin/Sys/DataBase.aspx?restore=../../Web.config"));
            Assert.Contains("数据库日志已经成功清空", PostBack("admin/Sys/DataBase.aspx", "lnbBtnCompression"));
            Assert.Contains("缓存已清除", PostBack("admin/Sys/ClearCache.aspx", "lnbClearCache"));
        }

        [Fact]
        public void Plugins_ListInstallUninstall()
        {
            Directory.CreateDirectory(Path.Combine(_site.Home, "wwwroot/Plugins/demo"));
            File.WriteAllText(Path.Combine(_site.Home, "wwwroot/Plugins/demo/plugin.xml"), "<plugin><Name>演示插件</Name><Author>测试</Author><Database>all</Database><files><file filename=\"a.txt\" destination=\"UploadFiles/demo_a.txt\" /></files></plugin>");
            File.WriteAllText(Path.Combine(_site.Home, "wwwroot/Plugins/demo/a.txt"), "demo");
            Assert.Contains("href='PluginAction.aspx?action=install&folder=demo'>Install", Get("admin/Sys/PluginList.aspx"));
            string installed = PostBack("admin/Sys/PluginAction.aspx?folder=demo&action=install", "lnbBtn");
            Assert.Contains("function setProgress(", installed);
            Assert.Contains("setProgress('插件安装完成！',100)", installed);
            Assert.Contains("href='PluginAction.aspx?action=uninstall&folder=demo'>Uninstall", Get("admin/Sys/PluginList.aspx"));
            Assert.True(File.Exists(Path.Combine(_site.Home, "wwwroot/UploadFiles/demo_a.txt")));
            Assert.Contains("不能重复安装", PostBack("admin/Sys/PluginAction.aspx?folder=demo&action=install", "lnbBtn"));
            Assert.Contains("卸载完成", PostBack("admin/Sys/PluginAction.aspx?folder=demo&action=uninstall", "lnbBtn"));
            Assert.Contains("安装：False", Get("admin/Sys/PluginList.aspx"));
        }

        [Fact]
        public void Licence_RefusesMadeUpCode()
        {
            string r = PostBack("admin/Sys/Authorize.aspx", "lnbBtn", "txbAuthorize", "0123456789abcdef0123456789abcdef");
            Assert.Contains("授权码不合法", r);
            Assert.DoesNotContain("0123456789abcdef", File.ReadAllText(Path.Combine(_site.Home, "wwwroot/Config/Authorize.config")));
        }

        [Fact]
        public void Templates_EditSaveFile_AndLogsList()
        {
            Directory.CreateDirectory(Path.Combine(_site.Home, "wwwroot/templet/Default"));
            File.WriteAllText(Path.Combine(_site.Home, "wwwroot/templet/Default/index.html"), "<p>旧</p>");
            Assert.Contains("index.html", Get("admin/Sys/TemplateFileList.aspx"));
            Assert.Contains("保存成功", PostBack("admin/Sys/EditTemplateFile.aspx?path=/templet/Default/index.html", "lnbBtn", "txbHtml", "<p>新</p>"));
            Assert.Equal("<p>新</p>", File.ReadAllText(Path.Combine(_site.Home, "wwwroot/templet/Default/index.html")));
            Assert.Contains("共", Get("admin/Sys/SysLogList.aspx"));
            Assert.Contains("共", Get("admin/Sys/ErrorLogList.aspx"));
            Assert.Contains("Powered by", Get("admin/Sys/Upgrade.aspx"));
            Assert.Contains("生成首页", Get("admin/Sys/CreatHtml.aspx?action=home"));
            Assert.Contains("href=\"CreatHtml.aspx?action=detail\"", Get("admin/Sys/CreatHtml.aspx"));
            Assert.Contains("href=\"TemplateAdd.aspx\"", Get("admin/Sys/TemplateList.aspx"));
            Assert.Contains("name=\"TemplatePath\"", Get("admin/Sys/TemplateAdd.aspx"));
            Assert.Contains("添加成功", _client.Send("admin/Sys/TemplateAdd.aspx?action=add", "TemplateType=0&WebGroup_Id=1&language=1&TemplateName=tpl2&TemplatePath=zh-cn").Item3);
        }

        [Fact]
        public void OnlineUpgrade_FromLocalStandIn_AndRefusals()
        {
            string www = Path.Combine(_site.Home, "wwwroot");
            // 站点的 Web.config 的 UpdateUrl 指向 127.0.0.1:8091 上的替身
            using (var server = new Stubs.UpgradeServer(8091))
            {
                string r = Send(_admin, "admin/Action.ashx?action=Update", "file=2+1+3").Item3;
                Assert.Contains("网站备份完成", r);
                Assert.Contains("当前已是该版本", Send(_admin, "admin/Action.ashx?action=Update", "file=1+0+0").Item3);
                Assert.Contains("错误的版本号", Send(_admin, "admin/Action.ashx?action=Update", "file=").Item3);
                Assert.Equal("upgrade 2.1.3 for 127.0.0.1", File.ReadAllText(Path.Combine(www, "upgrade/2.1.3.txt")));
                Assert.Contains("<Version>2.1.3</Version>", File.ReadAllText(Path.Combine(www, "data/WebSite.config")));
            }
            Assert.Contains("下载升级包失败", Send(_admin, "admin/Action.ashx?action=Update", "file=2+1+4").Item3);
            // 下载到的升级包解压失败：站点配置的版本号不变
            using (var broken = new HttpListener())
            {
                broken.Prefixes.Add("http://127.0.0.1:8091/");
                broken.Start();
                System.Threading.Tasks.Task.Run(() =>
                {
                    HttpListenerContext c = broken.GetContext();
                    c.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                    c.Response.Close();
                });
                Assert.DoesNotContain("网站备份完成", Send(_admin, "admin/Action.ashx?action=Update", "file=2+1+4").Item3);
            }
            Assert.Contains("<Version>2.1.3</Version>", File.ReadAllText(Path.Combine(www, "data/WebSite.config")));
            var editor = new CookieContainer();
            Send(editor, "admin/Login.aspx", "username=editor&password=editor888");
            Assert.Contains("只有创始人管理员可以操作", Send(editor, "admin/Action.ashx?action=Update", "file=2+1+5").Item3);
        }

        [Fact]
        public async System.Threading.Tasks.Task EmailAccount_TestMailReachesLocalSmtp()
        {
            var smtp = new SmtpListener();
            Assert.Contains("请填写 SMTP 服务器与邮箱地址", Send(_admin, "admin/Action.ashx?action=E_EmailConfig_Ver", "Smtp=&Emailname=x").Item3);
            Assert.Contains("邮件发送成功", Send(_admin, "admin/Action.ashx?action=E_EmailConfig_Ver", "Smtp=127.0.0.1&Port=" + smtp.Port + "&UserName=&Password=&Emailname=site%40mail.example").Item3);
            Assert.Same(smtp.FirstMail, await System.Threading.Tasks.Task.WhenAny(smtp.FirstMail, System.Threading.Tasks.Task.Delay(5000)));
            smtp.Dispose();
            Assert.Contains("RCPT TO:<site@mail.example>", smtp.Received);
            Assert.Contains("test title", smtp.Received);
        }

        [Fact]
        public void Watermark_TextAndImage_ChangeUploadedPicturePixels()
        {
            Assert.Contains("修改水印成功", PostBack("admin/Sys/Watermark.aspx", "lnbBtn", "chbIsUsed", "on", "rdbType", "2", "txbFontText", "WATERMARK", "txbFontSize", "40", "txbQuality", "90", "txbTrans", "10", "txbMinWidth", "10", "txbMinHeight", "10", "hidPosition", "5"));
            Assert.True(UploadPlainPicture() > 50);
            using (var mark = new Bitmap(40, 40))
            {
                using (var g = Graphics.FromImage(mark))
                    g.Clear(Color.Red);
                mark.Save(Path.Combine(_site.Home, "wwwroot/mark.png"), ImageFormat.Png);
            }
            Assert.Contains("修改水印成功", PostBack("admin/Sys/Watermark.aspx", "lnbBtn", "chbIsUsed", "on", "rdbType", "1", "txbImgPath", "/mark.png", "txbQuality", "90", "txbTrans", "10", "txbMinWidth", "10", "txbMinHeight", "10", "hidPosition", "1"));
            Assert.True(UploadPlainPicture() >= 400);   // 40x40 的图片水印，每隔一点取样
        }

        /// <summary>
        /// 经 Files_Upload 上传一张单色 PNG，返回保存后的图片里颜色变了的取样点数
        /// </summary>
        private int UploadPlainPicture()
        {
            Color plain = Color.FromArgb(255, 40, 90, 160);
            var png = new MemoryStream();
            using (var bmp = new Bitmap(300, 120))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.Clear(plain);
                bmp.Save(png, ImageFormat.Png);
            }
            string reply = _client.Upload("admin/Action.ashx?action=Files_Upload&FolderId=0", "pic.png", "image/png", png.ToArray());
            string saved = Regex.Match(reply, @"/\S+\.png").Value;
            Assert.True(saved != "", reply);
            int changed = 0;
            using (var pic = new Bitmap(Path.Combine(_site.Home, "wwwroot" + saved)))
                for (int x = 0; x < pic.Width; x += 2)
                    for (int y = 0; y < pic.Height; y += 2)
                        if (pic.GetPixel(x, y).ToArgb() != plain.ToArgb())
                            changed++;
            return changed;
        }

        [Fact]
        public void Logs_DeleteOneManyAll()
        {
            string db = Directory.GetFiles(Path.Combine(_site.Home, "wwwroot/data"), "*.mdb").Single();
            using (var conn = AdminClient.OpenSqlite(db))
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "DELETE FROM cms_SysLog; DELETE FROM cms_ErrorLog; INSERT INTO cms_SysLog ([ID],[AdminUser],[Action],[Message],[Ip],[Addtime]) VALUES (901,'admin','t','a','1',CURRENT_TIMESTAMP),(902,'admin','t','b','1',CURRENT_TIMESTAMP),(903,'admin','t','c','1',CURRENT_TIMESTAMP);"
                    + "INSERT INTO cms_ErrorLog ([Url],[Message],[Addtime]) VALUES ('/x','e1',CURRENT_TIMESTAMP),('/y','e2',CURRENT_TIMESTAMP);";
                cmd.ExecuteNonQuery();
            }
            Assert.Contains("删除系统日志成功! 共删除 1 条", Get("admin/Action.ashx?action=SysLog_Delete&ID=901"));
            Assert.Contains("删除失败，系统日志不存在", Get("admin/Action.ashx?action=SysLog_Delete&ID=901"));
            Assert.Contains("请选择要删除的系统日志", Get("admin/Action.ashx?action=SysLog_Delete_PL&List_ID=x"));
            Assert.Contains("删除系统日志成功! 共删除 2 条", Get("admin/Action.ashx?action=SysLog_Delete_PL&List_ID=902,903"));
            Assert.Contains("清空错误日志成功! 共删除 2 条", Get("admin/Action.ashx?action=ErrorLog_Delete_All"));
            var editor = new CookieContainer();
            Send(editor, "admin/Login.aspx", "username=editor&password=editor888");
            Assert.Contains("只有创始人管理员可以操作", Send(editor, "admin/Action.ashx?action=SysLog_Delete_All").Item3);
        }

        [Fact]
        public void TemplateLibrary_ListsOnlyExistingEntries()
        {
            string lib = Path.Combine(_site.Home, "wwwroot/templates");
            int entries = Directory.Exists(lib) ? Directory.GetDirectories(lib).Length + Directory.GetFiles(lib, "*.zip").Length : 0;
            Assert.Equal(entries, Regex.Matches(Get("admin/Sys/TemplateLibrary.aspx"), "<tr>").Count);
        }
    }
}
