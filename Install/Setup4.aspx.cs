using Common;
using Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace Install
{

    public class Setup4 : InstallPage
    {

        protected string Webname, Weburl, Webmanage, Webicp, Username, Email, Addtest, ErrorMsg;
        protected int mulitweb, mulitlanguage;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void Page_Load(object sender, EventArgs e)
        {

            Config.WebSiteConfigInfo config = Config.WebSiteConfig.GetConfig();

            if (config.Installation)
            {
                Entity.VisitWebInfo visitWeb = WebSite.WebSiteDictionary.GetVisitWeb();
                if (visitWeb != null)
                {
                    Response.Redirect(StringPool.sHwEMWMAq(9754) + visitWeb.WebUrl + (Common.Utils.StrIsNullOrEmpty(visitWeb.LanguageInfo.LanguagePath) ? "" : StringPool.sHwEMWMAq(9772) + visitWeb.LanguageInfo.LanguagePath));
                }
                else if (WebSite.WebSiteDictionary.GetWebList.Count > 0)
                {
                    //获得访问站点列表
                    foreach (KeyValuePair<string, Entity.VisitWebInfo> v in WebSite.WebSiteDictionary.GetWebList)
                    {
                        if (v.Value.IsClose)
                        {
                            continue;
                        }
                        visitWeb = v.Value;
                        Response.Redirect(StringPool.sHwEMWMAq(9702) + visitWeb.WebUrl + (Common.Utils.StrIsNullOrEmpty(visitWeb.LanguageInfo.LanguagePath) ? "" : StringPool.sHwEMWMAq(9720) + visitWeb.LanguageInfo.LanguagePath));
                    }
                    Response.Write(StringPool.sHwEMWMAq(9726));
                    Response.End();
                }
                else
                {
                    Response.Write(StringPool.sHwEMWMAq(9740));
                    Response.End();
                }
            }

            if (!Common.CMSRequest.IsPost())
            {
                Weburl = Common.CMSRequest.GetCurrentFullHost();
                Webmanage = StringPool.sHwEMWMAq(18026);
                Username = StringPool.sHwEMWMAq(18040);
                Addtest = StringPool.sHwEMWMAq(18054);
                return;
            }

            Webname = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9778));
            Weburl = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9796));
            Webmanage = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9812)).ToLower().Trim();
            Webicp = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9834));
            Username = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9850));
            Email = Common.CMSRequest.GetFormString("email");

            if (string.Equals(Config.BaseConfig.GetDbType, StringPool.sHwEMWMAq(9870), StringComparison.OrdinalIgnoreCase) && !Common.Utils.FileExists(Common.Utils.GetMapPath(Config.BaseConfig.GetDBName)))
            {
                ErrorMsg = string.Concat(new string[] { StringPool.sHwEMWMAq(9886), Config.BaseConfig.GetDBName, StringPool.sHwEMWMAq(9934), Config.BaseConfig.GetDBName, StringPool.sHwEMWMAq(9980) });
                return;
            }

            string password = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(9992));
            string password2 = Common.CMSRequest.GetFormString(StringPool.sHwEMWMAq(10012));
            Addtest = Common.CMSRequest.GetFormString("addtest");
            mulitweb = Common.CMSRequest.GetFormInt(StringPool.sHwEMWMAq(10046));
            mulitlanguage = Common.CMSRequest.GetFormInt(StringPool.sHwEMWMAq(10066));

            if (Common.Utils.StrIsNullOrEmpty(Webname))
            {
                ErrorMsg += StringPool.sHwEMWMAq(10096);
            }
            if (Common.Utils.StrIsNullOrEmpty(Weburl))
            {
                ErrorMsg += StringPool.sHwEMWMAq(10162);
            }
            if (Common.Utils.StrIsNullOrEmpty(Webmanage))
            {
                ErrorMsg += StringPool.sHwEMWMAq(10228);
            }
            if (Common.Utils.StrIsNullOrEmpty(Username))
            {
                ErrorMsg += StringPool.sHwEMWMAq(10294);
            }
            if (Common.Utils.StrIsNullOrEmpty(password))
            {
                ErrorMsg += StringPool.sHwEMWMAq(10358);
            }
            if (password != password2)
            {
                ErrorMsg += StringPool.sHwEMWMAq(10420);
            }
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                ErrorMsg = StringPool.sHwEMWMAq(10492) + ErrorMsg + StringPool.sHwEMWMAq(10538);
                return;
            }

            Config.WebSiteConfigInfo siteConfig = Config.WebSiteConfig.GetConfig();
            siteConfig.Adminname = Username;
            siteConfig.Gzip = true;
            siteConfig.Webclosed = false;
            siteConfig.Webcloseintro = "";
            siteConfig.Mulitwebgroup = (mulitweb == 0) ? false : (true);
            siteConfig.Mulitlanguage = (mulitweb == 1 || mulitlanguage != 0);
            siteConfig.Passwordkey = Common.Utils.CreateRandom;
            siteConfig.Weburl = Weburl;
            siteConfig.Version = WebSite.WebSiteDictionary.GetAssemblyVersion();
            Config.WebSiteConfig.SaveConfig(siteConfig);

            #region 建立站点分组表
            Entity.WebGroupInfo webGroup = new Entity.WebGroupInfo();
            webGroup.Addtime = DateTime.Now;
            webGroup.IsClosed = false;
            webGroup.PageType = StringPool.sHwEMWMAq(10560);
            webGroup.WebManagePath = Webmanage;
            webGroup.WebName = Webname;
            webGroup.WebUrl = Weburl;
            webGroup.WebFolder = "";
            webGroup.ICP = Webicp;
            webGroup.ID = Data.WebGroup.WebGroup_Add(webGroup);
            if (webGroup.ID < 1)
            {
                ErrorMsg = StringPool.sHwEMWMAq(10572);
                return;
            }
            WebSite.WebSiteDictionary.Update_WebLanguage_Webgroup(webGroup);

            if (Webmanage != StringPool.sHwEMWMAq(10632))
            {
                string folder = webGroup.WebFolder == "" ? "" : StringPool.sHwEMWMAq(10646) + webGroup.WebFolder;
                Common.Utils.CreateFolder(folder + StringPool.sHwEMWMAq(10652) + webGroup.WebManagePath + StringPool.sHwEMWMAq(10658));
                Common.Utils.BackupFile(Common.Utils.GetMapPath(StringPool.sHwEMWMAq(10664)), Common.Utils.GetMapPath((webGroup.WebFolder == "" ? "" : StringPool.sHwEMWMAq(10702) + webGroup.WebFolder) + StringPool.sHwEMWMAq(10708) + webGroup.WebManagePath + StringPool.sHwEMWMAq(10714)) + StringPool.sHwEMWMAq(10720));
            }
            #endregion

            #region 建立语言分类表
            Entity.LanguageInfo language = new Entity.LanguageInfo();
            language.Addtime = DateTime.Now;
            language.IsDefault = true;
            language.LanguageMark = StringPool.sHwEMWMAq(10744);
            language.LanguageName = StringPool.sHwEMWMAq(10758);
            language.LanguagePath = "";
            language.TemplateId = 0;
            language.WebGroup_ID = webGroup.ID;
            language.ID = Data.Language.Language_Add(language);
            if (language.ID < 1)
            {
                ErrorMsg = StringPool.sHwEMWMAq(10766);
                return;
            }
            WebSite.WebSiteDictionary.Update_WebLanguage_Language(language);
            #endregion

            #region 建立管理组表
            Entity.AdminGroupInfo admingroup = new Entity.AdminGroupInfo();
            admingroup.AddTime = DateTime.Now;
            admingroup.GroupName = StringPool.sHwEMWMAq(10832);
            admingroup.Language_Id = language.ID.ToString();
            admingroup.Powerstr = "";
            admingroup.WebGroup_Id = webGroup.ID.ToString();
            admingroup.Id = Data.AdminGroup.AdminGroup_Add(admingroup);
            if (admingroup.Id < 1)
            {
                ErrorMsg = StringPool.sHwEMWMAq(10846);
                return;
            }
            #endregion

            #region 建立管理员表
            Entity.AdminUserInfo adminuser = new Entity.AdminUserInfo();
            adminuser.Addtime = DateTime.Now;
            adminuser.DiyHeadMain = "";
            adminuser.GroupId = admingroup.Id;
            adminuser.GroupName = StringPool.sHwEMWMAq(10912);
            adminuser.Info = "";
            adminuser.Lastloginip = "";
            adminuser.Lastlogintime = System.Convert.ToDateTime(StringPool.sHwEMWMAq(10922));
            adminuser.Logincounts = 0;
            adminuser.Password = Common.Utils.MD5(password);
            adminuser.Sex = "";
            adminuser.Username = Username;
            adminuser.Id = Data.AdminUser.AdminUser_Add(adminuser);
            if (adminuser.Id < 1)
            {
                ErrorMsg = "<li>建立管理员失败，请检查数据库是否创建成功！</li>";
                return;
            }
            #endregion

            #region 建立模板配置表
            Entity.TemplateInfo template = new Entity.TemplateInfo();
            template.Language_Id = language.ID;
            template.TemplateName = StringPool.sHwEMWMAq(10964);
            template.TemplatePath = StringPool.sHwEMWMAq(10976);
            template.WebGroup_Id = webGroup.ID;
            template.ID = Data.Template.Template_Add(template);
            if (template.ID < 1)
            {
                ErrorMsg = "<li>建立模板配置失败，请检查数据库是否创建成功！</li>";
                return;
            }
            WebSite.WebSiteDictionary.Update_WebLanguage_Template(template);
            #endregion

            #region 建立站点配置表
            List<Config.WebGroupConfigInfo> List = Config.WebGroupConfig.GetWeblist ?? new List<Config.WebGroupConfigInfo>();
            int webId = webGroup.ID;
            if (Config.WebGroupConfig.GetWebGroupDic.ContainsKey(webId))
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (List[i].WebID == webId)
                    {
                        List[i].IsOpenUser = true;
                        List[i].NotUserName = StringPool.sHwEMWMAq(10990);
                        List[i].IsOpenVerify = true;
                        List[i].IsOpenOrder = true;
                    }
                }
            }
            else
            {
                Config.WebGroupConfigInfo webConfig = new Config.WebGroupConfigInfo();
                webConfig.IsOpenUser = true;
                webConfig.NotUserName = StringPool.sHwEMWMAq(11000);
                webConfig.IsOpenVerify = true;
                webConfig.IsOpenOrder = true;
                webConfig.WebID = webId;
                List.Add(webConfig);
            }
            Config.WebGroupConfigListInfo configWeb = Config.WebGroupConfig.GetConfig();
            configWeb.Weblist = List;
            if (Config.WebGroupConfig.SaveConfig(configWeb))
            {
                Config.WebGroupConfig.ResetRealConfig();
            }
            siteConfig.Installation = true;
            Config.WebSiteConfig.SaveConfig(siteConfig);
            #endregion

            #region 建立菜单
            Config.MenuTagInfo tag = new Config.MenuTagInfo();
            Config.MenuLanguageInfo lan = new Config.MenuLanguageInfo();
            lan.LanguageId = language.ID;

            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(11010), StringPool.sHwEMWMAq(11022), StringPool.sHwEMWMAq(11060), StringPool.sHwEMWMAq(11072));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11102), StringPool.sHwEMWMAq(11114), StringPool.sHwEMWMAq(11176), StringPool.sHwEMWMAq(11188));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11224), StringPool.sHwEMWMAq(11236), StringPool.sHwEMWMAq(11300), StringPool.sHwEMWMAq(11312));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11350), StringPool.sHwEMWMAq(11362), StringPool.sHwEMWMAq(11412), StringPool.sHwEMWMAq(11424));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11448), StringPool.sHwEMWMAq(11460), StringPool.sHwEMWMAq(11512), StringPool.sHwEMWMAq(11524));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11550), StringPool.sHwEMWMAq(11566), StringPool.sHwEMWMAq(11620), StringPool.sHwEMWMAq(11636));
            SubMenuTagAdd(ref tag, StringPool.sHwEMWMAq(11664), StringPool.sHwEMWMAq(11680), StringPool.sHwEMWMAq(11686), StringPool.sHwEMWMAq(11702));

            Config.SubMenuListInfo sub = tag.SubMenulist[tag.SubMenulist.Count - 1];
            ThrMenuTagAdd(ref sub, StringPool.sHwEMWMAq(11724), StringPool.sHwEMWMAq(11744), StringPool.sHwEMWMAq(11802), StringPool.sHwEMWMAq(11822));
            ThrMenuTagAdd(ref sub, StringPool.sHwEMWMAq(11844), StringPool.sHwEMWMAq(11864), StringPool.sHwEMWMAq(11928), StringPool.sHwEMWMAq(11948));
            ThrMenuTagAdd(ref sub, StringPool.sHwEMWMAq(11970), StringPool.sHwEMWMAq(11990), StringPool.sHwEMWMAq(12052), StringPool.sHwEMWMAq(12072));
            ThrMenuTagAdd(ref sub, StringPool.sHwEMWMAq(12094), StringPool.sHwEMWMAq(12110), StringPool.sHwEMWMAq(12166), StringPool.sHwEMWMAq(12182));

            tag.TagName = StringPool.sHwEMWMAq(12204);
            tag.Title = StringPool.sHwEMWMAq(12212);
            tag.Link = StringPool.sHwEMWMAq(12224);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12230), StringPool.sHwEMWMAq(12242), StringPool.sHwEMWMAq(12282), StringPool.sHwEMWMAq(12294));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12306), StringPool.sHwEMWMAq(12322), StringPool.sHwEMWMAq(12372), StringPool.sHwEMWMAq(12388));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12410), StringPool.sHwEMWMAq(12426), StringPool.sHwEMWMAq(12474), StringPool.sHwEMWMAq(12490));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12510), StringPool.sHwEMWMAq(12526), StringPool.sHwEMWMAq(12576), StringPool.sHwEMWMAq(12592));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12614), StringPool.sHwEMWMAq(12634), StringPool.sHwEMWMAq(12688), StringPool.sHwEMWMAq(12704));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12730), StringPool.sHwEMWMAq(12750), StringPool.sHwEMWMAq(12806), StringPool.sHwEMWMAq(12822));
            tag.TagName = StringPool.sHwEMWMAq(12850);
            tag.Title = StringPool.sHwEMWMAq(12858);
            tag.Link = StringPool.sHwEMWMAq(12870);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12876), StringPool.sHwEMWMAq(12888), StringPool.sHwEMWMAq(12932), StringPool.sHwEMWMAq(12944));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(12958), StringPool.sHwEMWMAq(12970), StringPool.sHwEMWMAq(13022), StringPool.sHwEMWMAq(13038));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13060), StringPool.sHwEMWMAq(13072), StringPool.sHwEMWMAq(13122), StringPool.sHwEMWMAq(13138));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13158), StringPool.sHwEMWMAq(13170), StringPool.sHwEMWMAq(13230), StringPool.sHwEMWMAq(13246));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13276), StringPool.sHwEMWMAq(13288), StringPool.sHwEMWMAq(13346), StringPool.sHwEMWMAq(13362));
            tag.TagName = StringPool.sHwEMWMAq(13390);
            tag.Title = StringPool.sHwEMWMAq(13398);
            tag.Link = StringPool.sHwEMWMAq(13410);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13416), StringPool.sHwEMWMAq(13428), StringPool.sHwEMWMAq(13474), StringPool.sHwEMWMAq(13490));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13502), StringPool.sHwEMWMAq(13514), StringPool.sHwEMWMAq(13558), StringPool.sHwEMWMAq(13570));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13580), StringPool.sHwEMWMAq(13594), StringPool.sHwEMWMAq(13640), StringPool.sHwEMWMAq(13658));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13670), StringPool.sHwEMWMAq(13684), StringPool.sHwEMWMAq(13726), StringPool.sHwEMWMAq(13740));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13748), StringPool.sHwEMWMAq(13760), StringPool.sHwEMWMAq(13810), StringPool.sHwEMWMAq(13822));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13838), StringPool.sHwEMWMAq(13850), StringPool.sHwEMWMAq(13900), StringPool.sHwEMWMAq(13912));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(13928), StringPool.sHwEMWMAq(13940), StringPool.sHwEMWMAq(14002), StringPool.sHwEMWMAq(14018));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14046), StringPool.sHwEMWMAq(14058), StringPool.sHwEMWMAq(14124), StringPool.sHwEMWMAq(14140));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14172), StringPool.sHwEMWMAq(14184), StringPool.sHwEMWMAq(14238), StringPool.sHwEMWMAq(14254));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14274), StringPool.sHwEMWMAq(14286), StringPool.sHwEMWMAq(14332), StringPool.sHwEMWMAq(14344));
            tag.TagName = StringPool.sHwEMWMAq(14356);
            tag.Title = StringPool.sHwEMWMAq(14364);
            tag.Link = StringPool.sHwEMWMAq(14376);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14382), StringPool.sHwEMWMAq(14394), StringPool.sHwEMWMAq(14440), StringPool.sHwEMWMAq(14452));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14480), StringPool.sHwEMWMAq(14496), StringPool.sHwEMWMAq(14550), StringPool.sHwEMWMAq(14566));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14594), StringPool.sHwEMWMAq(14606), StringPool.sHwEMWMAq(14670), StringPool.sHwEMWMAq(14686));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14716), StringPool.sHwEMWMAq(14728), StringPool.sHwEMWMAq(14796), StringPool.sHwEMWMAq(14812));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14846), "", "", "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14852), StringPool.sHwEMWMAq(14864) + Server.UrlEncode(StringPool.sHwEMWMAq(14930)), StringPool.sHwEMWMAq(14938), StringPool.sHwEMWMAq(14950));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(14970), StringPool.sHwEMWMAq(14982) + Server.UrlEncode(StringPool.sHwEMWMAq(15048)), StringPool.sHwEMWMAq(15056), StringPool.sHwEMWMAq(15068));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15088), StringPool.sHwEMWMAq(15102) + Server.UrlEncode(StringPool.sHwEMWMAq(15168)), StringPool.sHwEMWMAq(15178), StringPool.sHwEMWMAq(15192));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15212), "", "", "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15218), StringPool.sHwEMWMAq(15230), StringPool.sHwEMWMAq(15280), StringPool.sHwEMWMAq(15292));
            tag.TagName = StringPool.sHwEMWMAq(15308);
            tag.Title = StringPool.sHwEMWMAq(15316);
            tag.Link = StringPool.sHwEMWMAq(15328);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15334), StringPool.sHwEMWMAq(15348), StringPool.sHwEMWMAq(15422), StringPool.sHwEMWMAq(15444));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15466), StringPool.sHwEMWMAq(15478), StringPool.sHwEMWMAq(15544), StringPool.sHwEMWMAq(15560));
            if (mulitweb == 1 || mulitlanguage == 1)
            {
                MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15580), StringPool.sHwEMWMAq(15594), StringPool.sHwEMWMAq(15666), StringPool.sHwEMWMAq(15688));
            }
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15708), StringPool.sHwEMWMAq(15728), StringPool.sHwEMWMAq(15768), StringPool.sHwEMWMAq(15798));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15818), StringPool.sHwEMWMAq(15830), StringPool.sHwEMWMAq(15870), StringPool.sHwEMWMAq(15886));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(15908), StringPool.sHwEMWMAq(15924), StringPool.sHwEMWMAq(15986), StringPool.sHwEMWMAq(16002));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16028), StringPool.sHwEMWMAq(16044), StringPool.sHwEMWMAq(16108), StringPool.sHwEMWMAq(16124));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16152), StringPool.sHwEMWMAq(16164), StringPool.sHwEMWMAq(16234), StringPool.sHwEMWMAq(16246));
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16272), StringPool.sHwEMWMAq(16292), StringPool.sHwEMWMAq(16354), StringPool.sHwEMWMAq(16374));
            tag.TagName = StringPool.sHwEMWMAq(16400);
            tag.Title = StringPool.sHwEMWMAq(16408);
            tag.Link = StringPool.sHwEMWMAq(16424);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            if (mulitweb == 1)
            {
                MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16430), StringPool.sHwEMWMAq(16442), StringPool.sHwEMWMAq(16488), "");
                MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16504), StringPool.sHwEMWMAq(16522), StringPool.sHwEMWMAq(16568), "");
            }
            MenuTagAdd(ref tag, (mulitweb == 1 ? StringPool.sHwEMWMAq(16590) : "") + StringPool.sHwEMWMAq(16598), StringPool.sHwEMWMAq(16610), StringPool.sHwEMWMAq(16660) + (mulitweb == 1 ? StringPool.sHwEMWMAq(16668) : "") + StringPool.sHwEMWMAq(16676), "");
            MenuTagAdd(ref tag, (mulitweb == 1 ? StringPool.sHwEMWMAq(16688) : "") + StringPool.sHwEMWMAq(16696), StringPool.sHwEMWMAq(16710), StringPool.sHwEMWMAq(16758) + (mulitweb == 1 ? StringPool.sHwEMWMAq(16766) : "") + StringPool.sHwEMWMAq(16774), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16788), StringPool.sHwEMWMAq(16802), StringPool.sHwEMWMAq(16854), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16868), StringPool.sHwEMWMAq(16880), StringPool.sHwEMWMAq(16922), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16934), "", "", "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16940), StringPool.sHwEMWMAq(16952), StringPool.sHwEMWMAq(16982), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(16998), StringPool.sHwEMWMAq(17012), StringPool.sHwEMWMAq(17046), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17060), StringPool.sHwEMWMAq(17072), StringPool.sHwEMWMAq(17106), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17118), "", "", "");
            if (Data.DbHelper.Provider.IsBackupDatabase())
            {
                MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17124), StringPool.sHwEMWMAq(17138), StringPool.sHwEMWMAq(17176), "");
            }
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17190), StringPool.sHwEMWMAq(17202), StringPool.sHwEMWMAq(17248), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17264), StringPool.sHwEMWMAq(17280), StringPool.sHwEMWMAq(17322), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17342), "", "", "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17348), StringPool.sHwEMWMAq(17360), StringPool.sHwEMWMAq(17396), "");
            MenuTagAdd(ref tag, StringPool.sHwEMWMAq(17408), StringPool.sHwEMWMAq(17420), StringPool.sHwEMWMAq(17460), "");
            tag.TagName = StringPool.sHwEMWMAq(17476);
            tag.Title = StringPool.sHwEMWMAq(17488);
            tag.Link = StringPool.sHwEMWMAq(17500);
            lan.MenuTaglist.Add(tag);

            Config.MenuConfigListInfo info = new Config.MenuConfigListInfo();
            info.LanguageList.Add(lan);
            Config.MenuConfig.SaveConfig(info);
            Config.MenuConfig.ResetRealConfig();
            #endregion

            Session[StringPool.sHwEMWMAq(17506)] = Webname;
            Session[StringPool.sHwEMWMAq(17524)] = Weburl;
            Session[StringPool.sHwEMWMAq(17540)] = Webmanage;
            Session[StringPool.sHwEMWMAq(17562)] = Webicp;
            Session[StringPool.sHwEMWMAq(17578)] = Username;
            Session[StringPool.sHwEMWMAq(17598)] = Email;

            WebSite.WebSiteDictionary.GetWebSiteDictionaryService();

            if (Addtest == StringPool.sHwEMWMAq(17612))
            {
                string dbType = Config.BaseConfig.GetDbType;
                if (string.Equals(dbType, StringPool.sHwEMWMAq(17618), StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        string tablePre = Common.Utils.GetFileText(StringPool.sHwEMWMAq(17634), System.Text.Encoding.UTF8);
                        string[] tableStr = Common.Utils.SplitString(tablePre, StringPool.sHwEMWMAq(17696));
                        foreach (string str in tableStr)
                        {
                            if (!Common.Utils.StrIsNullOrEmptyNoSpace(str))
                            {
                                string sql = Common.Utils.ReplaceString(str, StringPool.sHwEMWMAq(17702), StringPool.sHwEMWMAq(17722) + Config.BaseConfig.GetTablePrefix);
                                Data.DbHelper.ExecuteNonQuery(sql);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Session["installerror"] = "<li>导入测试数据出错：" + Server.HtmlEncode(ex.Message) + "</li>";
                    }
                }
                else
                {
                    try
                    {
                        string tablePre = Common.Utils.GetFileText(StringPool.sHwEMWMAq(17728), System.Text.Encoding.UTF8);
                        string[] tableStr = Common.Utils.SplitString(tablePre, StringPool.sHwEMWMAq(17788));
                        foreach (string str in tableStr)
                        {
                            if (!Common.Utils.StrIsNullOrEmptyNoSpace(str))
                            {
                                string sql = Common.Utils.ReplaceString(str, StringPool.sHwEMWMAq(17794), StringPool.sHwEMWMAq(17814) + Config.BaseConfig.GetTablePrefix);
                                Data.DbHelper.ExecuteNonQuery(sql);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Session["installerror"] = "<li>导入测试数据出错：" + Server.HtmlEncode(ex.Message) + "</li>";
                    }
                }
            }

            System.Threading.Thread.Sleep(100);

            //重建站点列表
            WebSite.WebSiteDictionary.ResetWebSite();

            string channelIds = StringPool.sHwEMWMAq(17820);
            using (DataTable dt = Data.Channel.Channel_Search(1000, 1000, 1, "", StringPool.sHwEMWMAq(17826), StringPool.sHwEMWMAq(17834)))
            {
                foreach (DataRow row in dt.Rows)
                {
                    channelIds = string.Concat(channelIds, StringPool.sHwEMWMAq(17844), row[StringPool.sHwEMWMAq(17850)]);
                }
            }

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add(StringPool.sHwEMWMAq(17858), language);
            param.Add(StringPool.sHwEMWMAq(17888), WebSite.WebSiteDictionary.GetWebLanguageInfo(language.ID));
            param.Add(StringPool.sHwEMWMAq(17918), channelIds);
            param.Add(StringPool.sHwEMWMAq(17948), 0);
            param.Add(StringPool.sHwEMWMAq(17960), DateTime.MinValue);
            param.Add(StringPool.sHwEMWMAq(17982), DateTime.MaxValue);

            Thread channelThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatChannelHtml));
            channelThread.Start(param);
            Thread detailThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatDetailHtml));
            detailThread.Start(param);

            Response.Redirect(StringPool.sHwEMWMAq(18000));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void MenuTagAdd(ref Config.MenuTagInfo t, string name, string link, string title, string index)
        {
            Config.MenuListInfo ml = new Config.MenuListInfo();
            ml.MenuName = name;
            ml.Link = link;
            ml.Title = title;
            ml.Index = index;
            t.Menulist.Add(ml);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void SubMenuTagAdd(ref Config.MenuTagInfo t, string name, string link, string title, string index)
        {
            Config.SubMenuListInfo sml = new Config.SubMenuListInfo();
            sml.MenuName = name;
            sml.Title = title;
            sml.Link = link;
            sml.Index = index;
            t.SubMenulist.Add(sml);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected void ThrMenuTagAdd(ref Config.SubMenuListInfo t, string name, string link, string title, string index)
        {
            Config.MenuListInfo ml = new Config.MenuListInfo();
            ml.MenuName = name;
            ml.Link = link;
            ml.Title = title;
            ml.Index = index;
            t.SubMenulist.Add(ml);
        }
    }
}
