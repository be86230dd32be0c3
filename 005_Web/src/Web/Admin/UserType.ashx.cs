using System;
using System.Web;
using Common;
using BLL = Web.Admin;
using Common.Code;
using System.Web.SessionState;
using Web.Admin;
using Entity;
using System.Xml.Serialization;
namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, IRequiresSessionState
    {
        private void Delete(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                DeleteUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                DeleteUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Enable(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                EnableUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                EnableUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Disable(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                DisableUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                DisableUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Lock(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                LockUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                LockUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Unlock(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                UnlockUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                UnlockUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Restore(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            string ids = GetStr("");
            if (id > 0)
            {
                RestoreUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                RestoreUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("");
        }

        private void Add(HttpContext context)
        {
            CheckPermission("");
            string name = GetStr("");
            if (string.IsNullOrEmpty(name))
            {
                WriteMessage("");
            }
            UserTypeInfo info = new UserTypeInfo();
            info.UpdateTime = DateTime.Now;
            info.IsEnabled = true;
            info.UserId = GetUserId();
            info.SiteId = GetSiteId();
            info.Name = name;
            info.SortId = NextSortId(info);
            if (AddUserType(info) > 0)
            {
                WriteMessage("");
                return;
            }
            WriteMessage("");
        }

        private void Edit(HttpContext context)
        {
            CheckPermission("");
            int id = GetInt("");
            if (id < 1)
            {
                WriteMessage("");
            }
            string name = GetStr("");
            if (string.IsNullOrEmpty(name))
            {
                WriteMessage("");
            }
            bool enabled = GetInt("") == 1;
            UserTypeInfo info = GetUserType(id);
            if (info.SiteId != GetSiteId() || info.UserId != GetUserId())
            {
                WriteMessage("");
            }
            info.UpdateTime = DateTime.Now;
            info.IsEnabled = enabled;
            info.Name = name;
            if (UpdateUserType(info) > 0)
            {
                WriteMessage("");
                return;
            }
            WriteMessage("");
        }
    }
}
