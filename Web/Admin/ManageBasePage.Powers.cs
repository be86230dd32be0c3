/*
 * Decides whether the current admin may manage a given channel or form in the current language.
 * The wrapper methods pass a type tag to CheckPowerIdList, and choose between a void form that
 * shows an error when access is denied and a bool form that only returns false. CheckPowerIdList
 * lets the creator through at once. It also lets through anyone whose group does not list the
 * current language, as reported by CheckPowerLanguageList. Everyone else is matched against their
 * grant list.
 */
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
using Entity;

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
            //创始人或当前语言不按栏目限制时通过
            if (CheckCreatorPowerBool() || !CheckPowerLanguageList(type))
            {
                // Here CheckPowerLanguageList returned false, so the current language is not
                // limited by channel for this user.
                return true;
            }
            //对象权限：,语言|操作|编号（上级栏目的权限包括其子栏目）
            string lang = Get_LanguageId().ToString();
            // Entries are comma-separated "language|operation|id" strings. A leading comma
            // produces an empty entry, which the length test below skips.
            foreach (string power in GetPoweridList().Split(','))
            {
                string[] item = power.Split('|');
                // Only the first field (language) and the third field (id) are compared, so
                // entries for other languages never grant access.
                if (item.Length < 3 || item[0] != lang)
                {
                    continue;
                }
                // A direct id match works for every type, including forms.
                if (item[2] == channelid)
                {
                    return true;
                }
                // For channel types, a grant on a parent also covers its descendants. For example,
                // the entry "1|x|5" in language 1 allows channel "9" if 9 is among the children
                // returned for 5. Form types and ids that are not positive numbers skip this step.
                if (!type.StartsWith("form") && int.TryParse(item[2], out int grant) && grant > 0)
                {
                    foreach (Entity.ChannelInfo child in WebSite.WebSiteDictionary.GetChannelAllChildren(grant))
                    {
                        if (child.ID.ToString() == channelid)
                        {
                            return true;
                        }
                    }
                }
            }
            // The void wrappers pass false, so a denial prints the message. The _bool wrappers
            // pass true and just receive false.
            if (!isreturn)
            {
                // The message depends on the tag: any type starting with "form" gets the form
                // message, and all others get the channel message.
                PrintErrorGoBack(type.StartsWith("form") ? "无权限管理该表单" : "无权限管理该栏目", true);
            }
            return false;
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
            // Passes the tag "channeladd" rather than "channel". Neither tag starts with "form",
            // so both get the same inherited-channel check.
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
            // Asks with a tag that differs from the void version's, but the outcome is the same
            // because only the "form" prefix changes behaviour.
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
            // The tag starts with "form", so only exact id matches succeed.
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
            //管理组在当前语言下按栏目、表单限制权限
            if (CheckCreatorPowerBool())
            {
                // False means "not restricted". CheckPowerIdList already tests the creator first,
                // so this branch matters only to other callers.
                return false;
            }
            AdminUserInfo admin = new AdminManager().ReturnRowByCookie();
            AdminGroupInfo group = admin == null ? null : new AdminGroupManager().ReturnRowByID(admin.GroupId);
            // Both sides are wrapped in commas so that whole ids are matched. For example, with
            // the list "1,12" and current language 2, the string ",1,12," does not contain ",2,",
            // so the result is false.
            return group != null && ("," + group.PowerLanguageId + ",").IndexOf("," + Get_LanguageId() + ",") > -1;
        }
    }
}
