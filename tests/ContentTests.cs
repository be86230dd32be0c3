using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 内容管理：模型与字段、栏目、自定义标签（已安装站点上经 HTTP，以创始人登录）
    /// </summary>
    [Collection("Database")]
    public class ContentTests : IClassFixture<InstalledSite>
    {
        private readonly SiteFixture _site;
        private readonly CookieContainer _cookies = new CookieContainer();

        public ContentTests(InstalledSite site)
        {
            _site = site.Site;
            Assert.Equal(302, Send("admin/Login.aspx", "username=admin&password=admin888").Item1);
        }

        private Tuple<int, string> Send(string path, string form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(_site.Url + path);
            req.AllowAutoRedirect = false;
            req.CookieContainer = _cookies;
            req.Timeout = 60000;
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse r) { resp = r; }
            using (resp)
                return Tuple.Create((int)resp.StatusCode, new StreamReader(resp.GetResponseStream()).ReadToEnd());
        }

        /// <summary>
        /// 打开页面，带上它的隐藏字段点按钮 lnbBtn，fields 为 名=值&amp;… 的表单内容
        /// </summary>
        private string Post(string path, string fields, string button = "lnbBtn")
        {
            string page = Send(path).Item2;
            var sb = new StringBuilder("__EVENTTARGET=" + button + "&__EVENTARGUMENT=");
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*name=\"(__VIEW\\w+|__EVENTVALIDATION)\"[^>]*value=\"([^\"]*)\""))
                sb.Append("&" + m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)));
            return Send(path, sb + "&" + fields).Item2;
        }

        private static string E(string s) => WebUtility.UrlEncode(s);

        /// <summary>
        /// 在站点副本的数据库上执行（测试进程临时改连接串）
        /// </summary>
        private T OnSiteDb<T>(Func<T> f)
        {
            Config.BaseConfigInfo info = Config.BaseConfig.GetConfig();
            string conn = info.Dbconnectstring;
            info.Dbconnectstring = "Data Source=" + Directory.GetFiles(Path.Combine(_site.Home, "wwwroot", "data"), "shell*.mdb")[0];
            Config.BaseConfig.SaveConfig(info);
            Data.DbHelper.ResetDbProvider();
            try { return f(); }
            finally { info.Dbconnectstring = conn; Config.BaseConfig.SaveConfig(info); Data.DbHelper.ResetDbProvider(); }
        }

        private int AddModule(string name)
        {
            string r = Post("admin/Content/ModuleAdd.aspx", "txbModule_Name=" + E(name) + "&txbIndex=m" + name.Length + "&rdbIsOpen=true&rdbSinglePage=content&ddlAssociateModule_ID=");
            Assert.Contains("新增内容成功", r);
            var all = Regex.Matches(Send("admin/Content/ModuleList.aspx").Item2, "<td>(\\d+)</td><td>" + Regex.Escape(name) + "</td>");
            Assert.Single(all);
            return int.Parse(all[0].Groups[1].Value);
        }

        [Fact]
        public void Module_AddWithField_FieldListed_EmptyNameRefused()
        {
            int mid = AddModule("文章模型");
            Assert.Contains("名称不正确", Post("admin/Content/ModuleAdd.aspx", "txbModule_Name=&txbIndex=&rdbIsOpen=true&rdbSinglePage=content&ddlAssociateModule_ID="));
            string r = Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=Source&txbDesTitle=" + E("来源") + "&ddlFieldType=String&txbValues=&txbTips=&txbErrorTips=&txbHeight=0&txbWidth=200&ddlOpenRegex=&txbRegexHtml=&chbIsShow=on");
            Assert.Contains("字段信息成功", r);
            string list = Send("admin/Content/ModuleFieldList.aspx?mid=" + mid).Item2;
            Assert.Contains("source", list);
            Assert.True(list.Contains("来源"), list);
            Assert.Contains("字段名称不能为空", Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=&txbDesTitle=x&ddlFieldType=String"));
            // 文件字段的类型与个数随字段保存，修改页读回
            Assert.Contains("字段信息成功", Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=att&txbDesTitle=" + E("附件") + "&ddlFieldType=File&txbFileTypeOrther=pdf&ddlFileAgreeCount=3"));
            string att = Send("admin/Content/ModuleFieldAdd.aspx?id=" + Regex.Match(Send("admin/Content/ModuleFieldList.aspx?mid=" + mid).Item2, "<td>(\\d+)</td><td>att</td>").Groups[1].Value).Item2;
            Assert.Contains("value=\"pdf\" name=\"txbFileTypeOrther\"", att);
            Assert.Contains("selected=\"selected\" value=\"3\"", att);
            string fid = Regex.Match(list, "DeleteModuleField&amp;id=(\\d+)").Groups[1].Value;
            Assert.Equal("ok", Send("admin/Action.ashx?action=DeleteModuleField&id=" + fid).Item2);
            Assert.DoesNotContain("来源", Send("admin/Content/ModuleFieldList.aspx?mid=" + mid).Item2);
        }

        [Fact]
        public void Channel_AddUnderAnother_ShownInTree_EmptyNameRefused()
        {
            int mid = AddModule("栏目模型");
            string form = "&rdbFolderIsDiy=0&txbDirName=&txbIntro=&chbIsShow=on&txbPageTitle=&txbKeywords=&txbDescription=&rdbPageType=html&ddlRewriteList=&ddlRewriteDetail=&txbPageHomeTemplate=&txbPageListTemplate=&txbPageDetailTemplate=";
            string r = Post("admin/Content/ChannelAdd.aspx", "txbChannel_Name=" + E("新闻中心") + "&txbIndex=news&ddlP_id=0&ddlModule_id=" + mid + form);
            Assert.True(r.Contains("添加成功"), r);
            int pid = int.Parse(Regex.Match(r, "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
            r = Post("admin/Content/ChannelAdd.aspx?pid=" + pid, "txbChannel_Name=" + E("公司新闻") + "&txbIndex=corp&ddlP_id=" + pid + "&ddlModule_id=" + mid + form);
            Assert.Contains("添加成功", r);
            string tree = Send("admin/Content/ChannelList.aspx").Item2;
            Assert.Contains("新闻中心", tree);
            Assert.Matches("pid=\"" + pid + "\"[^\n]*公司新闻", tree);
            Assert.Contains("栏目名称不能为空", Post("admin/Content/ChannelAdd.aspx", "txbChannel_Name=&txbIndex=x&ddlP_id=0&ddlModule_id=" + mid + form));
            // 同名顶级栏目自动生成的目录不重复
            int twin = int.Parse(Regex.Match(Post("admin/Content/ChannelAdd.aspx", "txbChannel_Name=" + E("新闻中心") + "&txbIndex=news2&ddlP_id=0&ddlModule_id=" + mid + form), "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
            Func<int, string> url = id => Regex.Match(Send("admin/Action.ashx?action=LoadChannelTree").Item2, "value=\"" + id + "\"[^>]*url=\"([^\"]*)\"").Groups[1].Value;
            Assert.NotEqual(url(pid), url(twin));
            // 安装测试数据的单页栏目也在 Action.ashx 栏目树中
            string[] testData = File.ReadAllLines(Path.Combine(_site.Home, "wwwroot/Install/Sql/TestData/Access.sql"));
            OnSiteDb(() => Data.DbHelper.ExecuteNonQuery(testData[1].Replace("{prefix}", "cms_")) + Data.DbHelper.ExecuteNonQuery(testData[2].Replace("{prefix}", "cms_")));
            Assert.Contains("联系我们", Send("admin/Action.ashx?action=LoadChannelTree").Item2);
        }

        /// <summary>
        /// 栏目改上级后其下级的 NodePath 随之改写（Action.ashx 栏目树的 depth），删除栏目连同下级，同级内排序
        /// </summary>
        [Fact]
        public void Channel_Reparent_RebasesChildren_Delete_RemovesChildren()
        {
            int mid = AddModule("树模型");
            string form = "&ddlModule_id=" + mid + "&rdbFolderIsDiy=0&txbDirName=&txbIntro=&chbIsShow=on&rdbPageType=html&ddlRewriteList=&ddlRewriteDetail=";
            Func<string, string, int, int> add = (name, index, p) => int.Parse(Regex.Match(Post("admin/Content/ChannelAdd.aspx",
                "txbChannel_Name=" + E(name) + "&txbIndex=" + index + "&ddlP_id=" + p + form), "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
            int a = add("甲栏目", "ca", 0), b = add("乙栏目", "cb", a), c = add("丙栏目", "cc", 0), d = add("丁栏目", "cd", c);
            Func<string> tree = () => Send("admin/Action.ashx?action=LoadChannelTree").Item2;
            Assert.Matches("value=\"" + b + "\"[^>]*depth=\"2\"", tree());
            string single = Post("admin/Content/ChannelAddSingle.aspx", "txbChannel_Name=" + E("关于我们") + "&txbIndex=about&ddlP_id=" + a + "&ddlModule_id=" + mid + "&chbIsShow=on&rdbPageType=aspx&txbAspxHomeFileName=about&txbPageHomeTemplate=about.html");
            Assert.True(single.Contains("添加成功"), single);
            int sid = int.Parse(Regex.Match(single, "栏目 (\\d+) 添加成功").Groups[1].Value);
            Assert.Equal(200, Send("admin/Content/ChannelAddSingle.aspx?id=" + sid).Item1);
            Assert.Contains("修改成功", Post("admin/Content/ChannelAddSingle.aspx?id=" + sid, "txbChannel_Name=" + E("关于我们") + "&txbIndex=about&ddlP_id=" + a + "&chbIsShow=on&chbShowAbout=on&rdbPageType=aspx&txbAspxHomeFileName=about&txbPageHomeTemplate=about.html"));
            Assert.Matches("id=\"chbShowAbout\"[^>]*checked", Send("admin/Content/ChannelAddSingle.aspx?id=" + sid).Item2);
            var view = Send("admin/Content/ChannelView.aspx?Type=" + a);
            Assert.True(view.Item1 == 302, view.Item2);
            string home = Post("admin/Content/ChannelIndexAdd.aspx", "txbChannel_Name=" + E("首页") + "&txbPageTitle=&txbKeywords=&txbDescription=&rdbPageType=&txbPageHomeTemplate=index.html");
            Assert.True(home.Contains("成功保存栏目"), home);
            Assert.Contains("栏目名称不能为空", Post("admin/Content/ChannelIndexAdd.aspx", "txbChannel_Name=&txbPageHomeTemplate=index.html"));
            Assert.Contains("栏目名称不能为空", Post("admin/Content/ChannelAddSingle.aspx", "txbChannel_Name=&txbIndex=ab2&ddlP_id=" + a + "&ddlModule_id=" + mid + "&rdbPageType=aspx&txbAspxHomeFileName=ab2"));
            Assert.Contains("不能将栏目移动到自身或其下级栏目", Post("admin/Content/ChannelAdd.aspx?id=" + a, "txbChannel_Name=" + E("甲栏目") + "&txbIndex=ca&ddlP_id=" + b + form));
            Assert.Contains("修改成功", Post("admin/Content/ChannelAdd.aspx?id=" + a, "txbChannel_Name=" + E("甲栏目") + "&txbIndex=ca&ddlP_id=" + c + form));
            Assert.Matches("value=\"" + b + "\"[^>]*depth=\"3\"", tree());
            Func<int, string> url = id => Regex.Match(tree(), "value=\"" + id + "\"[^>]*url=\"([^\"]*)\"").Groups[1].Value;
            Assert.StartsWith(url(c), url(b));
            Assert.Equal("ok|" + c, Send("admin/Action.ashx?action=MoveChannel&id=" + a + "&pid=" + c + "&position=0").Item2);
            Assert.True(tree().IndexOf("甲栏目") < tree().IndexOf("丁栏目"), tree());
            Assert.Contains("排序成功", Send("admin/Content/ChannelList.aspx?act=down&ID=" + a + "&PID=" + c + "&pg=1").Item2);
            Assert.True(tree().IndexOf("甲栏目") > tree().IndexOf("丁栏目"), tree());
            Assert.Contains("批量修改", Post("admin/Content/ChannelBatch.aspx", "lsbChannel=" + d + "&chbEditIsShow=on"));
            Assert.Matches("value=\"" + d + "\"[^>]*enabled=\"false\"", tree());
            Assert.Contains("只能在同一上级", Send("admin/Action.ashx?action=MoveChannel&id=" + b + "&pid=" + c + "&position=0").Item2);
            Assert.Equal("ok", Send("admin/Action.ashx?action=DeleteChannel&id=" + c).Item2);
            Assert.DoesNotContain("乙栏目", tree());
            Assert.DoesNotContain("丁栏目", tree());
            Assert.DoesNotContain("关于我们", tree());
            Assert.Equal("no", Send("admin/Action.ashx?action=DeleteChannel&channelids=x").Item2);
        }

        /// <summary>
        /// 模型内容：按模型字段添加、列表、修改、隐藏、静态页生成/删除、移动到另一栏目、删除；删除栏目连同下级栏目的内容
        /// </summary>
        [Fact]
        public void ModuleContent_AddEditListMove_Html_DeleteWithChannel()
        {
            int mid = AddModule("内容测试模型");
            Assert.Contains("字段信息成功", Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=Source&txbDesTitle=" + E("来源") + "&ddlFieldType=String&txbWidth=200&chbIsShow=on"));
            string form = "&ddlModule_id=" + mid + "&rdbFolderIsDiy=1&chbIsShow=on&rdbPageType=html&ddlRewriteList=&ddlRewriteDetail=";
            Func<string, string, int, int> add = (index, dir, p) => int.Parse(Regex.Match(Post("admin/Content/ChannelAdd.aspx",
                "txbChannel_Name=" + index + "&txbIndex=" + index + "&ddlP_id=" + p + "&txbDirName=" + dir + form), "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
            int c1 = add("mc1", "mcone", 0), c2 = add("mc2", "mctwo", 0), c3 = add("mc3", "mcthree", c2);
            Directory.CreateDirectory(Path.Combine(_site.Home, "wwwroot/templet/Default"));
            File.WriteAllText(Path.Combine(_site.Home, "wwwroot/templet/Default/detail.html"), "<h1>{$Content.Title}</h1>");
            Func<int, string, string, string> save = (c, query, title) => Post("admin/Content/ModuleContentAdd.aspx?" + query, "ddlChannel_id=" + c + "&txbChannel_Name=" + E(title)
                + "&Module_Field_Source=" + E("新华社") + "&txbPageName=n" + c + "&chbIsShow=on&rdbPageType=html");
            string r = save(c1, "channelid=" + c1, "第一条");
            int cid = int.Parse(Regex.Match(r, "内容\\(ID:(\\d+)\\)添加成功").Groups[1].Value);
            string file1 = Path.Combine(_site.Home, "wwwroot/mcone/n" + c1 + ".html");
            Func<string, bool, bool> wait = (f, exists) => { for (int i = 0; i < 50 && File.Exists(f) != exists; i++) System.Threading.Thread.Sleep(100); return File.Exists(f) == exists; };
            Assert.True(wait(file1, true));
            Assert.Contains("<h1>第一条</h1>", File.ReadAllText(file1));
            Func<int, string> list = c => Send("admin/Content/ModuleContentList.aspx?channelid=" + c).Item2;
            Assert.Matches("第一条</td><td>新华社", list(c1));
            Assert.Contains("修改成功", save(c1, "id=" + cid, "第一条改"));
            Assert.Contains("标题不能为空", save(c1, "id=" + cid, ""));
            Assert.Equal(302, Send("admin/Content/ModuleContentList.aspx?channelid=" + c1 + "&id=" + cid + "&act=hide").Item1);
            Assert.Contains("act=show", list(c1));
            Send("admin/Content/ModuleContentList.aspx?channelid=" + c1 + "&id=" + cid + "&act=show");
            Assert.Equal("ok", Send("admin/Action.ashx?action=DeleteHtml&id=" + cid).Item2);
            Assert.False(File.Exists(file1));
            Assert.Equal("ok", Send("admin/Action.ashx?action=CreateHtml&id=" + cid).Item2);
            Assert.Contains("第一条改", File.ReadAllText(file1));
            Assert.Contains("字段信息成功", Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=Att&txbDesTitle=" + E("附件") + "&ddlFieldType=File&txbWidth=200&chbIsShow=on"));
            Func<string, int> addFile = path => OnSiteDb(() => Data.Files.Files_Add(new Entity.FilesInfo { FilePath = path, CIDList = "", Addtime = DateTime.Now }));
            int fa = addFile("/UploadFiles/t/a.txt"), fb = addFile("/UploadFiles/t/b.txt");
            int att = int.Parse(Regex.Match(Post("admin/Content/ModuleContentAdd.aspx?channelid=" + c1, "ddlChannel_id=" + c1 + "&txbChannel_Name=" + E("附件内容")
                + "&Module_Field_Att=" + E("/UploadFiles/t/a.txt,a>/UploadFiles/t/b.txt,b>") + "&chbIsShow=on&rdbPageType=html"), "内容\\(ID:(\\d+)\\)").Groups[1].Value);
            Assert.Equal(2, Regex.Matches(OnSiteDb(() => Data.Files.Files_GetModel(fa).CIDList + Data.Files.Files_GetModel(fb).CIDList), Regex.Escape("content[" + att + "]")).Count);
            Assert.Equal("ok", Send("admin/Action.ashx?action=MoveContent&contentids=" + cid + "&tochannelid=" + c2).Item2);
            Assert.Contains("第一条改", list(c2));
            Assert.DoesNotContain("第一条改", list(c1));
            Assert.True(wait(file1, false));
            Assert.True(wait(Path.Combine(_site.Home, "wwwroot/mctwo/n" + c1 + ".html"), true));
            Send("admin/Content/ModuleContentList.aspx?channelid=" + c2 + "&id=" + cid + "&act=del");
            Assert.DoesNotContain("第一条改", list(c2));
            int child = int.Parse(Regex.Match(save(c3, "channelid=" + c3, "下级内容"), "内容\\(ID:(\\d+)\\)").Groups[1].Value);
            Assert.Contains("下级内容", list(c3));
            Assert.Equal("ok", Send("admin/Action.ashx?action=DeleteChannel&id=" + c2).Item2);
            Assert.DoesNotContain("下级内容", Send("admin/Content/ModuleContentAdd.aspx?id=" + child).Item2);
        }

        [Fact]
        public void Label_Saved_AndListed()
        {
            string r = Post("admin/Content/LabelDiyAdd.aspx?type=listdiy", "txbLblName=" + E("新闻列表") + "&txbLblXml=" + E("<label><title_count>20</title_count></label>"));
            Assert.Contains("添加成功", r);
            string list = Send("admin/Content/LabelDiyList.aspx?type=listdiy").Item2;
            Assert.Contains("新闻列表", list);
            Assert.Contains("标签名称已存在", Post("admin/Content/LabelDiyAdd.aspx?type=listdiy", "txbLblName=" + E("新闻列表") + "&txbLblXml=x"));
            string id = Regex.Match(list, "DeleteLabel&amp;id=(\\d+)").Groups[1].Value;
            // 修改页的多行文本框原样打开（不多出前导制表符）
            Assert.Contains("id=\"txbLblXml\">\r\n&lt;label&gt;", Send("admin/Content/LabelDiyAdd.aspx?id=" + id + "&type=listdiy").Item2);
            Assert.Equal("ok", Send("admin/Action.ashx?action=DeleteLabel&id=" + id).Item2);
            Assert.DoesNotContain("新闻列表", Send("admin/Content/LabelDiyList.aspx?type=listdiy").Item2);
        }

        /// <summary>
        /// 栏目标签、内容标签：保存表单所填的设置，修改页按所存设置打开
        /// </summary>
        [Fact]
        public void LabelDiy_ChannelAndContent_ReopenWithPostedSettings()
        {
            Assert.Contains("添加成功", Post("admin/Content/LabelDiyAdd.aspx?type=nodediy", "txbLblName=" + E("栏目导航") + "&ChannelID=0&Depth=2&SonDepth=3&MaxNum=10&isOutLink=1&OrderField=Hits"));
            Assert.Contains("添加成功", Post("admin/Content/LabelDiyAdd.aspx?type=Contentdiy", "txbLblName=" + E("最新内容") + "&ChannelID=0&TopNum=5&ShowNum=7&IsRecommend=1&Template=" + E("<li>{title}</li>")));
            Func<string, string> edit = type => Send("admin/Content/LabelDiyAdd.aspx?id=" + Regex.Match(Send("admin/Content/LabelDiyList.aspx?type=" + type).Item2, "DeleteLabel&amp;id=(\\d+)").Groups[1].Value).Item2;
            string node = edit("nodediy"), content = edit("Contentdiy");
            Assert.Contains("id=\"MaxNum\" value=\"10\"", node);
            Assert.Contains("<option value=\"2\" selected>2</option>", node);
            Assert.Contains("<option value=\"3\" selected>3</option>", node);
            Assert.Contains("value=\"1\" checked id=\"isOutLink\"", node);
            Assert.Contains("<option value=\"5\" selected=\"selected\">5</option>", content);
            Assert.Contains("<option value=\"7\" selected=\"selected\">7</option>", content);
            Assert.Contains("id=\"IsRecommend\" value=\"1\" checked=\"checked\"", content);
            Assert.Contains("&lt;li&gt;{title}&lt;/li&gt;</textarea>", content);
        }

        /// <summary>
        /// 选用随网站附带的默认模板（/templet/zh-cn），后台生成静态页：首页、栏目页、详细页
        /// </summary>
        [Fact]
        public void CreatHtml_HomeListDetail_FromShippedDefaultTemplate()
        {
            Assert.Contains("默认模板", Send("admin/Sys/TemplateList.aspx").Item2);
            Assert.Contains("模板选择成功", Post("admin/Sys/TemplateList.aspx", "select_TemplatePath=/templet/zh-cn"));
            int mid = AddModule("静态页模型");
            int c = int.Parse(Regex.Match(Post("admin/Content/ChannelAdd.aspx", "txbChannel_Name=" + E("静态栏目") + "&txbIndex=st&ddlP_id=0&ddlModule_id=" + mid
                + "&rdbFolderIsDiy=1&txbDirName=static&txbIntro=" + E("栏目简介") + "&chbIsShow=on&rdbPageType=html&ddlRewriteList=&ddlRewriteDetail="), "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
            int id = int.Parse(Regex.Match(Post("admin/Content/ModuleContentAdd.aspx?channelid=" + c, "ddlChannel_id=" + c + "&txbChannel_Name=" + E("静态内容") + "&Module_Field_Content=" + E("<p>文章正文</p>") + "&chbIsShow=on&rdbPageType=html"), "内容\\(ID:(\\d+)\\)").Groups[1].Value);
            string home = Path.Combine(_site.Home, "wwwroot/index.html"), list = Path.Combine(_site.Home, "wwwroot/static/index.html"), detail = Path.Combine(_site.Home, "wwwroot/static/detail_" + id + ".html");
            Func<string, string> read = f => { for (int i = 0; i < 50 && !File.Exists(f); i++) System.Threading.Thread.Sleep(100); return File.ReadAllText(f); };
            Assert.Contains("添加成功", Post("admin/Content/ChannelAddSingle.aspx", "txbChannel_Name=" + E("公司简介") + "&txbIndex=intro&ddlP_id=0&ddlModule_id=" + mid
                + "&txbIntro=" + E("单页正文") + "&chbIsShow=on&chbShowIndex=on&rdbPageType=html&txbAspxHomeFileName=intro&txbPageHomeTemplate=detail.html"));
            Assert.True(System.Threading.SpinWait.SpinUntil(() => read(Path.Combine(_site.Home, "wwwroot/intro.html")).Contains("<div>单页正文</div>"), 5000));
            read(detail);
            File.Delete(detail);
            Assert.Contains("首页生成完毕", Post("admin/Sys/CreatHtml.aspx?action=home", "", "lnbHome"));
            Post("admin/Sys/CreatHtml.aspx?action=channel", "lsbChannel=" + c + "&ddlTime=0", "lbtChannel");
            Post("admin/Sys/CreatHtml.aspx?action=detail", "lsbChannel_1=" + c + "&ddlTime_1=0", "lbtDetail");
            Assert.Contains("<h1>测试站</h1>", read(home));
            Assert.Contains("<a href=\"/intro.html\">公司简介</a>", read(home));
            Assert.Matches("<h1>静态栏目</h1>[\\s\\S]*栏目简介[\\s\\S]*<a href=\"/static/detail_" + id + ".html\">静态内容</a>", read(list));
            Assert.Contains("<title>静态内容 - 测试站</title>", read(detail));
            Assert.Contains("<div><p>文章正文</p></div>", read(detail));
        }

        /// <summary>
        /// 正文勾选下载远程图片：本机 HTTP 上的图片存到上传目录（/UploadFiles/年/月日/）；指向文件表里附件的链接改为 /download.aspx?id=编号，它转到附件
        /// </summary>
        [Fact]
        public void ModuleContent_RemoteImageStored_AttachmentLinked()
        {
            var tcp = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                System.Threading.Tasks.Task.Run(() => { while (true) { var ctx = http.GetContext(); ctx.Response.ContentType = "image/png"; ctx.Response.OutputStream.Write(png, 0, png.Length); ctx.Response.Close(); } });
                int mid = AddModule("远程图片内容模型");
                Assert.Contains("字段信息成功", Post("admin/Content/ModuleFieldAdd.aspx?mid=" + mid, "txbFieldName=body&txbDesTitle=" + E("正文") + "&ddlFieldType=Content&chbIsShow=on"));
                int c = int.Parse(Regex.Match(Post("admin/Content/ChannelAdd.aspx", "txbChannel_Name=" + E("远程") + "&txbIndex=rm&ddlP_id=0&ddlModule_id=" + mid
                    + "&rdbFolderIsDiy=1&txbDirName=remote&chbIsShow=on&rdbPageType=html&ddlRewriteList=&ddlRewriteDetail="), "栏目\\(ID:(\\d+)\\)").Groups[1].Value);
                int fid = OnSiteDb(() => Data.Files.Files_Add(new Entity.FilesInfo { FilePath = "/UploadFiles/t/c.txt", CIDList = "", Addtime = DateTime.Now }));
                string body = "<img src=\"http://127.0.0.1:" + port + "/r.png\" /><a href=\"/UploadFiles/t/c.txt\">附件</a>";
                int id = int.Parse(Regex.Match(Post("admin/Content/ModuleContentAdd.aspx?channelid=" + c, "ddlChannel_id=" + c + "&txbChannel_Name=" + E("远程图片")
                    + "&Module_Field_body=" + E(body) + "&Module_Field_body_RemotImg=1&chbIsShow=on&rdbPageType=html"), "内容\\(ID:(\\d+)\\)").Groups[1].Value);
                string edit = WebUtility.HtmlDecode(Send("admin/Content/ModuleContentAdd.aspx?id=" + id).Item2);
                Assert.Contains("<a href=\"/download.aspx?id=" + fid + "\">附件</a>", edit);
                Assert.Contains("content[" + id + "]", OnSiteDb(() => Data.Files.Files_GetModel(fid).CIDList));
                Assert.Contains("/UploadFiles/t/c.txt\">here</a>", Send("download.aspx?id=" + fid).Item2);
                string saved = Regex.Match(edit, "<img src=\"(/UploadFiles/" + DateTime.Now.ToString("yyyy/MMdd") + "/\\w+\\.png)\"").Groups[1].Value;
                Assert.Equal(png, File.ReadAllBytes(Path.Combine(_site.Home, "wwwroot" + saved)));
            }
        }
    }
}
