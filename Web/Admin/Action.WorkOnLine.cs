/*
 * Serves admin requests from the shared WebSite.WebAction state. Three methods look up the current
 * work entry in the WorkOnLine dictionary, keyed by the current web group and language, and write
 * its ID, or its ID and name. FolderMenuXML builds one text response from the web groups and their
 * languages; what it lists depends on whether the session user is a super admin. FolderAdd checks
 * a permission, rejects a folder name already counted in the current group, and otherwise inserts
 * the folder and writes back its new ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Entity;
namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        #region WorkOnLine
        private void WorkOnLine(HttpContext e)
        {
            WorkInfo workInfo;
            // The key joins WebGroupID and LanguageID with literal fragments, and ContainsKey runs
            // before the indexer so a missing key doesn't throw. A stored entry can still be null,
            // so it is checked again.
            if (WebSite.WebAction.WorkOnLine.ContainsKey("" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID))
            {
                workInfo = WebSite.WebAction.WorkOnLine["" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID];
                if (workInfo != null)
                {
                    Write("" + workInfo.WorkID.ToString() + "" + workInfo.WorkName + "");
                }
            }
            // This write runs whether or not an entry was found.
            Write("");
        }
        #endregion
        #region WorkOnLineInfo
        private void WorkOnLineInfo(HttpContext e)
        {
            WorkInfo workInfo;
            // Same key and lookup as WorkOnLine, and the same output.
            if (WebSite.WebAction.WorkOnLine.ContainsKey("" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID))
            {
                workInfo = WebSite.WebAction.WorkOnLine["" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID];
                if (workInfo != null)
                {
                    Write("" + workInfo.WorkID.ToString() + "" + workInfo.WorkName + "");
                }
            }
            Write("");
        }
        #endregion
        #region WorkOnLineID
        private void WorkOnLineID(HttpContext e)
        {
            WorkInfo workInfo;
            if (WebSite.WebAction.WorkOnLine.ContainsKey("" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID))
            {
                workInfo = WebSite.WebAction.WorkOnLine["" + WebSite.WebAction.WebGroupID + "" + WebSite.WebAction.LanguageID];
                if (workInfo != null)
                {
                    // Unlike the two methods above, only the ID is written here.
                    Write("" + workInfo.WorkID.ToString() + "");
                }
            }
            Write("");
        }
        #endregion
        #region FolderMenuXML
        private void FolderMenuXML(HttpContext e)
        {
            AdminUserInfo userLogin;
            AdminGroupInfo adminGroupInfo;
            StringBuilder menuXml;
            WebGroupInfo webGroup;
            LanguageInfo language;
            IList<LanguageInfo> llist;
            IList<WebGroupInfo> glist;
            int i, j;
            // The session user is cast to AdminUserInfo; a null user takes the branch below.
            userLogin = (AdminUserInfo)WebSite.WebAction.Session.User;
            if (userLogin == null)
            {
                Write("");
            }
            // Group permissions are parsed from the user's XML. A null result is tolerated only
            // for super admins.
            adminGroupInfo = (AdminGroupInfo)Plugin.Register.AdminGroupAttributeParser(userLogin.AdminGroupXml);
            if (adminGroupInfo == null && !WebSite.WebAction.IsSuperAdmin)
            {
                Write("");
            }
            menuXml = new StringBuilder();
            menuXml.Append("");
            menuXml.Append("");
            menuXml.Append("");
            webGroup = (WebGroupInfo)Data.WebGroup.WebGroup_Search_Entity(WebSite.WebAction.WebGroupID);
            if (webGroup != null)
            {
                menuXml.Append("" + webGroup.WebGroupName + "");
                language = (LanguageInfo)Data.Language.Language_Search_Entity(WebSite.WebAction.LanguageID);
                if (language != null)
                {
                    menuXml.Append("" + language.LanguageName + "");
                }
                menuXml.Append("");
                // Super admins get the group's languages filtered by group ID alone; other admins'
                // filter also carries their group's LanguageList.
                if (WebSite.WebAction.IsSuperAdmin)
                    llist = Data.Language.Language_Search_IList(100, 100, 1, "" + webGroup.WebGroupID, "", "");
                else
                    llist = Data.Language.Language_Search_IList(100, 100, 1, "" + adminGroupInfo.LanguageList + "" + webGroup.WebGroupID, "", "");
                for (i = 0; i < llist.Count; i++)
                {
                    menuXml.Append("" + llist[i].LanguageID + "" + llist[i].LanguagePriority + "" + llist[i].LanguageName + "");
                    // A separator goes between entries but not after the last, so three languages
                    // give two separators.
                    if (i < llist.Count - 1)
                        menuXml.Append("");
                }
                menuXml.Append("");
            }
            menuXml.Append("");
            // The web group list follows the same rule: super admins filter by the current group
            // ID, others also by their group's ConstParentChildID.
            if (WebSite.WebAction.IsSuperAdmin)
                glist = Data.WebGroup.WebGroup_Search_IList(100, 100, 1, "" + WebSite.WebAction.WebGroupID, "", "");
            else
                glist = Data.WebGroup.WebGroup_Search_IList(100, 100, 1, "" + adminGroupInfo.ConstParentChildID + "" + WebSite.WebAction.WebGroupID, "", "");
            if (glist.Count > 0)
            {
                menuXml.Append("");
            }
            for (i = 0; i < glist.Count; i++)
            {
                // The first group opens with a different fragment from the later ones.
                if (i == 0)
                    menuXml.Append("");
                else
                    menuXml.Append("");
                menuXml.Append("");
                menuXml.Append("" + glist[i].WebGroupName + "");
                menuXml.Append("");
                menuXml.Append("");
                // Each group's languages are fetched separately, so the number of queries grows
                // with the number of groups.
                if (WebSite.WebAction.IsSuperAdmin)
                    llist = Data.Language.Language_Search_IList(100, 100, 1, "" + glist[i].WebGroupID, "", "");
                else
                    llist = Data.Language.Language_Search_IList(100, 100, 1, "" + adminGroupInfo.LanguageList + "" + glist[i].WebGroupID, "", "");
                for (j = 0; j < llist.Count; j++)
                {
                    menuXml.Append("" + llist[j].LanguageID + "" + llist[j].LanguagePriority + "" + llist[j].LanguageName + "");
                    if (j < llist.Count - 1)
                        menuXml.Append("");
                }
                menuXml.Append("");
            }
            menuXml.Append("");
            menuXml.Append("");
            Write(menuXml.ToString());
        }
        #endregion
        #region FolderAdd
        private void FolderAdd(HttpContext e)
        {
            string folderName;
            FolderInfo folder;
            // The permission check runs before any input is read or any data is touched.
            CheckPower("");
            folderName = WebSite.WebAction.GetString("");
            // The name is null-coalesced to empty and its single quotes are doubled before it goes
            // into the count filter. A count above zero means the name already exists in this web
            // group.
            if (Data.FolderMenu.FolderMenu_Count("" + (folderName ?? string.Empty).Replace("'", "''") + "" + WebSite.WebAction.WebGroupID) > 0)
            {
                Write("");
            }
            folder = new FolderInfo();
            folder.AdminID = WebSite.WebAction.AdminID;
            folder.FolderName = folderName;
            folder.WebGroupID = WebSite.WebAction.WebGroupID;
            // FolderMenu_Add returns the new folder's ID. A positive value is treated as success,
            // and anything else takes the failure branch.
            folder.FolderID = Data.FolderMenu.FolderMenu_Add(folder);
            if (folder.FolderID > 0)
            {
                Write("" + folder.FolderID + "");
            }
            else
            {
                Write("");
            }
        }
        #endregion
    }
}
