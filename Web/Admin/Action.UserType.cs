/*
 * Handles admin requests that change member types: delete, enable, disable, lock, unlock and
 * restore, plus add and edit. Each handler first checks the "usertype" permission, then acts and
 * writes a result message. The bulk handlers accept either a single "id" or an "ids" list and pass
 * the current site id and user id along, so the change is scoped to that site. Add builds a new
 * record, while Edit loads an existing one and overwrites it.
 */
using System;
using System.Web;
using Common;
using BLL = Web.Admin;
using System.Web.SessionState;
using Web.Admin;
using Entity;
using System.Xml.Serialization;
namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Deletes one type by "id" or several by "ids", scoped to the current site and user.
        /// </summary>
        private void Delete(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            // A positive "id" takes precedence, so "ids" is read but ignored whenever "id" is
            // above zero.
            if (id > 0)
            {
                DeleteUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                DeleteUserTypes(ids, GetSiteId(), GetUserId());
            }
            // This message is written in every case, including when neither branch ran.
            WriteMessage("删除成功!");
        }

        /// <summary>
        /// Same id-then-list pattern as Delete, switching types on.
        /// </summary>
        private void Enable(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            if (id > 0)
            {
                EnableUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                EnableUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("启用成功!");
        }

        /// <summary>
        /// Same pattern, switching types off.
        /// </summary>
        private void Disable(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            if (id > 0)
            {
                DisableUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                DisableUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("停用成功!");
        }

        /// <summary>
        /// Same pattern, calling the lock operation.
        /// </summary>
        private void Lock(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            if (id > 0)
            {
                LockUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                LockUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("锁定成功!");
        }

        /// <summary>
        /// Same pattern, calling the unlock operation.
        /// </summary>
        private void Unlock(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            if (id > 0)
            {
                UnlockUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                UnlockUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("解锁成功!");
        }

        /// <summary>
        /// Same pattern, calling the restore operation.
        /// </summary>
        private void Restore(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            string ids = GetStr("ids");
            if (id > 0)
            {
                RestoreUserType(id, GetSiteId(), GetUserId());
            }
            else if (IsIdList(ids))
            {
                RestoreUserTypes(ids, GetSiteId(), GetUserId());
            }
            WriteMessage("恢复成功!");
        }

        private void Add(HttpContext context)
        {
            CheckPermission("usertype");
            string name = GetStr("name");
            if (string.IsNullOrEmpty(name))
            {
                WriteMessage("请填写会员类型名称!");
            }
            // A new type starts enabled, stamped with the current time, the admin language and the
            // current site.
            UserTypeInfo info = new UserTypeInfo();
            info.Addtime = DateTime.Now;
            info.IsUsed = true;
            info.Language_Id = ManageBasePage.Get_LanguageId();
            info.WebGroup_Id = GetSiteId();
            info.TypeName = name;
            // A return value above zero counts as success; zero or less reports failure.
            if (AddUserType(info) > 0)
            {
                WriteMessage("添加成功!");
                return;
            }
            WriteMessage("添加失败!");
        }

        private void Edit(HttpContext context)
        {
            CheckPermission("usertype");
            int id = GetInt("id");
            if (id < 1)
            {
                WriteMessage("请选择会员类型!");
            }
            string name = GetStr("name");
            if (string.IsNullOrEmpty(name))
            {
                WriteMessage("请填写会员类型名称!");
            }
            // Only the value 1 enables the type; 0, a missing field or any other number such as 2
            // disables it.
            bool enabled = GetInt("enabled") == 1;
            UserTypeInfo info = GetUserType(id);
            // The site comparison keeps one site's admin from editing a type that belongs to
            // another site.
            if (info == null || info.WebGroup_Id != GetSiteId())
            {
                WriteMessage("会员类型不存在!");
            }
            info.IsUsed = enabled;
            info.TypeName = name;
            // As in Add, only a positive update result counts as success.
            if (UpdateUserType(info) > 0)
            {
                WriteMessage("修改成功!");
                return;
            }
            WriteMessage("修改失败!");
        }
    }
}
