using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Config;
using Data;
using Entity;
using WebSite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 站点运行时：按域名找站点、WebBI 大数运算、计划任务（静态页更新、备份）（安装程序建的临时 SQLite 数据库）
    /// </summary>
    [Collection("Database")]
    public class WebSiteTests : IDisposable
    {
        private readonly string _name = "w" + Guid.NewGuid().ToString("N") + ".mdb";
        private readonly string _root = AppDomain.CurrentDomain.BaseDirectory;

        public WebSiteTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "Config"));
            string filter = Path.Combine(_root, "Config", "Filter.config");
            if (!File.Exists(filter))
                File.WriteAllText(filter, "<?xml version=\"1.0\"?><FilterConfigInfo><Filterstring></Filterstring><Isused>false</Isused></FilterConfigInfo>");
            DataTablesTests.InstallAccessDb(_name);
            WebSiteDictionary.ResetWebSite();
        }

        public void Dispose()
        {
            WebSiteDictionary.ResetWebSite();
            foreach (string f in Directory.GetFiles(Path.Combine(_root, "data"), Path.GetFileNameWithoutExtension(_name) + "*"))
                File.Delete(f);
        }

        private static int AddSite(string name, string url, params string[] languagePaths)
        {
            WebGroupInfo g = new WebGroupInfo();
            g.WebName = name;
            g.WebUrl = url;
            g.WebFolder = "";
            g.WebManagePath = "admin";
            g.PageType = "0";
            g.Addtime = DateTime.Now;
            g.ID = WebGroup.WebGroup_Add(g);
            for (int i = 0; i < languagePaths.Length; i++)
            {
                LanguageInfo l = new LanguageInfo();
                l.WebGroup_ID = g.ID;
                l.LanguageName = name + languagePaths[i];
                l.LanguageMark = languagePaths[i] == "" ? "zh-cn" : languagePaths[i];
                l.LanguagePath = languagePaths[i];
                l.IsDefault = i == 0;
                l.Addtime = DateTime.Now;
                Language.Language_Add(l);
            }
            return g.ID;
        }

        [Fact]
        public void GetVisitWeb_MatchesTheRequestHostAmongSeveralSites()
        {
            int a = AddSite("A", "http://www.a.com/", "", "en");
            int b = AddSite("B", "b.example.org:8080", "");
            int c = AddSite("C", "www.c.net", "");

            Dictionary<string, VisitWebInfo> list = WebSiteDictionary.GetWebList;
            Assert.Equal(3, list.Count);
            Assert.Equal(b, list["b.example.org:8080"].WebId);

            VisitWebInfo web = WebSiteDictionary.GetVisitWeb("www.c.net", "/");
            Assert.Equal(c, web.WebId);
            Assert.Equal("C", web.WebName);

            web = WebSiteDictionary.GetVisitWeb("WWW.A.COM", "/index.html");
            Assert.Equal(a, web.WebId);
            Assert.Equal("A", web.LanguageInfo.LanguageName);
            Assert.Equal(2, web.LanguageList.Count);

            web = WebSiteDictionary.GetVisitWeb("www.a.com", "/en/news/1.html");
            Assert.Equal(a, web.WebId);
            Assert.Equal("Aen", web.LanguageInfo.LanguageName);
            Assert.Equal(web.LanguageInfo.LanguageId, web.LanguageId);
            // 改了副本不影响缓存
            Assert.Equal("A", WebSiteDictionary.GetVisitWeb("www.a.com", "/").LanguageInfo.LanguageName);

            Assert.Equal(b, WebSiteDictionary.GetVisitWeb("b.example.org:8080", "/").WebId);
            Assert.Null(WebSiteDictionary.GetVisitWeb("b.example.org", "/"));
            Assert.Null(WebSiteDictionary.GetVisitWeb("www.d.com", "/"));

            // 新加的站点与语言在重置缓存后才看得到
            int d = AddSite("D", "www.d.com", "", "jp");
            Assert.Null(WebSiteDictionary.GetVisitWeb("www.d.com", "/"));
            WebSiteDictionary.ResetWebSite();
            Assert.Equal("Djp", WebSiteDictionary.GetVisitWeb("www.d.com", "/jp/").LanguageInfo.LanguageName);
            Assert.Equal(d, WebSiteDictionary.GetWebList["www.d.com"].WebId);

            // 改域名后按新域名找到，旧域名找不到
            WebGroupInfo g = WebGroup.WebGroup_GetModel(c);
            g.WebUrl = "new.c.net";
            WebSiteDictionary.Update_WebLanguage_Webgroup(g);
            Assert.Null(WebSiteDictionary.GetVisitWeb("www.c.net", "/"));
            Assert.Equal(c, WebSiteDictionary.GetVisitWeb("new.c.net", "/").WebId);
            WebSiteDictionary.Remove_WebLanguage_Webgroup("http://new.c.net");
            Assert.Null(WebSiteDictionary.GetVisitWeb("new.c.net", "/"));
            Assert.Equal(3, WebSiteDictionary.GetWebList.Count);
        }

        [Fact]
        public void WebBI_ModPowAndBytesAgreeWithBigInteger()
        {
            Random r = new Random(7);
            for (int i = 0; i < 20; i++)
            {
                byte[] nb = new byte[64], xb = new byte[60], eb = new byte[3];
                r.NextBytes(nb);
                r.NextBytes(xb);
                r.NextBytes(eb);
                nb[0] |= 0x80;
                BigInteger n = ToBig(nb), x = ToBig(xb), e = ToBig(eb);
                string hex = x.ToString("x").TrimStart('0');
                WebBI result = new WebBI(hex, 16).modPow(new WebBI(eb), new WebBI(nb));
                Assert.Equal(BigInteger.ModPow(x, e, n), ToBig(result.getBytes()));
            }
            Assert.Equal(new byte[] { 1, 0, 1 }, new WebBI(Convert.FromBase64String("AQAB")).getBytes());
            Assert.Equal(new byte[] { 0x12, 0xab }, new WebBI("12AB", 16).getBytes());
            Assert.Equal(new byte[] { 0xff }, new WebBI(new byte[] { 0, 0xff }).getBytes());
            Assert.Throws<FormatException>(() => new WebBI("12G", 16));
        }

        private static BigInteger ToBig(byte[] be)
        {
            byte[] le = new byte[be.Length + 1];
            for (int i = 0; i < be.Length; i++)
                le[i] = be[be.Length - 1 - i];
            return new BigInteger(le);
        }

        [Fact]
        public void ScheduledUpdate_WritesChannelAndDetailPagesWithTagLinks_AndDelDetailHtmlRemovesTheDetails()
        {
            int web = AddSite("Site", "www.html.com", "cn");
            LanguageInfo lang = Language.Language_GetModel(1);
            Assert.NotNull(lang);
            string folder = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TemplateInfo t = new TemplateInfo();
            t.TemplateName = "test";
            t.TemplatePath = folder;
            t.WebGroup_Id = web;
            t.Language_Id = lang.ID;
            t.ID = Template.Template_Add(t);
            WebSiteDictionary.Update_WebLanguage_Template(t);
            string tplDir = Path.Combine(_root, "templet", folder);
            Directory.CreateDirectory(tplDir);
            File.WriteAllText(Path.Combine(tplDir, "news_list.html"), "<h1>{$Channel.ChannelName}</h1>{$ContentList}");
            File.WriteAllText(Path.Combine(tplDir, "news_detail.html"), "<title>{$Content.Title} - {$Web.WebName}</title>{$Content.Content}");

            ChannelInfo ch = new ChannelInfo();
            ch.ChannelName = "新闻";
            ch.DirName = "news";
            ch.NodePath = "0";
            ch.PageListTemplate = "news_list.html";
            ch.PageDetailTemplate = "news_detail.html";
            ch.RewriteList = "list.aspx";
            ch.IsShow = true;
            ch.ShowIndex = true;
            ch.WebGroup_Id = web;
            ch.Language_Id = lang.ID;
            ch.Addtime = DateTime.Now;
            ch.LastEditTime = DateTime.Now;
            ch.ID = Channel.Channel_Add(ch);

            Module_ContentInfo mc = new Module_ContentInfo();
            mc.Title = "第一篇";
            mc.Content = "关于CMS的介绍";
            mc.Channel_ID = ch.ID;
            mc.IsShow = true;
            mc.WebGroup_Id = web;
            mc.Language_Id = lang.ID;
            mc.AddTime = DateTime.Now;
            mc.EditTime = DateTime.Now;
            mc.ID = Module_Content.Module_Content_Add(mc);

            TagInfo tag = new TagInfo();
            tag.TagName = "CMS";
            tag.TagLink = "/tag/cms.html";
            tag.Language_Id = lang.ID;
            tag.WebGroup_Id = web;
            tag.Addtime = DateTime.Now;
            tag.ID = Tag.Tag_Add(tag);
            WebSiteDictionary.Update_Tag(tag);

            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("_languagemodel", lang);
            p.Add("_webgroupmodel", WebSiteDictionary.GetWebLanguageInfo(lang.ID));
            p.Add("_channelidlist", "0," + ch.ID);
            p.Add("_time", 0);
            p.Add("_starttime", DateTime.MinValue);
            p.Add("_endtime", DateTime.MaxValue);

            string list = Path.Combine(_root, "cn", "news", "list.html");
            string detail = Path.Combine(_root, "cn", "news", "detail_" + mc.ID + ".html");
            try
            {
                // 计划任务“系统更新”（类型 0）按任务的栏目写栏目页和详细页，正文里的标签加上链接
                TaskInfo task = new TaskInfo { TaskName = "更新", TaskType = "0", Hour = 4, Minute = 5, DayOfWeek = 7, Language_Id = lang.ID, WebGroup_Id = web,
                    TaskXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ServerInfo><channel>," + ch.ID + "</channel><time>0</time><starttime>1900-1-1</starttime><endtime>1900-1-1</endtime></ServerInfo>" };
                Data.Task.Task_Add(task);
                File.WriteAllText(Path.Combine(_root, "Config", "event.config"), "<?xml version=\"1.0\"?><ScheduleConfigInfo><enabled>false</enabled><events /></ScheduleConfigInfo>");
                Assert.True(WebSite.Schedule.EventManager.SaveTaskToConfig());
                Assert.Equal(1, WebSite.Schedule.EventManager.Execute(new DateTime(2024, 3, 6, 4, 5, 0)));
                Assert.Equal("<h1>新闻</h1><ul><li><a href=\"/cn/news/detail_" + mc.ID + ".html\">第一篇</a></li></ul>", File.ReadAllText(list));
                Assert.Equal("<title>第一篇 - Site</title>关于<a href=\"/tag/cms.html\" title=\"CMS\">CMS</a>的介绍", File.ReadAllText(detail));

                WebAction.DelDetailHtml(p);
                Assert.False(File.Exists(detail));
                Assert.True(File.Exists(list));
            }
            finally
            {
                Directory.Delete(Path.Combine(_root, "cn"), true);
                Directory.Delete(tplDir, true);
            }
        }

        [Fact]
        public void ScheduledBackup_RunsAtItsTime_FromTheTaskWrittenToEventConfig()
        {
            string file = Path.Combine(_root, "Config", "event.config");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><ScheduleConfigInfo><enabled>false</enabled><events><Event key=\"sys\" hour=\"1\" minute=\"0\" type=\"x\" enabled=\"true\" is_system_event=\"true\" /></events></ScheduleConfigInfo>");
            TaskInfo task = new TaskInfo();
            task.TaskName = "备份";
            task.Hour = 3;
            task.Minute = 30;
            task.DayOfWeek = 2;
            task.TaskType = "DataBase";
            task.TaskXml = "";
            task.AddTime = DateTime.Now;
            task.LastTime = DateTime.Now;
            task.ID = Data.Task.Task_Add(task);

            Assert.True(WebSite.Schedule.EventManager.SaveTaskToConfig());
            string xml = File.ReadAllText(file);
            Assert.Contains("key=\"sys\"", xml);
            Assert.Contains("key=\"" + task.ID + "\"", xml);
            Assert.Contains("type=\"DataBase\"", xml);
            Assert.Contains("hour=\"3\"", xml);
            Assert.Contains("<enabled>true</enabled>", xml);

            // 备份页的星期 2 为周一（2024-01-01）；别的分钟、别的星期、未知类型的系统事件都不执行
            Assert.Equal(0, WebSite.Schedule.EventManager.Execute(new DateTime(2024, 1, 1, 3, 29, 0)));
            Assert.Equal(0, WebSite.Schedule.EventManager.Execute(new DateTime(2024, 1, 2, 3, 30, 0)));
            Assert.Equal(0, WebSite.Schedule.EventManager.Execute(new DateTime(2024, 1, 1, 1, 0, 0)));
            string backup = Path.Combine(_root, "data", "20240101033000.config");
            Assert.False(File.Exists(backup));
            Assert.Equal(1, WebSite.Schedule.EventManager.Execute(new DateTime(2024, 1, 1, 3, 30, 0)));
            Assert.True(new FileInfo(backup).Length > 0);
            File.Delete(backup);
            Assert.Equal(new DateTime(2024, 1, 1, 3, 30, 0), Data.Task.Task_GetModel(task.ID).LastTime);
        }
    }
}
