/*
 * Enforces admin page permissions from values read through MyCookies. CheckPower lets the super
 * admin through, checks a signed-in admin's power list, and otherwise sends the visitor to the
 * login page. CheckPowerBool applies the same rules but returns a result instead of writing to the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WebSite;
using System.Web.UI;
using Config;
using Entity;
using System.Web;
using Common;


namespace Web.Admin
{
    public partial class ManageBasePage : RewritePage
    {
        /// <summary>
        /// 验证权限
        /// </summary>
        protected void CheckPower(string power)
        {
            VisitWebInfo webinfo = null;
            bool flag = false;
            //超级管理员不需要验证
            if (MyCookies.GetCookiesAdminName().ToString() == MyCookies.GetSuperAdminName().ToString())
            {
                return;
            }
            //管理员已登录
            if (MyCookies.GetCookiesAdminId() > 0 && MyCookies.GetCookiesWebId() > 0 && MyCookies.GetCookiesRoleId() > 0)
            {
                string[] power2 = power.Split(Constant.SplitA);//当前要验证的权限
                string adminpower = MyCookies.GetCookiesAdminPowerList("");
                // Any one listed power is enough. Both strings are wrapped in Constant.SplitA so
                // that only whole entries match: for the list "a", "ab", the power "ab" is
                // searched as SplitA+"ab"+SplitA, so "a" alone does not match it.
                for (int i = 0; i < power2.Length; i++)
                {
                    //当前需要验证的权限
                    string webpower = power2[i];
                    //判断管理员是否拥有该权限
                    if ((Constant.SplitA + adminpower + Constant.SplitA).IndexOf(Constant.SplitA + webpower + Constant.SplitA) > -1)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    return;
                }
                // On failure, the page shows an alert, goes back one history step, and stops
                // further output.
                Response.Write(bodyhtml + "<script>alert('" + HTMLEncode("没有权限!") + "');history.go(-1);</script>没有权限!" + bodyendhtml);
                Response.End();
                return;
            }
            //查找当前域名对应的网站
            if (WebSiteDictionary.GetWebList.Count > 0)
            {
                foreach (KeyValuePair<string, VisitWebInfo> kvp in WebSiteDictionary.GetWebList)
                {
                    if (Request.Url.Host.Contains(kvp.Key))
                    {
                        webinfo = kvp.Value;
                        break;
                    }
                }
            }
            if (webinfo == null)
            {
                webinfo = new VisitWebInfo();
            }
            // Visitors who are not signed in are sent to Login.aspx with the encoded current URL
            // as ActionUrl.
            Response.Redirect(ManagePath + "Login.aspx?ActionUrl=" + Server.UrlEncode(Request.RawUrl));
            Response.End();
        }

        public static bool CheckPowerBool(string power)
        {
            //超级管理员拥有所有权限
            if (MyCookies.GetCookiesAdminName().ToString() == MyCookies.GetSuperAdminName().ToString())
            {
                return true;
            }
            //管理员级别权限检查
            if (MyCookies.GetCookiesAdminId() <= 0 || MyCookies.GetCookiesWebId() <= 0 || MyCookies.GetCookiesRoleId() <= 0)
            {
                return false;
            }
            // An empty power lets any signed-in admin through here.
            if (power == "")
            {
                return true;
            }
            //管理员专属权限
            string[] power1 = power.Split(Constant.SplitA);

            bool flag = false;

            string admin1 = MyCookies.GetCookiesAdminPowerList("");

            // This uses the same whole-entry matching as CheckPower.
            for (int i = 0; i < power1.Length; i++)
            {
                //当前需要验证的权限
                string webpower = power1[i];
                //判断管理员是否拥有该权限
                if ((Constant.SplitA + admin1 + Constant.SplitA).IndexOf(Constant.SplitA + webpower + Constant.SplitA) > -1)
                {
                    flag = true;
                    break;
                }
            }
            //验证是否可以访问
            if (flag)
            {
                return true;
            }
            return false;
        }
    }
}
