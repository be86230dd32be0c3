using System;
using System.Collections.Generic;
using System.IO;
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
        private readonly CookieContainer _cookies = new CookieContainer();

        public PackageTests(InstalledSite site)
        {
            _site = site.Site;
            Assert.Equal(302, Send("admin/Login.aspx", "username=admin&password=admin888").Item1);
        }

        /// <summary>
        /// 请求（form 非空时 POST），不跟随跳转；返回状态码与内容
        /// </summary>
        private Tuple<int, string> Send(string path, string form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(_site.Url + path);
            req.AllowAutoRedirect = false;
            req.CookieContainer = _cookies;
            req.Timeout = 60000;
            if (form != null)
            {
                req.Method = "POST";
                req.Referer = _site.Url + path;
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse r)
            {
                resp = r;
            }
            using (resp)
                return Tuple.Create((int)resp.StatusCode, new StreamReader(resp.GetResponseStream()).ReadToEnd());
        }

        /// <summary>
        /// 打开页面，带上隐藏字段（视图状态）与给定字段回发 lnbBtn（或 target）
        /// </summary>
        private string PostBack(string path, string target, params string[] pairs)
        {
            var page = Send(path);
            Assert.True(page.Item1 == 200, path + ": " + page.Item2);
            var form = new List<string> { "__EVENTTARGET=" + target, "__EVENTARGUMENT=" };
            foreach (Match m in Regex.Matches(page.Item2, "<input type=\"hidden\" name=\"(__VIEWSTATE\\w*|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form.Add(m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)));
            for (int i = 0; i < pairs.Length; i += 2)
                form.Add(pairs[i] + "=" + WebUtility.UrlEncode(pairs[i + 1]));
            var r = Send(path, string.Join("&", form));
            return r.Item2;
        }

        private string Page(string path)
        {
            var r = Send(path);
            Assert.True(r.Item1 == 200, path + ": " + r.Item2);
            return r.Item2;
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
            Assert.Contains("添加成功", PostBack("admin/Package/FormAdd.aspx", "lnbBtn", "txbForm_Name", "留言", "rdbIsOpen", "true", "rdbNeedAudit", "true", "rdbNeedReply", "false",
                "rdbNeedCode", "false", "rdbNoLogin", "true", "rdbRefreshPage", "false", "rdbTemplateSysType", "true", "rdbSendEmail", "false", "ddlEmailType", "0", "rdbEmailSysBody", "true"));
            Assert.Contains("留言", Page("admin/Package/FormList.aspx"));
            Assert.Contains("成功保存", PostBack("admin/Package/FormFieldAdd.aspx?mid=1", "lnbBtn", "txbDesTitle", "姓名", "txbFieldName", "xingming", "ddlFieldType", "String", "chbIsShow", "on"));
            Assert.Contains("xingming", Page("admin/Package/FormFieldList.aspx?form_id=1"));
            Assert.Contains("姓名", Page("admin/Package/FormContentAdd.aspx?formid=1"));
        }

        [Fact]
        public void SendMail_TaskQueuesEachCustomAddress()
        {
            Assert.DoesNotContain("错误", PostBack("admin/Package/SendMailAdd.aspx", "lnbBtn", "txbTitle", "月刊", "txbContent", "<p>你好</p>"));
            Assert.Contains("月刊", Page("admin/Package/SendMaillist.aspx"));
            string r = PostBack("admin/Package/SendMailHistoryAdd.aspx?sendid=1", "lnbBtn", "ddlEmail_id", "-1", "ddlEmailType", "", "txbDiyEmail", "a@127.0.0.1,b@127.0.0.1", "txbIntervalTime", "");
            Assert.Contains("群发邮件任务添加成功", r);
            string recipients = Page("admin/Package/SendMailReturnList.aspx?sid=1");
            Assert.Contains("a@127.0.0.1", recipients);
            Assert.Contains("b@127.0.0.1", recipients);
        }
    }
}
