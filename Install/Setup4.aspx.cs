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
                    Response.Redirect(StringPool.Get(9754) + visitWeb.WebUrl + (Common.Utils.StrIsNullOrEmpty(visitWeb.LanguageInfo.LanguagePath) ? "" : StringPool.Get(9772) + visitWeb.LanguageInfo.LanguagePath));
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
                        Response.Redirect(StringPool.Get(9702) + visitWeb.WebUrl + (Common.Utils.StrIsNullOrEmpty(visitWeb.LanguageInfo.LanguagePath) ? "" : StringPool.Get(9720) + visitWeb.LanguageInfo.LanguagePath));
                    }
                    Response.Write(StringPool.Get(9726));
                    Response.End();
                }
                else
                {
                    Response.Write(StringPool.Get(9740));
                    Response.End();
                }
            }

            if (!Common.CMSRequest.IsPost())
            {
                Weburl = Common.CMSRequest.GetCurrentFullHost();
                Webmanage = StringPool.Get(18026);
                Username = StringPool.Get(18040);
                Addtest = StringPool.Get(18054);
                return;
            }

            Webname = Common.CMSRequest.GetFormString(StringPool.Get(9778));
            Weburl = Common.CMSRequest.GetFormString(StringPool.Get(9796));
            Webmanage = Common.CMSRequest.GetFormString(StringPool.Get(9812)).ToLower().Trim();
            Webicp = Common.CMSRequest.GetFormString(StringPool.Get(9834));
            Username = Common.CMSRequest.GetFormString(StringPool.Get(9850));
            Email = Common.CMSRequest.GetFormString("email");

            if (string.Equals(Config.BaseConfig.GetDbType, StringPool.Get(9870), StringComparison.OrdinalIgnoreCase) && !Common.Utils.FileExists(Common.Utils.GetMapPath(Config.BaseConfig.GetDBName)))
            {
                ErrorMsg = string.Concat(new string[] { StringPool.Get(9886), Config.BaseConfig.GetDBName, StringPool.Get(9934), Config.BaseConfig.GetDBName, StringPool.Get(9980) });
                return;
            }

            string password = Common.CMSRequest.GetFormString(StringPool.Get(9992));
            string password2 = Common.CMSRequest.GetFormString(StringPool.Get(10012));
            Addtest = Common.CMSRequest.GetFormString("addtest");
            mulitweb = Common.CMSRequest.GetFormInt(StringPool.Get(10046));
            mulitlanguage = Common.CMSRequest.GetFormInt(StringPool.Get(10066));

            if (Common.Utils.StrIsNullOrEmpty(Webname))
            {
                ErrorMsg += StringPool.Get(10096);
            }
            if (Common.Utils.StrIsNullOrEmpty(Weburl))
            {
                ErrorMsg += StringPool.Get(10162);
            }
            if (Common.Utils.StrIsNullOrEmpty(Webmanage))
            {
                ErrorMsg += StringPool.Get(10228);
            }
            if (Common.Utils.StrIsNullOrEmpty(Username))
            {
                ErrorMsg += StringPool.Get(10294);
            }
            if (Common.Utils.StrIsNullOrEmpty(password))
            {
                ErrorMsg += StringPool.Get(10358);
            }
            if (password != password2)
            {
                ErrorMsg += StringPool.Get(10420);
            }
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                ErrorMsg = StringPool.Get(10492) + ErrorMsg + StringPool.Get(10538);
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
            webGroup.PageType = StringPool.Get(10560);
            webGroup.WebManagePath = Webmanage;
            webGroup.WebName = Webname;
            webGroup.WebUrl = Weburl;
            webGroup.WebFolder = "";
            webGroup.ICP = Webicp;
            webGroup.ID = Data.WebGroup.WebGroup_Add(webGroup);
            if (webGroup.ID < 1)
            {
                ErrorMsg = StringPool.Get(10572);
                return;
            }
            WebSite.WebSiteDictionary.Update_WebLanguage_Webgroup(webGroup);

            if (Webmanage != StringPool.Get(10632))
            {
                string folder = webGroup.WebFolder == "" ? "" : StringPool.Get(10646) + webGroup.WebFolder;
                Common.Utils.CreateFolder(folder + StringPool.Get(10652) + webGroup.WebManagePath + StringPool.Get(10658));
                Common.Utils.BackupFile(Common.Utils.GetMapPath(StringPool.Get(10664)), Common.Utils.GetMapPath((webGroup.WebFolder == "" ? "" : StringPool.Get(10702) + webGroup.WebFolder) + StringPool.Get(10708) + webGroup.WebManagePath + StringPool.Get(10714)) + StringPool.Get(10720));
            }
            #endregion

            #region 建立语言分类表
            Entity.LanguageInfo language = new Entity.LanguageInfo();
            language.Addtime = DateTime.Now;
            language.IsDefault = true;
            language.LanguageMark = StringPool.Get(10744);
            language.LanguageName = StringPool.Get(10758);
            language.LanguagePath = "";
            language.TemplateId = 0;
            language.WebGroup_ID = webGroup.ID;
            language.ID = Data.Language.Language_Add(language);
            if (language.ID < 1)
            {
                ErrorMsg = StringPool.Get(10766);
                return;
            }
            WebSite.WebSiteDictionary.Update_WebLanguage_Language(language);
            #endregion

            #region 建立管理组表
            Entity.AdminGroupInfo admingroup = new Entity.AdminGroupInfo();
            admingroup.AddTime = DateTime.Now;
            admingroup.GroupName = StringPool.Get(10832);
            admingroup.Language_Id = language.ID.ToString();
            admingroup.Powerstr = "";
            admingroup.WebGroup_Id = webGroup.ID.ToString();
            admingroup.Id = Data.AdminGroup.AdminGroup_Add(admingroup);
            if (admingroup.Id < 1)
            {
                ErrorMsg = StringPool.Get(10846);
                return;
            }
            #endregion

            #region 建立管理员表
            Entity.AdminUserInfo adminuser = new Entity.AdminUserInfo();
            adminuser.Addtime = DateTime.Now;
            adminuser.DiyHeadMain = "";
            adminuser.GroupId = admingroup.Id;
            adminuser.GroupName = StringPool.Get(10912);
            adminuser.Info = "";
            adminuser.Lastloginip = "";
            adminuser.Lastlogintime = System.Convert.ToDateTime(StringPool.Get(10922));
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
            template.TemplateName = StringPool.Get(10964);
            template.TemplatePath = StringPool.Get(10976);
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
                        List[i].NotUserName = StringPool.Get(10990);
                        List[i].IsOpenVerify = true;
                        List[i].IsOpenOrder = true;
                    }
                }
            }
            else
            {
                Config.WebGroupConfigInfo webConfig = new Config.WebGroupConfigInfo();
                webConfig.IsOpenUser = true;
                webConfig.NotUserName = StringPool.Get(11000);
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

            MenuTagAdd(ref tag, StringPool.Get(11010), StringPool.Get(11022), StringPool.Get(11060), StringPool.Get(11072));
            SubMenuTagAdd(ref tag, StringPool.Get(11102), StringPool.Get(11114), StringPool.Get(11176), StringPool.Get(11188));
            SubMenuTagAdd(ref tag, StringPool.Get(11224), StringPool.Get(11236), StringPool.Get(11300), StringPool.Get(11312));
            SubMenuTagAdd(ref tag, StringPool.Get(11350), StringPool.Get(11362), StringPool.Get(11412), StringPool.Get(11424));
            SubMenuTagAdd(ref tag, StringPool.Get(11448), StringPool.Get(11460), StringPool.Get(11512), StringPool.Get(11524));
            SubMenuTagAdd(ref tag, StringPool.Get(11550), StringPool.Get(11566), StringPool.Get(11620), StringPool.Get(11636));
            SubMenuTagAdd(ref tag, StringPool.Get(11664), StringPool.Get(11680), StringPool.Get(11686), StringPool.Get(11702));

            Config.SubMenuListInfo sub = tag.SubMenulist[tag.SubMenulist.Count - 1];
            ThrMenuTagAdd(ref sub, StringPool.Get(11724), StringPool.Get(11744), StringPool.Get(11802), StringPool.Get(11822));
            ThrMenuTagAdd(ref sub, StringPool.Get(11844), StringPool.Get(11864), StringPool.Get(11928), StringPool.Get(11948));
            ThrMenuTagAdd(ref sub, StringPool.Get(11970), StringPool.Get(11990), StringPool.Get(12052), StringPool.Get(12072));
            ThrMenuTagAdd(ref sub, StringPool.Get(12094), StringPool.Get(12110), StringPool.Get(12166), StringPool.Get(12182));

            tag.TagName = StringPool.Get(12204);
            tag.Title = StringPool.Get(12212);
            tag.Link = StringPool.Get(12224);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.Get(12230), StringPool.Get(12242), StringPool.Get(12282), StringPool.Get(12294));
            MenuTagAdd(ref tag, StringPool.Get(12306), StringPool.Get(12322), StringPool.Get(12372), StringPool.Get(12388));
            MenuTagAdd(ref tag, StringPool.Get(12410), StringPool.Get(12426), StringPool.Get(12474), StringPool.Get(12490));
            MenuTagAdd(ref tag, StringPool.Get(12510), StringPool.Get(12526), StringPool.Get(12576), StringPool.Get(12592));
            MenuTagAdd(ref tag, StringPool.Get(12614), StringPool.Get(12634), StringPool.Get(12688), StringPool.Get(12704));
            MenuTagAdd(ref tag, StringPool.Get(12730), StringPool.Get(12750), StringPool.Get(12806), StringPool.Get(12822));
            tag.TagName = StringPool.Get(12850);
            tag.Title = StringPool.Get(12858);
            tag.Link = StringPool.Get(12870);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.Get(12876), StringPool.Get(12888), StringPool.Get(12932), StringPool.Get(12944));
            MenuTagAdd(ref tag, StringPool.Get(12958), StringPool.Get(12970), StringPool.Get(13022), StringPool.Get(13038));
            MenuTagAdd(ref tag, StringPool.Get(13060), StringPool.Get(13072), StringPool.Get(13122), StringPool.Get(13138));
            MenuTagAdd(ref tag, StringPool.Get(13158), StringPool.Get(13170), StringPool.Get(13230), StringPool.Get(13246));
            MenuTagAdd(ref tag, StringPool.Get(13276), StringPool.Get(13288), StringPool.Get(13346), StringPool.Get(13362));
            tag.TagName = StringPool.Get(13390);
            tag.Title = StringPool.Get(13398);
            tag.Link = StringPool.Get(13410);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.Get(13416), StringPool.Get(13428), StringPool.Get(13474), StringPool.Get(13490));
            MenuTagAdd(ref tag, StringPool.Get(13502), StringPool.Get(13514), StringPool.Get(13558), StringPool.Get(13570));
            MenuTagAdd(ref tag, StringPool.Get(13580), StringPool.Get(13594), StringPool.Get(13640), StringPool.Get(13658));
            MenuTagAdd(ref tag, StringPool.Get(13670), StringPool.Get(13684), StringPool.Get(13726), StringPool.Get(13740));
            MenuTagAdd(ref tag, StringPool.Get(13748), StringPool.Get(13760), StringPool.Get(13810), StringPool.Get(13822));
            MenuTagAdd(ref tag, StringPool.Get(13838), StringPool.Get(13850), StringPool.Get(13900), StringPool.Get(13912));
            MenuTagAdd(ref tag, StringPool.Get(13928), StringPool.Get(13940), StringPool.Get(14002), StringPool.Get(14018));
            MenuTagAdd(ref tag, StringPool.Get(14046), StringPool.Get(14058), StringPool.Get(14124), StringPool.Get(14140));
            MenuTagAdd(ref tag, StringPool.Get(14172), StringPool.Get(14184), StringPool.Get(14238), StringPool.Get(14254));
            MenuTagAdd(ref tag, StringPool.Get(14274), StringPool.Get(14286), StringPool.Get(14332), StringPool.Get(14344));
            tag.TagName = StringPool.Get(14356);
            tag.Title = StringPool.Get(14364);
            tag.Link = StringPool.Get(14376);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.Get(14382), StringPool.Get(14394), StringPool.Get(14440), StringPool.Get(14452));
            MenuTagAdd(ref tag, StringPool.Get(14480), StringPool.Get(14496), StringPool.Get(14550), StringPool.Get(14566));
            MenuTagAdd(ref tag, StringPool.Get(14594), StringPool.Get(14606), StringPool.Get(14670), StringPool.Get(14686));
            MenuTagAdd(ref tag, StringPool.Get(14716), StringPool.Get(14728), StringPool.Get(14796), StringPool.Get(14812));
            MenuTagAdd(ref tag, StringPool.Get(14846), "", "", "");
            MenuTagAdd(ref tag, StringPool.Get(14852), StringPool.Get(14864) + Server.UrlEncode(StringPool.Get(14930)), StringPool.Get(14938), StringPool.Get(14950));
            MenuTagAdd(ref tag, StringPool.Get(14970), StringPool.Get(14982) + Server.UrlEncode(StringPool.Get(15048)), StringPool.Get(15056), StringPool.Get(15068));
            MenuTagAdd(ref tag, StringPool.Get(15088), StringPool.Get(15102) + Server.UrlEncode(StringPool.Get(15168)), StringPool.Get(15178), StringPool.Get(15192));
            MenuTagAdd(ref tag, StringPool.Get(15212), "", "", "");
            MenuTagAdd(ref tag, StringPool.Get(15218), StringPool.Get(15230), StringPool.Get(15280), StringPool.Get(15292));
            tag.TagName = StringPool.Get(15308);
            tag.Title = StringPool.Get(15316);
            tag.Link = StringPool.Get(15328);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            MenuTagAdd(ref tag, StringPool.Get(15334), StringPool.Get(15348), StringPool.Get(15422), StringPool.Get(15444));
            MenuTagAdd(ref tag, StringPool.Get(15466), StringPool.Get(15478), StringPool.Get(15544), StringPool.Get(15560));
            if (mulitweb == 1 || mulitlanguage == 1)
            {
                MenuTagAdd(ref tag, StringPool.Get(15580), StringPool.Get(15594), StringPool.Get(15666), StringPool.Get(15688));
            }
            MenuTagAdd(ref tag, StringPool.Get(15708), StringPool.Get(15728), StringPool.Get(15768), StringPool.Get(15798));
            MenuTagAdd(ref tag, StringPool.Get(15818), StringPool.Get(15830), StringPool.Get(15870), StringPool.Get(15886));
            MenuTagAdd(ref tag, StringPool.Get(15908), StringPool.Get(15924), StringPool.Get(15986), StringPool.Get(16002));
            MenuTagAdd(ref tag, StringPool.Get(16028), StringPool.Get(16044), StringPool.Get(16108), StringPool.Get(16124));
            MenuTagAdd(ref tag, StringPool.Get(16152), StringPool.Get(16164), StringPool.Get(16234), StringPool.Get(16246));
            MenuTagAdd(ref tag, StringPool.Get(16272), StringPool.Get(16292), StringPool.Get(16354), StringPool.Get(16374));
            tag.TagName = StringPool.Get(16400);
            tag.Title = StringPool.Get(16408);
            tag.Link = StringPool.Get(16424);
            lan.MenuTaglist.Add(tag);

            tag = new Config.MenuTagInfo();
            if (mulitweb == 1)
            {
                MenuTagAdd(ref tag, StringPool.Get(16430), StringPool.Get(16442), StringPool.Get(16488), "");
                MenuTagAdd(ref tag, StringPool.Get(16504), StringPool.Get(16522), StringPool.Get(16568), "");
            }
            MenuTagAdd(ref tag, (mulitweb == 1 ? StringPool.Get(16590) : "") + StringPool.Get(16598), StringPool.Get(16610), StringPool.Get(16660) + (mulitweb == 1 ? StringPool.Get(16668) : "") + StringPool.Get(16676), "");
            MenuTagAdd(ref tag, (mulitweb == 1 ? StringPool.Get(16688) : "") + StringPool.Get(16696), StringPool.Get(16710), StringPool.Get(16758) + (mulitweb == 1 ? StringPool.Get(16766) : "") + StringPool.Get(16774), "");
            MenuTagAdd(ref tag, StringPool.Get(16788), StringPool.Get(16802), StringPool.Get(16854), "");
            MenuTagAdd(ref tag, StringPool.Get(16868), StringPool.Get(16880), StringPool.Get(16922), "");
            MenuTagAdd(ref tag, StringPool.Get(16934), "", "", "");
            MenuTagAdd(ref tag, StringPool.Get(16940), StringPool.Get(16952), StringPool.Get(16982), "");
            MenuTagAdd(ref tag, StringPool.Get(16998), StringPool.Get(17012), StringPool.Get(17046), "");
            MenuTagAdd(ref tag, StringPool.Get(17060), StringPool.Get(17072), StringPool.Get(17106), "");
            MenuTagAdd(ref tag, StringPool.Get(17118), "", "", "");
            if (Data.DbHelper.Provider.IsBackupDatabase())
            {
                MenuTagAdd(ref tag, StringPool.Get(17124), StringPool.Get(17138), StringPool.Get(17176), "");
            }
            MenuTagAdd(ref tag, StringPool.Get(17190), StringPool.Get(17202), StringPool.Get(17248), "");
            MenuTagAdd(ref tag, StringPool.Get(17264), StringPool.Get(17280), StringPool.Get(17322), "");
            MenuTagAdd(ref tag, StringPool.Get(17342), "", "", "");
            MenuTagAdd(ref tag, StringPool.Get(17348), StringPool.Get(17360), StringPool.Get(17396), "");
            MenuTagAdd(ref tag, StringPool.Get(17408), StringPool.Get(17420), StringPool.Get(17460), "");
            tag.TagName = StringPool.Get(17476);
            tag.Title = StringPool.Get(17488);
            tag.Link = StringPool.Get(17500);
            lan.MenuTaglist.Add(tag);

            Config.MenuConfigListInfo info = new Config.MenuConfigListInfo();
            info.LanguageList.Add(lan);
            Config.MenuConfig.SaveConfig(info);
            Config.MenuConfig.ResetRealConfig();
            #endregion

            Session[StringPool.Get(17506)] = Webname;
            Session[StringPool.Get(17524)] = Weburl;
            Session[StringPool.Get(17540)] = Webmanage;
            Session[StringPool.Get(17562)] = Webicp;
            Session[StringPool.Get(17578)] = Username;
            Session[StringPool.Get(17598)] = Email;

            WebSite.WebSiteDictionary.GetWebSiteDictionaryService();

            if (Addtest == StringPool.Get(17612))
            {
                string dbType = Config.BaseConfig.GetDbType;
                if (string.Equals(dbType, StringPool.Get(17618), StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        string tablePre = Common.Utils.GetFileText(StringPool.Get(17634), System.Text.Encoding.UTF8);
                        string[] tableStr = Common.Utils.SplitString(tablePre, StringPool.Get(17696));
                        foreach (string str in tableStr)
                        {
                            if (!Common.Utils.StrIsNullOrEmptyNoSpace(str))
                            {
                                string sql = Common.Utils.ReplaceString(str, StringPool.Get(17702), StringPool.Get(17722) + Config.BaseConfig.GetTablePrefix);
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
                        string tablePre = Common.Utils.GetFileText(StringPool.Get(17728), System.Text.Encoding.UTF8);
                        string[] tableStr = Common.Utils.SplitString(tablePre, StringPool.Get(17788));
                        foreach (string str in tableStr)
                        {
                            if (!Common.Utils.StrIsNullOrEmptyNoSpace(str))
                            {
                                string sql = Common.Utils.ReplaceString(str, StringPool.Get(17794), StringPool.Get(17814) + Config.BaseConfig.GetTablePrefix);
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

            string channelIds = StringPool.Get(17820);
            using (DataTable dt = Data.Channel.Channel_Search(1000, 1000, 1, "", StringPool.Get(17826), StringPool.Get(17834)))
            {
                foreach (DataRow row in dt.Rows)
                {
                    channelIds = string.Concat(channelIds, StringPool.Get(17844), row[StringPool.Get(17850)]);
                }
            }

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add(StringPool.Get(17858), language);
            param.Add(StringPool.Get(17888), WebSite.WebSiteDictionary.GetWebLanguageInfo(language.ID));
            param.Add(StringPool.Get(17918), channelIds);
            param.Add(StringPool.Get(17948), 0);
            param.Add(StringPool.Get(17960), DateTime.MinValue);
            param.Add(StringPool.Get(17982), DateTime.MaxValue);

            Thread channelThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatChannelHtml));
            channelThread.Start(param);
            Thread detailThread = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatDetailHtml));
            detailThread.Start(param);

            Response.Redirect(StringPool.Get(18000));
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
