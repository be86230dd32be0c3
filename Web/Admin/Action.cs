/*
 * Administrative actions for a session-aware HTTP handler: permission checks, clearing a per-token
 * temp folder, clearing cached entries and files by id, deleting admin accounts, and logging out.
 * Actions call the check helpers before doing work and report each outcome through
 * RedirectMessage. Temp-folder clearing first checks that the token resolves to a folder under
 * /temp/, and only then deletes files.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Data;
using Common;
using Entity;
using Cache;
namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        protected bool CheckPowerBool()
        {
            // A power level below 1 (zero or negative) counts as no access.
            if (RequestPower() < 1)
            {
                return false;
            }
            return true;
        }
        
        private void CheckPower(string powerName)
        {
            if (!HasPower(powerName))
                RedirectMessage("没有权限!");
        }
        
        private void CheckCreatorPower()
        {
            if (!CheckIsCreator())
                RedirectMessage("只有创始人管理员可以操作!");
        }
        
        private void ClearTempFiles(HttpContext e)
        {
            string t = RequestForm("token");
            // The token is joined to the /temp/ path, so it must pass the containment check before
            // DeleteFiles sees it.
            if (!IsInsideTempFolder(e, t))
            {
                RedirectMessage("传入参数不完整!");
                return;
            }
            int num = DeleteFiles("/temp/" + t + "/");
            if (num > 0)
                RedirectMessage(string.Format("成功清除 {0} 个文件!", num));
            else
                RedirectMessage("无任何文件需清除!");
        }
        
        private static bool IsInsideTempFolder(HttpContext e, string token)
        {
            try
            {
                // Both paths get a trailing separator so the prefix test matches whole folder
                // names, not a sibling such as "temp2".
                string baseDir = Path.GetFullPath(e.Server.MapPath("/temp/"));
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseDir += Path.DirectorySeparatorChar;
                // Forward slashes become the platform separator and GetFullPath resolves ".."
                // segments. For example, token "abc" gives baseDir plus "abc" plus a separator,
                // which starts with baseDir and passes. Token "../x" resolves beside /temp/ and
                // fails. A null or empty token resolves to baseDir itself and passes.
                string target = Path.GetFullPath(Path.Combine(baseDir, (token ?? string.Empty).Replace('/', Path.DirectorySeparatorChar)));
                if (!target.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    target += Path.DirectorySeparatorChar;
                return target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that cannot be resolved, such as ones with invalid characters, are
                // rejected instead of throwing.
                return false;
            }
        }
        
        private void ClearCache(HttpContext e)
        {
            CheckCreatorPower();
            int num = RequestInt("version");
            string filericha = Request("filericha");
            // A positive single version id takes precedence over the filericha id list. If neither
            // is usable, nothing is cleared but the same message is still sent.
            if (num > 0)
            {
                ClearCacheById(num);
                ClearFilesById(num);
            }
            else if (IsIdList(filericha))
            {
                ClearCacheByIds(filericha);
                ClearFilesByIds(filericha);
            }
            RedirectMessage("缓存已清除!");
        }
        
        private void DeleteAdmin(HttpContext context)
        {
            int uin = RequestInt("uin");
            string s1 = Request("uins");
            // A positive single uin replaces any uins list.
            if (uin > 0)
            {
                s1 = uin.ToString();
            }
            if (!IsIdList(s1))
            {
                RedirectMessage("传入参数不完整!");
                return;
            }
            foreach (string item in s1.Split(','))
            {
                int num3 = StrToInt(item);
                AdminUserInfo adminInfo = Data.AdminUser.AdminUser_GetModel(num3);
                if (adminInfo == null)
                {
                    continue;
                }
                // The creator account is matched case-insensitively by username.
                if (adminInfo.Username.ToLower() == CreatorName.ToLower())
                {
                    RedirectMessage("不能操作创始人!");
                }
                if (CheckIsCreator())
                {
                    if (Data.AdminUser.AdminUser_Delete(num3) > 0)
                        RedirectMessage("删除成功!");
                    else
                        RedirectMessage("删除失败!");
                    continue;
                }
                CheckPower("delete");
                AdminGroupInfo groupInfo = Data.AdminGroup.AdminGroup_GetModel(adminInfo.GroupId);
                if (groupInfo == null)
                {
                    RedirectMessage("管理组不存在!");
                }
                // Wrapping both values in commas makes this a whole-value match, so group id 12
                // does not match AdminGID 1.
                if (("," + groupInfo.Id + ",").IndexOf("," + AdminGID + ",") < 0)
                {
                    RedirectMessage("权限不足!");
                }
                RedirectMessage(Data.AdminUser.AdminUser_Delete(num3) > 0 ? "删除成功!" : "删除失败!");
            }
            RedirectMessage("传入参数不完整!");
        }
        
        private void Logout(HttpContext e)
        {
            e.Session.Abandon();
            // Each cookie is expired by sending a same-named cookie dated one day in the past.
            foreach(var item in e.Request.Cookies.AllKeys)
            {
                HttpCookie httpCookie=new HttpCookie(item);
                httpCookie.Expires=DateTime.Now.AddDays(-1);
                e.Response.Cookies.Add(httpCookie);
            }
            e.Response.Redirect("Login.aspx");
        }
    }
}
