using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 功能包页面（广告、链接、IM、标签、关键字组、表单、文件、计划任务、邮件）：在已安装的站点上经 HTTP 操作
    /// </summary>
    [Collection("Database")]
    public class PackageTests : IClassFixture<InstalledSite>
    {
        private readonly SiteFixture _site;
        private readonly AdminClient _admin;

        public PackageTests(InstalledSite site)
        {
            _site = site.Site;
            _admin = new AdminClient(_site) { Referer = true, PageMustLoad = true };
            Assert.Equal(302, _admin.Login().Item1);
        }

        private Tuple<int, string, string> Send(string path, string form = null) => _admin.Send(path, form);

        /// <summary>
        /// 打开页面，带上隐藏字段（视图状态）与给定字段回发 lnbBtn（或 target）
        /// </summary>
        private string PostBack(string path, string target, params string[] pairs) => _admin.PostBack(path, target, pairs);

        private string Page(string path)
        {
            var r = Send(path);
            Assert.True(r.Item1 == 200, path + ": " + r.Item3);
            return r.Item3;
        }

        [Fact]
        public void AdPlanAndAd_AddEditList_InTheChosenPlan()
        {
            Assert.Contains("添加成功", PostBack("admin/Package/AdPlanAdd.aspx", "lnbBtn", "txbADPlanName", "首页横幅", "txbPlanIndex", "banner", "ddlCarousel", "ShowIndex", "chbIsShow", "on"));
            Assert.Contains("添加成功", PostBack("admin/Package/AdPlanAdd.aspx", "lnbBtn", "txbADPlanName", "侧栏", "txbPlanIndex", "side", "ddlCarousel", "ShowIndex"));
            Assert.Contains("方案索引不能为空", PostBack("admin/Package/AdPlanAdd.aspx", "lnbBtn", "txbADPlanName", "空索引", "txbPlanIndex", ""));
            string plans = Page("admin/Package/AdPlanList.aspx");
            Assert.Contains("首页横幅", plans);
            Assert.Contains("AdList.aspx?PlanId=2", plans);

            Assert.Contains("广告添加成功", PostBack("admin/Package/AdAdd.aspx?PlanId=2", "lnbBtn", "txbAdName", "侧栏广告", "txbLink", "http://127.0.0.1/", "ddlOpenBlank", "1", "txbFileUrl", "/UploadFiles/a.gif", "txbWidth", "100", "txbHeight", "60", "txbIntro", ""));
            Assert.Contains("广告名称不能为空", PostBack("admin/Package/AdAdd.aspx?PlanId=2", "lnbBtn", "txbAdName", "", "ddlOpenBlank", "1"));
            Assert.Contains("侧栏广告", Page("admin/Package/AdList.aspx?PlanId=2"));
            Assert.DoesNotContain("侧栏广告", Page("admin/Package/AdList.aspx?PlanId=1"));
            Assert.Contains("广告修改成功", PostBack("admin/Package/AdAdd.aspx?ID=1", "lnbBtn", "txbAdName", "侧栏广告二", "ddlOpenBlank", "0", "txbWidth", "120", "txbHeight", "60"));
            Assert.Contains("侧栏广告二", Page("admin/Package/AdList.aspx?PlanId=2"));
        }

        [Fact]
        public void LinkImTagKeywordGroup_AddAndList()
        {
            Assert.Contains("保存成功", PostBack("admin/Package/LinkAdd.aspx", "lnbBtn", "txbLinkName", "本站", "txbUrl", "http://127.0.0.1/", "hidLogo", "", "rdbType", "文字", "chbIsShow", "on"));
            Assert.Contains("请输入名称", PostBack("admin/Package/LinkAdd.aspx", "lnbBtn", "txbLinkName", "", "txbUrl", "http://x/", "rdbType", "文字"));
            Assert.Contains("本站", Page("admin/Package/LinkList.aspx"));

            PostBack("admin/Package/TagAdd.aspx", "lnbBtn", "txbTagName", "标签甲", "txbTagTitle", "甲", "txbTagLink", "/a.htm", "ddlTagTarget", "_blank", "txbTagCount", "1");
            Assert.Contains("标签甲", Page("admin/Package/TagList.aspx"));

            PostBack("admin/Package/KeywordGroupAdd.aspx", "lnbBtn", "txbGroupName", "组一", "txbPageTitle", "标题", "txbKeywords", "a,b", "txbDescription", "说明");
            Assert.Contains("组一", Page("admin/Package/KeywordGroupList.aspx"));
        }

        [Fact]
        public void Task_AddAndList_ShowsNextRun()
        {
            Assert.Contains("任务名不可为空", PostBack("admin/Package/TaskAdd.aspx", "lnbBtn", "txbTaskName", "", "ddlDayOfWeek", "7", "ddlDayOfMonth", "0", "ddlHour", "3", "ddlMinute", "30", "rdbTaskType", "0", "ddlTime", "-1"));
            PostBack("admin/Package/TaskAdd.aspx", "lnbBtn", "txbTaskName", "每日更新", "ddlDayOfWeek", "7", "ddlDayOfMonth", "0", "ddlHour", "3", "ddlMinute", "30", "rdbTaskType", "0", "ddlTime", "-1");
            string list = Page("admin/Package/TaskList.aspx");
            Assert.Contains("每日更新", list);
            DateTime next = DateTime.Today.AddHours(3.5) > DateTime.Now ? DateTime.Today : DateTime.Today.AddDays(1);
            Assert.Contains("每天 3时 30分", list);
            Assert.Contains(next.ToString("yyyy-MM-dd"), list);
        }

        [Fact]
        public void Form_FieldAndContent_AddAndList()
        {
            string add = Page("admin/Package/FormAdd.aspx");
            Assert.Contains("src=\"../js/jquery.min.js\"></script></head>", add);
            Assert.Contains("<a id=\"lnbBtn\" href=\"javascript:__doPostBack(&#39;lnbBtn&#39;,&#39;&#39;)\"><span>添加</span></a>", add);
            Assert.StartsWith("/*! jQuery v1.12.4", Page("admin/js/jquery.min.js"));
            Assert.Contains("添加成功", PostBack("admin/Package/FormAdd.aspx", "lnbBtn", "txbForm_Name", "留言", "rdbIsOpen", "true", "rdbNeedAudit", "true", "rdbNeedReply", "false",
                "rdbNeedCode", "false", "rdbNoLogin", "true", "rdbRefreshPage", "false", "rdbTemplateSysType", "true", "rdbSendEmail", "true", "ddlEmailType", "0", "txbEmailTitle", "新留言", "rdbEmailSysBody", "true"));
            string form = RowId(Page("admin/Package/FormList.aspx"), "留言");
            Assert.Contains("value=\"新留言\"", Page("admin/Package/FormAdd.aspx?id=" + form));
            Assert.Contains("成功保存", PostBack("admin/Package/FormFieldAdd.aspx?mid=" + form, "lnbBtn", "txbDesTitle", "姓名", "txbFieldName", "xingming", "ddlFieldType", "text", "chbIsShow", "on"));
            Assert.Contains("xingming", Page("admin/Package/FormFieldList.aspx?form_id=" + form));
            Assert.Contains(">姓名</option>", Page("admin/Package/FormAdd.aspx?id=" + form));
            Assert.Contains("姓名", Page("admin/Package/FormContentAdd.aspx?formid=" + form));
            // 修改一条内容（审核、回复）时显示已存的字段值
            Assert.Contains("添加成功", PostBack("admin/Package/FormContentAdd.aspx?formid=" + form, "lnbBtn", "field_xingming", "李四", "txbAddtime", "2026-01-01 10:00:00"));
            string entry = Regex.Match(Page("admin/Package/FormContentList.aspx?id=" + form), "FormContentAdd.aspx\\?id=(\\d+)").Groups[1].Value;
            Assert.Contains("value=\"李四\"", Page("admin/Package/FormContentAdd.aspx?id=" + entry));
        }

        [Fact]
        public void SendMail_TaskQueuesEachCustomAddress()
        {
            Assert.DoesNotContain("错误", PostBack("admin/Package/SendMailAdd.aspx", "lnbBtn", "txbTitle", "月刊", "txbContent", "<p>你好</p>"));
            string send = RowId(Page("admin/Package/SendMaillist.aspx"), "月刊");
            Assert.Contains("请选择邮箱账户", PostBack("admin/Package/SendMailHistoryAdd.aspx?sendid=" + send, "lnbBtn", "ddlEmail_id", "-1", "ddlEmailType", "", "txbDiyEmail", "a@127.0.0.1", "txbIntervalTime", ""));
            PostBack("admin/Sys/EmailAdd.aspx", "lnbBtn", "ddlWebGroup_ID", "1", "txbEmailname", "queue@127.0.0.1", "txbPassword", "x", "txbUserName", "", "txbSmtp", "127.0.0.1", "txbPort", "25");
            string account = Regex.Match(Page("admin/Package/SendMailHistoryAdd.aspx?sendid=" + send), "<option value=\"(\\d+)\">queue@127.0.0.1</option>").Groups[1].Value;
            string r = PostBack("admin/Package/SendMailHistoryAdd.aspx?sendid=" + send, "lnbBtn", "ddlEmail_id", account, "ddlEmailType", "", "txbDiyEmail", "a@127.0.0.1,b@127.0.0.1", "txbIntervalTime", "");
            Assert.Contains("群发邮件任务添加成功", r);
            Assert.Contains("任务ID：&lt;span&gt;" + Regex.Match(r, "SendMailReturnList.aspx\\?sid=(\\d+)").Groups[1].Value + "&lt;", r);
            string recipients = Page("admin/Package/SendMailReturnList.aspx?sid=" + Regex.Match(r, "SendMailReturnList.aspx\\?sid=(\\d+)").Groups[1].Value);
            Assert.Contains("a@127.0.0.1", recipients);
            Assert.Contains("b@127.0.0.1", recipients);
        }

        [Fact]
        public void ImAddDelete_FieldDelete_TemplateAction_SubscriberEmail()
        {
            Assert.Contains("phxml=\"[{name:'qq'", Page("admin/Package/ImAdd.aspx"));
            Assert.Contains("IM设置添加成功", PostBack("admin/Package/ImAdd.aspx", "lnbBtn", "txbIm_Name", "售前", "hidIm_Type", "qq", "hidIm_Style", "2", "txbIm_Account", "30000", "txbIm_Alt", "", "txbIm_Html", "<b>售前</b>", "rdbIsShow", "true"));
            string im = RowId(Page("admin/Package/ImList.aspx"), "售前");
            Assert.Equal("删除成功!", Act("Im_Delete&id=" + im));
            Assert.DoesNotContain("售前", Page("admin/Package/ImList.aspx"));

            PostBack("admin/Package/FormAdd.aspx", "lnbBtn", "txbForm_Name", "删字段表", "rdbIsOpen", "true", "rdbNeedAudit", "false", "rdbNeedReply", "false",
                "rdbNeedCode", "false", "rdbNoLogin", "true", "rdbRefreshPage", "false", "rdbTemplateSysType", "true", "rdbSendEmail", "false", "ddlEmailType", "0", "rdbEmailSysBody", "true");
            string form = RowId(Page("admin/Package/FormList.aspx"), "删字段表");
            PostBack("admin/Package/FormFieldAdd.aspx?mid=" + form, "lnbBtn", "txbDesTitle", "备注", "txbFieldName", "beizhu", "ddlFieldType", "text", "chbIsShow", "on", "chbIsNull", "on");
            string field = Regex.Match(Page("admin/Package/FormFieldList.aspx?form_id=" + form), "FormField_Delete&id=(\\d+)").Groups[1].Value;
            Assert.Equal("删除成功!", Act("FormField_Delete&id=" + field));
            Assert.DoesNotContain("beizhu", Page("admin/Package/FormFieldList.aspx?form_id=" + form));

            Assert.Contains("<option value=\"8\">会员中心发邮箱验证邮件</option>", Page("admin/Content/EmailTemplateAdd.aspx"));
            Assert.Contains("请选择模版动作", PostBack("admin/Content/EmailTemplateAdd.aspx", "lnbBtn", "ddlTemplateType", "", "templateaction", "", "txbTemplateName", "验证", "txbSendTitle", "t", "txbSendContent", "c"));
            Assert.Contains("邮箱格式不正确", PostBack("admin/Package/EmailSubscribeAdd.aspx", "lnbBtn", "txbEmail", "not-mail", "txbNickName", "x", "radSex", "男"));
        }

        [Fact]
        public void GroupWithPackagePowers_IsRefusedWithoutLicence()
        {
            Assert.Contains("保存管理员组成功", PostBack("admin/Sys/AdminGroupAdd.aspx", "lnbBtn", "txbGroupName", "功能包组", "webid", "web_1", "langid", "lang_1", "admin_list",
                "admin_link,admin_tag,admin_form,admin_im,admin_adplan,admin_folder,admin_keywordgroup,admin_emailsubscribe,admin_sendmail,admin_task,admin_EmailTemplateList,admin_emailtemplate"));
            string group = Regex.Match(Page("admin/Sys/AdminGroupList.aspx"), "<tr><td>(\\d+)</td><td>功能包组</td>").Groups[1].Value;
            PostBack("admin/Sys/AdminUserAdd.aspx", "lnbBtn", "ddlGroupid", group, "txbUserName", "pkgadmin", "txbPassword", "pw123456", "txbPasswordSure", "pw123456", "ddlSex", "男", "txbInfo", "");
            Send("admin/Login.aspx?action=logout");
            Assert.Equal(302, Send("admin/Login.aspx", "username=pkgadmin&password=pw123456").Item1);
            foreach (string page in new[] { "LinkList", "TagList", "KeywordGroupList", "KeywordGroupAdd", "FormList", "FolderList", "FilesList", "TaskList", "EmailSubscribelist", "EmailSubscribeAdd", "SendMaillist", "SendMailAdd", "SendMailReturnList", "AdPlanList", "ImList" })
                Assert.Contains("没有权限", Page("admin/Package/" + page + ".aspx"));
            Assert.Contains("没有权限", Page("admin/Content/EmailTemplateAdd.aspx"));
            Assert.Equal("没有权限!", Act("Link_Delete&id=99999"));
            Assert.Contains("只有创始人管理员可以操作", Page("admin/Sys/AdminGroupList.aspx"));
        }

        private string Act(string query) => Send("admin/Action.ashx?action=" + query).Item3;

        /// <summary>
        /// 列表页中名称所在行的编号（行形如 &lt;tr&gt;&lt;td&gt;编号&lt;/td&gt;&lt;td&gt;名称&lt;/td&gt;）
        /// </summary>
        private static string RowId(string html, string name)
        {
            Match m = Regex.Match(html, "<tr><td>(\\d+)</td><td>" + Regex.Escape(name) + "</td>");
            Assert.True(m.Success, name + " not in " + html);
            return m.Groups[1].Value;
        }

        private string Upload(string path, string fileName, string content) => _admin.Upload(path, fileName, "application/octet-stream", Encoding.UTF8.GetBytes(content));

        [Fact]
        public void Link_ShowHideDelete_ThroughAction()
        {
            PostBack("admin/Package/LinkAdd.aspx", "lnbBtn", "txbLinkName", "删链", "txbUrl", "http://127.0.0.1/d", "rdbType", "文字", "chbIsShow", "on");
            string id = RowId(Page("admin/Package/LinkList.aspx"), "删链");
            Func<string> row = () => Regex.Match(Page("admin/Package/LinkList.aspx"), "<tr><td>" + id + "</td>.*?</tr>", RegexOptions.Singleline).Value;
            Assert.Equal("隐藏成功!", Act("Link_NoShow&id=" + id));
            Assert.Contains("<td>False</td>", row());
            Assert.Equal("显示成功!", Act("Link_Show&id=" + id));
            Assert.Contains("<td>True</td>", row());
            Assert.Equal("请选择要删除的记录!", Act("Link_Delete&ids=x"));
            Assert.Equal("删除成功!", Act("Link_Delete&id=" + id));
            Assert.DoesNotContain("删链", Page("admin/Package/LinkList.aspx"));
            Assert.Equal("删除失败，记录不存在!", Act("Link_Delete&id=" + id));
        }

        [Fact]
        public void KeywordGroupTagAdPlan_Delete_ThroughAction()
        {
            PostBack("admin/Package/KeywordGroupAdd.aspx", "lnbBtn", "txbGroupName", "删组", "txbPageTitle", "t", "txbKeywords", "k", "txbDescription", "d");
            Assert.Equal("删除成功!", Act("KeywordGroup_Delete&id=" + RowId(Page("admin/Package/KeywordGroupList.aspx"), "删组")));
            Assert.DoesNotContain("删组", Page("admin/Package/KeywordGroupList.aspx"));

            PostBack("admin/Package/TagAdd.aspx", "lnbBtn", "txbTagName", "删标签", "txbTagTitle", "t", "txbTagLink", "/t.htm", "ddlTagTarget", "_blank", "txbTagCount", "1");
            Assert.Equal("删除成功!", Act("E_Tag_Delete&id=" + RowId(Page("admin/Package/TagList.aspx"), "删标签")));
            Assert.DoesNotContain("删标签", Page("admin/Package/TagList.aspx"));

            PostBack("admin/Package/AdPlanAdd.aspx", "lnbBtn", "txbADPlanName", "删位", "txbPlanIndex", "del", "ddlCarousel", "ShowIndex", "chbIsShow", "on");
            string plan = RowId(Page("admin/Package/AdPlanList.aspx"), "删位");
            PostBack("admin/Package/AdAdd.aspx?PlanId=" + plan, "lnbBtn", "txbAdName", "删广告", "ddlOpenBlank", "1", "txbWidth", "1", "txbHeight", "1");
            Assert.Equal("广告位中还有广告，请先删除广告!", Act("AdPlan_Delete&id=" + plan));
            Assert.Equal("删除成功!", Act("Ad_Delete&id=" + RowId(Page("admin/Package/AdList.aspx?PlanId=" + plan), "删广告")));
            Assert.Equal("隐藏成功!", Act("AdPlan_Hide&id=" + plan));
            Assert.Contains("<td>" + plan + "</td><td>删位</td><td>del</td><td>False</td>", Page("admin/Package/AdPlanList.aspx"));
            Assert.Equal("删除成功!", Act("AdPlan_Delete&id=" + plan));
            Assert.DoesNotContain("删位", Page("admin/Package/AdPlanList.aspx"));
        }

        [Fact]
        public void Folder_AddUploadDelete()
        {
            Assert.Equal("请输入文件夹名称!", Send("admin/Action.ashx?action=Folder_Add", "FolderName=").Item3);
            string folder = Send("admin/Action.ashx?action=Folder_Add", "FolderName=" + WebUtility.UrlEncode("资料")).Item3;
            Assert.StartsWith("添加成功! ", folder);
            folder = folder.Substring(6);
            Assert.Contains("资料", Page("admin/Package/FolderList.aspx"));
            Assert.Equal("不允许上传 .aspx 文件!", Upload("admin/Action.ashx?action=Files_Upload&FolderId=" + folder, "x.aspx", "<% %>"));
            string up = Upload("admin/Action.ashx?action=Files_Upload&FolderId=" + folder, "说明.txt", "hello file");
            Assert.StartsWith("上传成功! /UploadFiles/", up);
            string path = up.Substring(6);
            Assert.Equal("hello file", _site.Get(path.TrimStart('/')).Item2);
            string file = RowId(Page("admin/Package/FilesList.aspx?id=" + folder), path.Substring(path.LastIndexOf('/') + 1));
            Assert.Equal("文件夹中还有文件，请先删除文件!", Act("Folder_Delete&id=" + folder));
            Assert.Equal("删除成功!", Act("Files_Delete&id=" + file));
            Assert.Equal(404, _site.Get(path.TrimStart('/')).Item1);
            Assert.Equal("删除成功!", Act("Folder_Delete&id=" + folder));
        }

        [Fact]
        public void FormContent_RequiredFieldExportDelete()
        {
            PostBack("admin/Package/FormAdd.aspx", "lnbBtn", "txbForm_Name", "报名表", "rdbIsOpen", "true", "rdbNeedAudit", "false", "rdbNeedReply", "false",
                "rdbNeedCode", "false", "rdbNoLogin", "true", "rdbRefreshPage", "false", "rdbTemplateSysType", "true", "rdbSendEmail", "false", "ddlEmailType", "0", "rdbEmailSysBody", "true");
            string form = RowId(Page("admin/Package/FormList.aspx"), "报名表");
            Assert.Contains("<option value=\"text\">text</option>", Page("admin/Package/FormFieldAdd.aspx?mid=" + form));
            Assert.Contains("成功保存", PostBack("admin/Package/FormFieldAdd.aspx?mid=" + form, "lnbBtn", "txbDesTitle", "电话", "txbFieldName", "dianhua", "ddlFieldType", "text", "chbIsShow", "on"));
            Assert.Contains("name=\"field_dianhua\"", Page("admin/Package/FormContentAdd.aspx?formid=" + form));
            Assert.Contains("电话不能为空", PostBack("admin/Package/FormContentAdd.aspx?formid=" + form, "lnbBtn", "txbAddtime", "", "field_dianhua", " "));
            Assert.Contains("添加成功", PostBack("admin/Package/FormContentAdd.aspx?formid=" + form, "lnbBtn", "txbAddtime", "", "field_dianhua", "12345"));
            string csv = Act("FormContent_Export&formid=" + form);
            Assert.Contains("电话", csv);
            Assert.Contains(",12345", csv);
            string list = Page("admin/Package/FormContentList.aspx?id=" + form);
            Assert.Contains("12345", list);
            string content = Regex.Match(list, "FormContent_Delete&id=(\\d+)").Groups[1].Value;
            Assert.Equal("删除成功!", Act("FormContent_Delete&id=" + content));
            Assert.DoesNotContain("12345", Act("FormContent_Export&formid=" + form));
        }

        [Fact]
        public void SendMail_StartedFromAdmin_ReachesLocalSmtp()
        {
            using (var smtp = new SmtpListener())
            {
                Assert.Contains("邮件账号保存成功", PostBack("admin/Sys/EmailAdd.aspx", "lnbBtn", "ddlWebGroup_ID", "1", "txbEmailname", "news@127.0.0.1", "txbPassword", "x", "txbUserName", "", "txbSmtp", "127.0.0.1", "txbPort", smtp.Port.ToString()));
                PostBack("admin/Package/SendMailAdd.aspx", "lnbBtn", "txbTitle", "周刊", "txbContent", "<p>本周</p>");
                string send = RowId(Page("admin/Package/SendMaillist.aspx"), "周刊");
                string account = Regex.Match(Page("admin/Package/SendMailHistoryAdd.aspx?sendid=" + send), "<option value=\"(\\d+)\">news@127.0.0.1</option>").Groups[1].Value;
                string added = PostBack("admin/Package/SendMailHistoryAdd.aspx?sendid=" + send, "lnbBtn", "ddlEmail_id", account, "ddlEmailType", "", "txbDiyEmail", "x@127.0.0.1,y@127.0.0.1", "txbIntervalTime", "0");
                string task = Regex.Match(added, "SendMailReturnList.aspx\\?sid=(\\d+)").Groups[1].Value;
                Assert.Contains("href=\"SendMailReturnList.aspx?sid=" + task + "\"", Page("admin/Package/SendMaillist.aspx"));
                Assert.Equal("发送任务不存在!", Act("E_Work&id=999"));
                Assert.Equal("邮件发送任务已启动", Act("E_Work&id=" + task));
                string list = "";
                for (int i = 0; i < 60 && Regex.Matches(list, "</td><td>True</td><td>False</td>").Count < 2; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    list = Page("admin/Package/SendMailReturnList.aspx?sid=" + task);
                }
                Assert.Contains("x@127.0.0.1</td><td>True</td><td>False</td>", list);
                Assert.Contains("y@127.0.0.1</td><td>True</td><td>False</td>", list);
                Assert.Contains("RCPT TO:<x@127.0.0.1>", smtp.Received);
                Assert.Contains("RCPT TO:<y@127.0.0.1>", smtp.Received);
                Assert.Equal("邮件已发送!", Act("Mail&id=" + task));
                Assert.Equal("删除成功!", Act("E_SendMailHistory_Delete&id=" + task));
                Assert.DoesNotContain("x@127.0.0.1", Page("admin/Package/SendMailReturnList.aspx?sid=" + task));
            }
        }
    }
}
