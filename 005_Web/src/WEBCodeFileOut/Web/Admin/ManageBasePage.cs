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
                    <td valign=""middle"" height=""150px""><B>" + (string)EllazoTools.StringHelper.Strings.M110_IsErr(e, "<li>", "<br>") + "</B><br><br><br><br><a href=\"" + url + @""">" + e + @"</a></td>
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
            router.End();
        }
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
            router.End();
        }
        protected void PrintPress(string presstype, string e, int percentage)
        {
            VisitWebInfo visitwebinfo = Webdt.we549art.Get_VisitWebInfo();
            router.Write(bodyhtml + @"
<div align=""center"" style=""position:relative; top:100px"">
<div align=""left"" style=""width:400px"">
<table width=""350"" border=""0"" cellpadding=""2"" cellspacing=""1"" bgcolor=""#FFFFFF"">
  <tr>
    <td align=""center"" background="""+visitwebinfo.WebImageFile +@"images/bg_table.jpg""><div align=""center"" class=""style2""><strong>文件上傳檔集成包中...</strong></div></td>
  </tr>
  <tr>
    <td height=""100"" align=""left"">共" + presstype + @"個文件：<br><font color=""#FF0000"">" + e + @"</font><br>
      正在抓取:<br>
      <br>
      <br>

        <div style=""background:#FFF url("+visitwebinfo.WebImageFile +@"images/scolbar.gif) repeat-x; width:" + percentage + @"px;"">
        <br>
      </div></td>
  </tr>
</table>
<br>
</div>
</div>" + bodyendhtml);
            router.End();
        }
        public static int Get_LanguageId()
        {
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId")) != null)               
            {
                return int.Parse(router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId")).ToString());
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
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")) != null)
            {
                return int.Parse(router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")).ToString());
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

                AuthorizationManager authorizationmanager = new AuthorizationManager();
                AuthorizationRow[] authorizationrow = authorizationmanager.GetRowsByUserAndGroup(null);
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "");//存放系统权限的ID号
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList"), "");//存放系统权限的内容
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "");
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId"), "");

                AdminUserInfo rowsadminuser = new AdminManager().ReturnRowByCookie();
                if (rowsadminuser != null)
                {
                    AdminGroupInfo rowsadmingroup = new AdminGroupManager().ReturnRowByID(rowsadminuser.AdminGroupId);
                    if (rowsadmingroup != null)
                    {
                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId"), rowsadmingroup.WebGroupId.ToString());//站点分组
                        if (rowsadmingroup.AuthorizationValue != "")
                        {
                            string[] authorzation = rowsadmingroup.AuthorizationValue.Split('+');
                            List<string> poweridlist = new List<string>();
                            poweridlist.Add("0");
                            foreach (string aid in authorzation)
                            {
                                if (aid != null && authorizationrow.Length > 0)
                                {
                                    foreach (AuthorizationRow a in authorizationrow)
                                    {
                                        if (a.AuthorizationId == int.Parse(aid))
                                        {
                                            if (a.Master == 'N')//过滤出菜单选项
                                            {
                                                if (a.ControllerCode == "")//Code是空的
                                                {
                                                    if (("+" + router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")).ToString() + "+").IndexOf("+" + a.ParentId.ToString() + "+") <= -1)//取所有菜单
                                                    {
                                                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")) + "+" + a.ParentId.ToString());
                                                    }
                                                }
                                                else
                                                {

                                                    string[] web = a.WebGroup.Split(',');
                                                    foreach (string w in web)
                                                    {
                                                        if (w.Split(':').Length > 2)

                                                        {
                                                            poweridlist.Add(w.Split(':')[2].ToString());
                                                        }
                                                    }
                                                    if (("+" + router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")).ToString() + "+").IndexOf("+" + a.AuthorizationId.ToString() + "+") <= -1)
                                                    {
                                                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList")) + "+" + a.AuthorizationId.ToString());
                                                    }
                                                    if (("+" + router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")).ToString() + "+").IndexOf("+" + a.ControllerCode + "/" + a.ActionCode + "+") <= -1)
                                                    {
                                                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList"), router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")) + "+" + a.ControllerCode + "/" + a.ActionCode);
                                                    }

                                                }
                                            }
                                            else if (a.Master == 'Y')//过滤出语言默认
                                            {

                                                if (a.WebGroupId > 0)
                                                {
                                                    if (a.WebGroupId == int.Parse(router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "WebGroupId")).ToString()))
                                                    {
                                                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId"), a.WebId.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    poweridlist.Add(a.WebId.ToString());
                                                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "LanguageId"), a.WebId.ToString());
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), string.Join("+", poweridlist.ToArray()));
                        }
                        else//如果没有分配权限菜单，赋值为0
                        {
                            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "0");
                            router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "0");
                        }
                    }
                    else
                    {
                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "0");
                        router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "0");

                    }
                }
                else
                {
                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "0");
                    router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "0");
                }
                return;
            }
            else
            {
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerList"), "0");
                router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PoweridList"), "0");
                return;
            }
        }
        /// <summary>
        /// 查看权限值列表
        /// </summary>
        public static string GetPowerstr()
        {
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
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            return router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(), "PowerContentList")).ToString();
        }
        public static string GetPowerLanguageId()
        {
            if (router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(),"LanguageId")) == null)
            {
                ManageBasePage.RePowerLoad();
            }
            return router.Session(GlobalConfig.Get_GroupSessionKey(new AdminManager().AdminName(),"LanguageId")).ToString();
        }
    }
}
