using System;
using System.IO;
using System.Xml;
using Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 序列化测试用的配置类
    /// </summary>
    public class SampleConfigInfo
    {
        public string Weburl { get; set; }
        public int Version { get; set; }
        public bool Gzip { get; set; }
    }

    /// <summary>
    /// Common 公共类测试
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void SerializationHelper_RoundTripsThroughFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "common-" + Guid.NewGuid().ToString("N"), "Site.config");
            var info = new SampleConfigInfo { Weburl = "http://127.0.0.1/中文", Version = 7, Gzip = true };
            Assert.True(SerializationHelper.Save(info, file));
            var back = (SampleConfigInfo)SerializationHelper.Load(typeof(SampleConfigInfo), file);
            Assert.Equal("http://127.0.0.1/中文", back.Weburl);
            Assert.Equal(7, back.Version);
            Assert.True(back.Gzip);
            var again = (SampleConfigInfo)SerializationHelper.DeSerialize(typeof(SampleConfigInfo), SerializationHelper.Serialize(info));
            Assert.Equal(7, again.Version);
            Assert.Null(SerializationHelper.Load(typeof(SampleConfigInfo), file + ".missing"));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void GetMapPath_ThreeSpellingsMeanSiteRoot()
        {
            string expected = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'), "Config", "a.config");
            Assert.Equal(expected, Utils.GetMapPath("~/Config/a.config"));
            Assert.Equal(expected, Utils.GetMapPath("/Config/a.config"));
            Assert.Equal(expected, Utils.GetMapPath("Config/a.config"));
        }

        [Fact]
        public void StrToInt_And_StrToBool_FallBack()
        {
            Assert.Equal(0, Utils.StrToInt("abc"));
            Assert.Equal(5, Utils.StrToInt("x", 5));
            Assert.Equal(12, Utils.StrToInt(" 12 ", 5));
            Assert.Equal(3, Utils.StrToInt((object)DBNull.Value, 3));
            Assert.True(Utils.StrToBool("True", false));
            Assert.False(Utils.StrToBool("0", true));
            Assert.True(Utils.StrToBool("maybe", true));
            Assert.False(Utils.StrToBool((object)null, false));
        }

        [Fact]
        public void StrToDateTime_ReadsSpaceSeparatedTime()
        {
            Assert.Equal(new DateTime(1900, 1, 1, 12, 5, 0), Utils.StrToDateTime("1900-01-01 12 05 00"));
            var def = new DateTime(2000, 1, 1);
            Assert.Equal(def, Utils.StrToDateTime("not a date", def));
        }

        [Fact]
        public void SplitString_UsesMultiCharSeparator()
        {
            Assert.Equal(new[] { "a", "b", "", "c" }, Utils.SplitString("a||b||||c", "||"));
            Assert.Empty(Utils.SplitString("", ","));
            Assert.True(Utils.IsNumberList("1,22,-3"));
            Assert.False(Utils.IsNumberList("1,a"));
        }

        [Fact]
        public void ReplaceString_IsCaseInsensitiveRegex()
        {
            Assert.Equal("x_Table x_table", Utils.ReplaceString("CMS_Table cms_table", "cms_", "x_"));
            Assert.Equal("a-b", Utils.ReplaceString("a1234b", @"\d+", "-"));
            Assert.Equal("CMS_T x_t", Utils.ReplaceString("CMS_T cms_t", "cms_", "x_", false));
        }

        [Fact]
        public void GetSubString_CutsByByteLength()
        {
            Assert.Equal("中文..", Utils.GetSubString("中文字符", 5, ".."));
            Assert.Equal("ab中", Utils.GetSubString("ab中文", 4, ""));
            Assert.Equal("abc", Utils.GetSubString("abc", 3, "..."));
        }

        [Fact]
        public void Md5_IsLowerHexOfUtf8()
        {
            Assert.Equal("e10adc3949ba59abbe56e057f20f883e", Utils.MD5("123456"));
        }

        [Fact]
        public void Pager_LinksCoverPages_AndKeepQuery()
        {
            var pager = new Pager { Itemcount = 45, Pagesize = 10, ClientCurrentPage = 9 };
            Assert.Equal(5, pager.Pagecount);
            Assert.Equal(5, pager.Pageno);
            string html = pager.AdminPageList("/admin/List.aspx?lang=1&pageno=3");
            Assert.Contains("href=\"/admin/List.aspx?lang=1&pageno=1\"", html);
            Assert.Contains("href=\"/admin/List.aspx?lang=1&pageno=4\"", html);
            Assert.DoesNotContain("pageno=6", html);
            Assert.DoesNotContain("pageno=3&", html);
            string viaProperty = pager.AdminPageList;
            Assert.Contains("?pageno=1", viaProperty);
        }

        [Fact]
        public void XmlDocumentExtender_ReadsAndBuilds()
        {
            var doc = new XmlDocumentExtender();
            XmlNode node = doc.InsertRootNode("config");
            doc.AppendChildElementByNameValue(ref node, "lblHtml", "<b>x</b>", true);
            doc.AppendChildElementByNameValue(ref node, "lblNum", "10", false);
            Assert.Equal("<b>x</b>", doc.GetSingleNodeValue(doc.DocumentElement, "lblHtml"));
            Assert.Null(doc.GetSingleNodeValue(doc.DocumentElement, "missing"));
            Assert.Equal(doc.OuterXml, doc.OuterXml());
            Assert.Contains("<![CDATA[<b>x</b>]]>", doc.OuterXml);
        }

        [Fact]
        public void Hz2Py_GivesInitialsAndKeepsLetters()
        {
            Assert.Equal("xwzx2", Hz2Py.Convert("新闻 中心2"));
            Assert.Equal("about", Hz2Py.Convert("About"));
        }

        [Fact]
        public void GetAllFile_ListsTheFileNamesInOrder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "common-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "b.txt"), "");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "");
            Assert.Equal("a.txt|b.txt", Utils.GetAllFile(dir).ToString());
            Directory.Delete(dir, true);
        }
    }
}
