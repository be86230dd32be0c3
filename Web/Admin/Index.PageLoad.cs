/*
 * Handles the admin index request: a visitor without an admin ID is sent to login, and the
 * LoginSite cookie then picks one of two access paths. The exact value "PictureBed" needs only
 * HasRight before Bind renders the page. Otherwise a GetComSorts value below one shows a
 * role-based admin view and stops. Anything else needs a visit-site model, taken from the first
 * site entry if none exists, and must pass IsLogin before Bind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using WebSite;
using System.Collections.Generic;

namespace Web.Admin
{
    public partial class Index : System.Web.UI.Page
    {
        private void Page_Load()
        {
            bool IsPictureBed = CommonPlat.ServerObject.GetCookie("LoginSite").ToString() == "PictureBed";
            // An empty admin ID means no admin is signed in, so nothing below may run for this
            // request.
            if (AdminID() == "")
            {
                HttpContext.Current.Response.Redirect("login.aspx");
                HttpContext.Current.Response.End();
            }
            VisitWebInfo wModel = VisitWebDictionary.GetWebVisitModel;
            if (IsPictureBed)
            {
                if (!HasRight())
                {
                    Response.Redirect("noright.aspx");
                    Response.End();
                }
            }
            else
            {
                // Below one, this branch always ends the response, so the site-session steps and
                // Bind further down are not reached.
                if (AdminManageControl.GetComSorts() < 1)
                {
                    // Convert.ToInt32 throws FormatException when the admin ID is not numeric.
                    AdminUserInfo aModel = AdminUserBLL.SingleModel(Convert.ToInt32(AdminID()));
                    if (aModel != null)
                    {
                        AdminGroupInfo gModel = AdminGroupBLL.SingleModel(aModel.RoleId);
                        // A missing role record still gets the admin view when HasRight passes;
                        // otherwise the browser goes to norole.aspx.
                        if (gModel == null)
                        {
                            if (HasRight())
                            {
                                ShowAdmin(gModel);
                                Response.End();
                            }
                            Response.Redirect("norole.aspx");
                            Response.End();
                        }
                        ShowAdmin(gModel);
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect("nouser.aspx");
                        HttpContext.Current.Response.End();
                    }
                    Response.End();
                }
                if (wModel == null && WebSiteDictionary.GetWebList.Count > 0)
                {
                    // The break below means only the dictionary's first entry becomes the session
                    // model.
                    Dictionary<string, VisitWebInfo>.Enumerator Webenumerator = WebSiteDictionary.GetWebList.GetEnumerator();
                    try
                    {
                        while (Webenumerator.MoveNext())
                        {
                            KeyValuePair<string, VisitWebInfo> pair = Webenumerator.Current;
                            wModel = pair.Value;
                            string LoginSite = CommonPlat.ServerObject.GetCookie("LoginSite").ToString();
                            // For a site named "A", only the cookie value "PictureBedA" sets the
                            // session with true.
                            if (LoginSite.Equals("PictureBed" + wModel.SiteName))
                            {
                                VisitWebBLL.SetSession(wModel, true);
                            }
                            else
                            {
                                VisitWebBLL.SetSession(wModel, false);
                            }
                            break;
                        }
                    }
                    finally
                    {
                        Webenumerator.Dispose();
                    }
                }
                // A failed login check ends the response with no redirect and without calling
                // Bind.
                if (!VisitWebBLL.IsLogin(wModel))
                {
                    Response.End();
                }
            }
            Bind();
            Response.End();
        }
    }
}
