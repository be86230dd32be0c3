using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Web.UI.WebControls;
using Web;
using System.Web.UI.HtmlControls;
using System.Xml;
using WebSite;

namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// 页面权限检验
        /// </summary>
        /// <param name="channelid"></param>
        /// <param name="type"></param>
        /// <param name="isreturn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckPowerIdList(string channelid, string type, bool isreturn)
        {
            if (System.Web.HttpContext.Current.Request.Cookies["mgr"]["AdminName"].IndexOf(",all,noadmin,vistor,admin,[,]," + type + ",") > -1)
            {
                return true;
            }
            if (isreturn)
            {
                if (Request.Cookies["adminpowernew"] == null)
                    return false;
            }
            WebSite.AdminPowerInfo ddd = null;
            string strChannelAdmin = string.Empty;
            if (Request.Cookies["adminpowernew"] != null && Request.Cookies["adminpowernew"]["channeladmin"] != "0")
            {
                string[] channeladmin = Request.Cookies["adminpowernew"]["channeladmin"].Split(',');
                int i = 0;
                for (; i < channeladmin.Length; i++)
                {
                    string a = channeladmin[i];
                    if (a.IndexOf("first_") > -1)
                    {
                        string[] data = a.Split('_');
                        if (data.Length > 2)
                        {
                            strChannelAdmin = strChannelAdmin + DataConverter.CLng(data[2]) + ",";
                        }
                    }
                }
                if (strChannelAdmin != "")
                {
                    strChannelAdmin = strChannelAdmin.Substring(0, strChannelAdmin.Length - 1);
                    string[] userchannelid = strChannelAdmin.Split(',');
                    IList<Entity.ChannelInfo> clist = Data.Channel.Channel_Search_IList(userchannelid.Length, userchannelid.Length, 1, "id in (" + strChannelAdmin + ")", "orderid", "");
                    foreach (Entity.ChannelInfo model in clist)
                    {
                        strChannelAdmin = strChannelAdmin + model.Id + ",";
                    }
                }
            }
            ddd = new WebSite.AdminPowerInfo();
            if (Request.Cookies["adminpower"] != null)
            {
                ddd.Channel = Request.Cookies["adminpower"]["channel"];
                ddd.ChannelList = Request.Cookies["adminpower"]["channelList"];
                ddd.Content = Request.Cookies["adminpower"]["content"];
                ddd.ChannelContentList = Request.Cookies["adminpower"]["channelContentList"];
                ddd.Form = Request.Cookies["adminpower"]["form"];
                ddd.FormList = Request.Cookies["adminpower"]["formList"];
                ddd.FormContent = Request.Cookies["adminpower"]["formContent"];
                ddd.FormContentList = Request.Cookies["adminpower"]["formContentList"];
            }
            string strChannelPower = string.Empty;
            for (var ii = 0; ii < WebSite.WebSiteDictionary.GetWebList.Count; ii++)
            {
                string key = WebSite.WebSiteDictionary.GetWebList.Keys.ElementAt(ii).ToString();
                Entity.VisitWebInfo v = WebSite.WebSiteDictionary.GetWebList.Values.ElementAt(ii);
                strChannelPower = DataConverter.CStr(ddd.GetType().GetProperty(v.Name).GetValue(ddd, null));
                if (key == "hnair" || key == "lxregion2" || key == "lxregion5")
                {
                    bool power = false;
                    string channelPower = key;
                    List<string> powerlist = new List<string>();
                    if (key == DataConverter.CStr(ddd.GetType().GetProperty(v.Name).GetValue(ddd, null)))
                    {
                        power = true;
                    }
                    if (power == false)
                    {
                        IList<XmlDocument> wlist = WebSite.WebSiteDictionary.GetChildrenWebList(new string[] { key });
                        foreach (XmlDocument x in wlist)
                        {
                            if (key == DataConverter.CStr(ddd.GetType().GetProperty(WebSite.WebSiteDictionary.GetWebXmlName(x)).GetValue(ddd, null)))
                            {
                                power = true;
                            }
                            if (power == true)
                            {
                                break;
                            }
                        }
                    }
                    if (power == true)
                    {
                        string channelstr = DataConverter.CStr(channelPower);
                        string[] channelid_arr = channelstr.Split(',');
                        string[] strpower = null;
                        foreach (string channel in channelid_arr)
                        {
                            if (channel.IndexOf("_") < 0)
                            {
                                continue;
                            }
                            strpower = channel.Split('_');
                            if (strpower.Length <= 2)
                            {
                                continue;
                            }
                            if (type == "channel" || type=="channeladd")
                            {
                                Entity.ChannelInfo cinfo = Data.Channel.GetChannelCache(DataConverter.CLng(strpower[2]));
                                if (cinfo == null)
                                {
                                    continue;
                                }
                                powerlist.Add(cinfo.Id.ToString());
                                foreach (Entity.ChannelInfo cinfo1 in WebSite.WebSiteDictionary.GetChannelAllChildren(DataConverter.CLng(strpower[2])))
                                {
                                    channelPower = channelPower + "," + cinfo1.Id;
                                    powerlist.Add(cinfo1.Id.ToString());
                                }
                            }
                            else if (type == "content")
                            {
                                channelPower = channelPower + "," + strpower[2];
                                powerlist.Add(strpower[2]);
                            }
                            else if (type == "channelContent")
                            {
                                channelPower = channelPower + "," + strpower[2];
                                powerlist.Add(strpower[2]);
                            }
                            else if (type == "channelContentList")
                            {
                                channelPower = channelPower + "," + strpower[2];
                                powerlist.Add(strpower[2]);
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
                string[] blist = strChannelPower.Split(',');
                if (blist.Length > 2)
                {
                    if (type == "channel")
                    {
                        int channelidvalue;
                        if (int.TryParse(channelid, out channelidvalue) == false)
                        {
                            if (isreturn == false)
                            {
                                Common.PageCommon.RegCommonAdminLoginHtml(Base.Page, bodyhtml.Replace("<!--admin_powerdir-->", "<script>alert('无权限查看资料');history.back();</script>") + bodyendhtml);
                            }
                            return false;
                        }
                    }
                    
                    if (type != "form" && type != "channeladd")
                    {
                        List<int> channelidlist = new List<int>();
                        for (int i = 0; i < blist.Length; i++)
                        {
                            string channelPower = blist[i];
                            string[] powerlist = channelPower.Split('_');
                            IList<Entity.ChannelInfo> list = Data.Channel.GetChannelSiteModelCache(channelid);

                            foreach (Entity.ChannelInfo m in list)
                            {
                                if (channelChildLists.Contains(channelid.ToString().ToLower()) && DataConverter.CLng(channelid) > 0)
                                {
                                    //父栏目权限与其子栏目权限一致
                                    if (DataConverter.CLng(m.Id) == DataConverter.CLng(powerlist[2]))
                                    {
                                        return true;
                                    }

                                }
                                else
                                {
                                    if (DataConverter.CLng(channelid) == DataConverter.CLng(powerlist[2]))
                                    {
                                        return true;
                                    }
                                }

                            }
                        }
                        if (isreturn)
                        {
                            return false;
                        }
                        else
                        {
                            Common.PageCommon.RegCommonAdminLoginHtml(Base.Page, bodyhtml.Replace("<!--admin_powerdir-->", "<script>alert('无权限管理该栏目');history.back();</script>") + bodyendhtml);
                            return false;
                        }

                    }
                    else
                    {
                        return true;
                    }
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// 检测栏目权限
        /// </summary>
        /// <param name="channelid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckPowerChannel(string channelid)
        {
            CheckPowerIdList(channelid, "channel", false);
        }
        /// <summary>
        /// 检测栏目权限  返回bool
        /// </summary>
        /// <param name="channelid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CheckPowerChannel_bool(string channelid)
        {
            return CheckPowerIdList(channelid, "channeladd", true);
        }
        /// <summary>
        /// 检检测栏目单页权限
        /// </summary>
        /// <param name="channelid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckPowerChannelContent(string channelid)
        {
            CheckPowerIdList(channelid, "channelContent", false);
        }
        /// <summary>
        /// 检测栏目单页权限  返回bool
        /// </summary>
        /// <param name="channelid"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CheckPowerChannelContent_bool(string channelid)
        {
            return CheckPowerIdList(channelid, "channelContentList", true);
        }
        /// <summary>
        /// 表单管理权限检验
        /// </summary>

        /// <param name="channelid"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckPowerForm(string channelid)
        {
            CheckPowerIdList(channelid, "form", false);
        }
        /// <summary>
        /// 表单管理权限检验  返回bool
        /// </summary>

        /// <param name="channelid"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CheckPowerForm_bool(string channelid)
        {
            return CheckPowerIdList(channelid, "formList", true);
        }
        /// <summary>
        /// 表单数据管理权限检验
        /// </summary>

        /// <param name="channelid"></param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void CheckPowerFormContent(string channelid)
        {
            CheckPowerIdList(channelid, "formContent", false);
        }
        /// <summary>
        /// 语言版本权限检验  返回bool
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CheckPowerLanguageList(string type)
        {
            if (Request.Cookies["adminpower"] == null)
            {
                return false;
            }
            if (System.Web.HttpContext.Current.Request.Cookies["mgr"]["AdminName"].IndexOf(",all,noadmin,vistor,admin,[,]," + type + ",") > -1)
            {
                return true;
            }
            return false;
        }
    }
}
