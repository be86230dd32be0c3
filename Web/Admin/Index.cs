/*
 * Admin page helpers for ending a login: Logout abandons the session and expires the matching
 * cookies sent with the request, and WriteAndEnd sends text and stops the response.
 */
using System;
using System.Web;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        /// <summary>
        /// 退出登录，清除会话和登录Cookie
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Logout()
        {
            HttpCookie cooki=null;
            string str=null;
            int len=0, i=0;

            HttpContext.Current.Session.Abandon();
            len=HttpContext.Current.Request.Cookies.Count;
            for(i=0;i<len;i++){
                str=HttpContext.Current.Request.Cookies[i].Name;
                // A cookie qualifies if its name equals the prefix plus one of three looked-up
                // strings, or simply starts with the prefix.
                if(str == CookieNamePrefix() + Resources.AdminStrings.Get(45358)
                    || str == CookieNamePrefix() + Resources.AdminStrings.Get(45390)
                    || str == CookieNamePrefix() + Resources.AdminStrings.Get(45416)
                    || str.StartsWith(CookieNamePrefix())){
                    cooki=new HttpCookie(str);
                    // A server cannot delete a browser cookie directly, so a same-named cookie
                    // dated one day in the past tells the browser to discard it.
                    cooki.Expires=DateTime.Now.AddDays(-1);
                    HttpContext.Current.Response.Cookies.Add(cooki);
                }
            }
        }

        /// <summary>
        /// 输出内容并结束响应
        /// </summary>
        /// <param name="text"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteAndEnd(string text)
        {
            HttpContext.Current.Response.Write(text);
            // Response.End stops page processing, so code after a call to WriteAndEnd does not
            // run.
            HttpContext.Current.Response.End();
        }
    }
}
