using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using Config;
using Data;
using Entity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 已安装的站点（SiteFixture 的副本中写 DB.config、建表、插入站点/语言/管理组/管理员、菜单、Installation=true）
    /// </summary>
    public class InstalledSite : IDisposable
    {
        public readonly SiteFixture Site = new SiteFixture();

        public InstalledSite()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string name = "shell" + Guid.NewGuid().ToString("N") + ".mdb";
            UseAccessDb(name);
            string www = Path.Combine(Site.Home, "wwwroot");
            CreateTables(Path.Combine(www, "Install/Config/TableList.Config"));

            WebGroupInfo web = new WebGroupInfo { WebName = "测试站", WebUrl = "127.0.0.1", WebFolder = "", WebManagePath = "admin", PageType = ".htm", ICP = "", Addtime = DateTime.Now };
            web.ID = WebGroup.WebGroup_Add(web);
            LanguageInfo lang = new LanguageInfo { WebGroup_ID = web.ID, LanguageName = "中文", LanguageMark = "zh-cn", LanguagePath = "", IsDefault = true, Addtime = DateTime.Now };
            lang.ID = Language.Language_Add(lang);
            Template.Template_Add(new TemplateInfo { TemplateName = "默认", TemplatePath = "Default", WebGroup_Id = web.ID, Language_Id = lang.ID });
            int creatorGroup = AdminGroup.AdminGroup_Add(new AdminGroupInfo { GroupName = "创始人", Powerstr = "", PowerIdList = "", PowerLanguageId = "", WebGroup_Id = web.ID.ToString(), Language_Id = lang.ID.ToString(), AddTime = DateTime.Now });
            int editorGroup = AdminGroup.AdminGroup_Add(new AdminGroupInfo { GroupName = "编辑", Powerstr = "channel_list", PowerIdList = "", PowerLanguageId = "", WebGroup_Id = web.ID.ToString(), Language_Id = lang.ID.ToString(), AddTime = DateTime.Now });
            AddAdmin("admin", "admin888", creatorGroup);
            AddAdmin("editor", "editor888", editorGroup);
            File.Copy(Path.Combine(bin, "data", name), Path.Combine(www, "data", name));
            File.Copy(Path.Combine(bin, "Config", "DB.config"), Path.Combine(www, "Config", "DB.config"), true);

            // 菜单：一个标签，两项，各带权限代码
            MenuTagInfo tag = new MenuTagInfo { TagName = "内容", Title = "内容", Link = "#" };
            tag.Menulist.Add(new MenuListInfo { MenuName = "栏目管理", Title = "栏目管理", Link = "Content/ChannelList.aspx", Index = "channel_list" });
            tag.Menulist.Add(new MenuListInfo { MenuName = "添加栏目", Title = "添加栏目", Link = "Content/ChannelAddSingle.aspx", Index = "channel_add" });
            MenuLanguageInfo menu = new MenuLanguageInfo { LanguageId = lang.ID };
            menu.MenuTaglist.Add(tag);
            MenuConfigListInfo menus = new MenuConfigListInfo();
            menus.LanguageList.Add(menu);
            Assert.True(Common.SerializationHelper.Save(menus, Path.Combine(www, "Config", "MenuConfig.xml")));

            string siteConfig = Path.Combine(www, "data", "WebSite.config");
            XmlDocument site = new XmlDocument();
            site.Load(siteConfig);
            site.DocumentElement["Installation"].InnerText = "true";
            site.DocumentElement["Adminname"].InnerText = "admin";
            site.DocumentElement["AdminCookieKey"].InnerText = Guid.NewGuid().ToString("N");
            site.Save(siteConfig);
        }

        /// <summary>
        /// 测试进程改用 bin/data 下名为 name 的 Access（SQLite）库
        /// </summary>
        public static void UseAccessDb(string name)
        {
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
            BaseConfigInfo info = new BaseConfigInfo();
            info.Dbconnectstring = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|";
            info.Dbname = "/data/" + name;
            info.Dbtype = "access";
            info.Tableprefix = "cms_";
            info.Webpath = "/";
            Assert.True(BaseConfig.SaveConfig(info));
            DbHelper.ResetDbProvider();
        }

        /// <summary>
        /// 按 TableList.Config 在当前库中建全部表（cms_ 前缀）
        /// </summary>
        public static void CreateTables(string tableList)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(tableList);
            Dictionary<string, string> types = new Dictionary<string, string> { { "wint", "INTEGER PRIMARY KEY AUTOINCREMENT" }, { "wchar", "NVARCHAR(255)" },
                { "nvarchar", "NVARCHAR(255)" }, { "int", "INTEGER DEFAULT 0" }, { "bool", "BIT DEFAULT 0" }, { "currency", "REAL" }, { "double", "REAL" }, { "date", "DATETIME" }, { "memo", "TEXT" } };
            foreach (XmlNode table in doc.SelectNodes("/TableListInfo/TableList/TableInfo"))
            {
                IEnumerable<string> cols = table.SelectNodes("Fieldlist/FieldInfo").Cast<XmlNode>()
                    .Select(f => "[" + f["FieldName"].InnerText + "] " + types[f["FieldType"].InnerText]);
                DbHelper.ExecuteNonQuery("CREATE TABLE [cms_" + table["Tablename"].InnerText + "] (" + string.Join(",", cols) + ")");
            }
        }

        private static void AddAdmin(string name, string password, int group)
        {
            AdminUser.AdminUser_Add(new AdminUserInfo { Username = name, Password = Common.Utils.MD5(password), GroupId = group, GroupName = "", Sex = "", Info = "", Lastloginip = "",
                DiyHeadMain = "", Addtime = DateTime.Now, Lastlogintime = new DateTime(1900, 1, 1) });
        }

        public void Dispose()
        {
            Site.Dispose();
        }
    }

    /// <summary>
    /// 后台外壳：登录、首页菜单、未登录转登录页、Action.ashx
    /// </summary>
    [Collection("Database")]
    public class AdminShellTests : IClassFixture<InstalledSite>
    {
        private readonly SiteFixture _site;

        public AdminShellTests(InstalledSite site)
        {
            _site = site.Site;
        }

        /// <summary>
        /// 带 Cookie 容器的请求，不跟随跳转；返回状态码、Location 与内容
        /// </summary>
        private Tuple<int, string, string> Send(CookieContainer cookies, string path, string form = null) => new AdminClient(_site, cookies).Send(path, form);

        private CookieContainer LoginAs(string name, string password)
        {
            var client = new AdminClient(_site);
            var r = client.Login(name, password);
            Assert.Equal(302, r.Item1);
            Assert.EndsWith("Index.aspx", r.Item2);
            return client.Cookies;
        }

        [Fact]
        public void Login_RightPassword_ReachesHomeWithMenu_AndLogsOut()
        {
            var cookies = new CookieContainer();
            var form = Send(cookies, "admin/Login.aspx");
            Assert.Equal(200, form.Item1);
            Assert.Contains("name=\"password\"", form.Item3);

            cookies = LoginAs("admin", "admin888");
            var home = Send(cookies, "admin/Index.aspx");
            Assert.Equal(200, home.Item1);
            Assert.Contains("admin (创始人)", home.Item3);
            Assert.Contains("<a href=\"Content/ChannelList.aspx\" target=\"main\">栏目管理</a>", home.Item3);
            Assert.Contains("Content/ChannelAddSingle.aspx", home.Item3);
            Assert.Contains("测试站", home.Item3);
            var language = Send(cookies, "admin/Index.aspx?langid=1&webid=1");
            Assert.Equal(302, language.Item1);
            Assert.EndsWith("Index.aspx", language.Item2);

            var logout = Send(cookies, "admin/Login.aspx?action=logout");
            Assert.Equal(302, logout.Item1);
            var after = Send(cookies, "admin/Index.aspx");
            Assert.Equal(302, after.Item1);
            Assert.Contains("Login.aspx", after.Item2);
        }

        [Fact]
        public void Login_WrongPasswordOrEmptyField_IsRefusedWithMessage()
        {
            var cookies = new CookieContainer();
            var wrong = Send(cookies, "admin/Login.aspx", "username=admin&password=nope");
            Assert.Equal(200, wrong.Item1);
            Assert.Contains("用户名或密码错误", wrong.Item3);
            var empty = Send(cookies, "admin/Login.aspx", "username=admin&password=");
            Assert.Equal(200, empty.Item1);
            Assert.Contains("不能为空", empty.Item3);
            var home = Send(cookies, "admin/Index.aspx");
            Assert.Equal(302, home.Item1);
            Assert.Contains("Login.aspx", home.Item2);
        }

        [Fact]
        public void AdminPage_WithoutLogin_RedirectsToLogin()
        {
            var r = Send(new CookieContainer(), "admin/Index.aspx");
            Assert.Equal(302, r.Item1);
            Assert.Contains("Login.aspx?ActionUrl=", r.Item2);
        }

        [Fact]
        public void Action_AnswersLoggedInAdmin_AndRefusesAnonymous()
        {
            var anonymous = Send(new CookieContainer(), "admin/Action.ashx?action=ClearCache");
            Assert.Equal(403, anonymous.Item1);
            Assert.Contains("没有登录", anonymous.Item3);

            var cookies = LoginAs("admin", "admin888");
            var cache = Send(cookies, "admin/Action.ashx?action=ClearCache");
            Assert.Equal(200, cache.Item1);
            Assert.Equal("缓存已清除!", cache.Item3);
        }
    }
}
