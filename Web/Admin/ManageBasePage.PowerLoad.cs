/*
 * Writes whole admin pages for error, success and upload-progress messages into the response
 * through router and then ends it. It also reads per-admin session values: language, site group
 * and three permission strings. Every session key comes from GlobalConfig.Get_GroupSessionKey with
 * the current admin name, so each admin gets separate entries. The permission getters fill the
 * session on first use by calling RePowerLoad. RePowerLoad loads values from the admin's group, or
 * writes "0" permissions when no group can be loaded.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Cache;
using System.IO.Compression;
using System.Web;
using Entity;
using WebSite;
namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// With eisstring true, e is shown bold with "&lt;li&gt;" turned into "&lt;br&gt;" and is
        /// also used unchanged as the link text to url. Otherwise an "Error!" heading, e and a
        /// "---Back---" link are shown.
        /// </summary>
        protected void PrintError(string e, string url, bool eisstring)
        {
            if (eisstring)
            {
                router.Write(bodyhtml + @"
                <div id=""d"">
<table width=""60%"" class=""border"">
    <tr>
        <td>
            <table width=""100%"" border=""0"" cellpadding=""4"" cellspacing=""0"" class=""tabletext"">
                <tr align=""center"">
                    <td valign=""middle"" height=""150px""><B>" + e.Replace("<li>", "<br>") + "</B><br><br><br><br><a href=\"" + url + @""">" + e + @"</a></td>
                </tr>
            </table>
        </td>
    </tr>
</table>
</div>" + bodyendhtml
                );
            }
            else
            {
                router.Write(bodyhtml + @"
                <div id=""d"">
<table width=""60%"" class=""border"">
    <tr>
        <td>
            <table width=""100%"" border=""0"" cellpadding=""4"" cellspacing=""0"" class=""tabletext"">
                <tr align=""center"">
                    <td valign=""middle"" height=""150px""><B>Error!</B><br><br><br><br>" + e + @"<br><br><a href=""" + url + @""">---Back---</a></td>
                </tr>
            </table>
        </td>
    </tr>
</table>
</div>" + bodyendhtml
                );
            }
            // Both branches end the response here, after the single write.
            router.End();
        }
        /// <summary>
        /// The two branches differ only in how many line breaks surround e.
        /// </summary>
        protected void PrintOkBox(string e, bool eisstring)
        {
            if (eisstring)
            {
                router.Write(bodyhtml + @"
                <div id=""d"">
<table width=""60%"" class=""border"">
    <tr>
        <td>
            <table width=""100%"" border=""0"" cellpadding=""4"" cellspacing=""0"" class=""tabletext"">
                <tr align=""center"">
                    <td valign=""middle"" height=""150px""><B>OK!</B><br><br><br><br>" + e + @"<br><br></td>
                </tr>
            </table>
        </td>
    </tr>
</table>
</div>" + bodyendhtml);
            }
            else
            {
                router.Write(bodyhtml + @"
                <div id=""d"">
<table width=""60%"" class=""border"">
    <tr>
        <td>
            <table width=""100%"" border=""0"" cellpadding=""4"" cellspacing=""0"" class=""tabletext"">
                <tr align=""center"">
                    <td valign=""middle"" height=""150px""><B>OK!</B><br><br>" + e + @"<br><br><br></td>
                </tr>
            </table>
        </td>
    </tr>
</table>
</div>" + bodyendhtml);
            }
            // Like PrintError, this ends the response after writing.
            router.End();
        }
        /// <summary>
        /// Shows a file-packing progress page whose images come from the current language's
        /// template path. presstype fills the file-count text and e is shown in red. percentage is
        /// used directly as a pixel width, so 50 draws a 50px bar inside the 400px box, not half of
        /// it.
        /// </summary>
        protected void PrintPress(string presstype, string e, int percentage)
        {
            VisitWebInfo visitwebinfo = WebSiteDictionary.GetWebLanguageInfo(Get_LanguageId());
            // The script reloads the same URL after 1000 ms, so the caller is requested again and
            // can redraw the bar with new values.
            router.Write(bodyhtml + @"
<div align=""center"" style=""position:relative; top:100px"">
<div align=""left"" style=""width:400px"">
<table width=""350"" border=""0"" cellpadding=""2"" cellspacing=""1"" bgcolor=""#FFFFFF"">
  <tr>
    <td align=""center"" background="""+visitwebinfo.TemplatePath +@"images/bg_table.jpg""><div align=""center"" class=""style2""><strong>文件上傳檔集成包中...</strong></div></td>
  </tr>
  <tr>
    <td height=""100"" align=""left"">共" + presstype + @"個文件：<br><font color=""#FF0000"">" + e + @"</font><br>
      正在抓取:<br>
      <br>
      <br>

        <div style=""background:#3c78d8 url("+visitwebinfo.TemplatePath +@"images/scolbar.gif) repeat-x; width:" + percentage + @"px;"">
        <br>
      </div></td>
  </tr>
</table>
<br>
</div>
</div><script type=""text/javascript"">setTimeout(function(){location.href=location.href;},1000);</script>" + bodyendhtml);
            router.End();
        }
        public static int Get_LanguageId()
        {
            // Reads the session value twice: once to test for absence and once to convert. A
            // missing entry gives 0.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId")) != null)               
            {
                return Utils.StrToInt(router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId")), 0);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 站点分组id
        /// </summary>
        public static int Get_WebGroupId()
        {
            // Same pattern as Get_LanguageId, using the "WebGroupId" session key.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")) != null)
            {
                return Utils.StrToInt(router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")), 0);
            }
            else
            {
                return 0;
            }
        }
        public static void RePowerLoad()
        {
            if (CommEncrypt.jbnbov_gTumWaQOSV())//读取权限系用验证文件
            {
                // A missing cookie user leaves the group null, so execution falls through to the
                // "0" fallback below.
                AdminUserInfo rowsadminuser = new AdminManager().ReturnRowByCookie();
                AdminGroupInfo rowsadmingroup = rowsadminuser == null ? null : new AdminGroupManager().ReturnRowByID(rowsadminuser.GroupId);
                if (rowsadmingroup != null)
                {
                    // PowerList and PowerContentList both receive Powerstr. A null string is
                    // stored as "" rather than left absent, so the getters do not trigger another
                    // reload.
                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), rowsadmingroup.Powerstr ?? "");//存放系统权限的代码
                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList"), rowsadmingroup.Powerstr ?? "");//存放系统权限的内容
                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), rowsadmingroup.PowerIdList ?? "");//栏目、表单等对象权限
                    // Site group and language are written only when absent, so a value already in
                    // the session is kept across reloads.
                    if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")) == null)
                    {
                        // Only the first comma-separated entry is used, e.g. "3,5" stores "3". A
                        // null WebGroup_Id stores "".
                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId"), (rowsadmingroup.WebGroup_Id ?? "").Split(',')[0]);//站点分组
                    }
                    if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId")) == null)
                    {
                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId"), (rowsadmingroup.Language_Id ?? "").Split(',')[0]);//语言
                    }
                    // Returning here skips the fallback writes below.
                    return;
                }
            }
            // Reached when the check above fails, no user is found or no group is found. Only the
            // three permission keys are set to "0"; WebGroupId and LanguageId are left as they
            // were.
            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "0");
            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList"), "0");
            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "0");
        }
        /// <summary>
        /// 查看权限值列表
        /// </summary>
        public static string GetPowerstr()
        {
            // RePowerLoad writes PowerList on every path, so the read after it finds a value.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            return router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")).ToString();
        }
        /// <summary>
        /// 查看权限值列表
        /// </summary>
        public static string GetPoweridList()
        {
            // Lazy load keyed on PoweridList; RePowerLoad writes that key on both of its paths.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            return router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList")).ToString();
        }
        /// <summary>
        /// 查看权限值列表
        /// </summary>
        public static string GetPowerContentList()
        {
            // Same lazy-load pattern, keyed on PowerContentList.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            return router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")).ToString();
        }
        public static string GetPowerLanguageId()
        {
            // The reload is triggered by a missing PowerList, not a missing LanguageId.
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(),"PowerList")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            // When the fallback path ran, LanguageId may still be absent, so "0" is returned.
            return (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(),"LanguageId")) ?? "0").ToString();
        }
    }
}
