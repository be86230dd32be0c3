/*
 * Admin request handlers for Im records. Each one checks a permission, reads either a single
 * positive "id" or an "idList" string from the request, acts on the matching records, and then
 * writes a fixed result. A positive id takes precedence, so idList is ignored whenever id is above
 * zero. Remove and Archive confirm ownership themselves by loading records and comparing the local
 * user id and type with the current user. The other handlers pass the current user id and type to
 * their data-layer call along with the id or the raw idList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Runtime;
using System.Resources;
using ICSharpCode.SharpZipLib;
using System.Web.Util;
using System.Text.RegularExpressions;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// In the single-id branch, the record is loaded and removed only when the current user
        /// owns it. In the list branch, the ids are cleaned, the owner-filtered matches are looked
        /// up, and only those matches are removed. The same result is written whether or not
        /// anything was removed.
        /// </summary>
        void ImRemove(HttpContext context)
        {
            CheckPermission(StringTable.Get(314714));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Entity.ImInfo info = Data.Im.Im_Get(id);
                // Both the local user id and the local user type must match the session's user. If
                // either differs, nothing is removed, but the success result is still written.
                if (info.ImLocalUserId == GetUserId() && info.ImLocalUserType == GetUserType())
                {
                    // Related data, keyed by a string built around ImId, is cleared before the
                    // record itself is removed.
                    RemoveRelated(StringTable.Get(314760) + info.ImId + StringTable.Get(314770));
                    Data.Im.Im_Remove(id);
                }
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                string[] idArray = Regex.Split(idList, StringTable.Get(314776));
                List<string> safeIds = new List<string>();
                foreach (string part in idArray)
                {
                    int value;
                    // Parts that fail int.TryParse are dropped, and ToString re-formats the ones
                    // that parse. For example, the parts "007", "x" and "12" become "7" and "12".
                    if (int.TryParse(part, out value))
                    {
                        safeIds.Add(value.ToString());
                    }
                }
                // When no part parses, "0" is used so the joined id list placed in the filter is
                // never empty.
                string safeIdList = safeIds.Count > 0 ? string.Join(StringTable.Get(314776), safeIds) : "0";
                // The filter joins the cleaned ids with the current user id and type, so only
                // records owned by this user are returned. The first two arguments take the raw
                // part count, which is never less than the number of valid ids.
                IList<Entity.ImInfo> list = Data.Im.Im_Search_IList(idArray.Length, idArray.Length, 1, StringTable.Get(314782) + safeIdList + StringTable.Get(314812) + GetUserId() + StringTable.Get(314852) + GetUserType(), StringTable.Get(314890), StringTable.Get(314898));
                string str = "";
                string ids = "";
                // Two strings are built in step: str for RemoveRelated and ids for Im_Remove2. A
                // separator goes before every item except the first, so matches 4 and 9 give ids
                // of 4, separator, 9.
                foreach (Entity.ImInfo item in list)
                {
                    if (ids != "")
                    {
                        str += StringTable.Get(314910);
                        ids += StringTable.Get(314916);
                    }
                    str = str + StringTable.Get(314922) + item.ImId + StringTable.Get(314932);
                    ids += item.ImId;
                }
                // This runs even when nothing matched, in which case str is still empty.
                RemoveRelated(str);
                if (ids != "")
                {
                    // Only ids returned by the owner-filtered search reach Im_Remove2, and the
                    // user id and type are passed along as well.
                    Data.Im.Im_Remove2(ids, GetUserId(), GetUserType());
                }
            }
            WriteResult(StringTable.Get(314938));
        }

        /// <summary>
        /// Marks messages read. Unlike Remove and Archive, this handler does not parse idList and
        /// passes it on as received.
        /// </summary>
        void ImSetRead(HttpContext context)
        {
            CheckPermission(StringTable.Get(314946));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_SetReadStatus(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_SetReadStatus2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(314994));
        }

        /// <summary>
        /// Cancels one message or a list of them. The id, or the raw idList, is sent with the
        /// current user id and type.
        /// </summary>
        void ImCancel(HttpContext context)
        {
            CheckPermission(StringTable.Get(315002));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_Cancel(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_Cancel2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(315050));
        }

        /// <summary>
        /// Deletes by id or raw idList, passing the current user id and type.
        /// </summary>
        void ImDelete(HttpContext context)
        {
            CheckPermission(StringTable.Get(315058));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_Delete(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_Delete2(idList, GetUserId(), GetUserType());
            }
            // The cache is cleared after either branch, and also when neither branch ran.
            Data.Im.Im_ClearCache();
            WriteResult(StringTable.Get(315108));
        }

        /// <summary>
        /// Archiving follows the same ownership pattern as ImRemove but uses Im_Archive, which
        /// takes a string array. A single owned id is therefore wrapped in a one-element array.
        /// </summary>
        void ImArchive(HttpContext context)
        {
            CheckPermission(StringTable.Get(315116));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Entity.ImInfo info = Data.Im.Im_Get(id);
                if (info.ImLocalUserId == GetUserId() && info.ImLocalUserType == GetUserType())
                {
                    Data.Im.Im_Archive(new string[] { id.ToString() });
                }
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                // The split here uses string 315202, while the join below uses 314776, the same
                // separator ImRemove uses.
                string[] idArray = Regex.Split(idList, StringTable.Get(315202));
                List<string> safeIds = new List<string>();
                foreach (string part in idArray)
                {
                    int value;
                    if (int.TryParse(part, out value))
                    {
                        safeIds.Add(value.ToString());
                    }
                }
                string safeIdList = safeIds.Count > 0 ? string.Join(StringTable.Get(314776), safeIds) : "0";
                IList<Entity.ImInfo> list = Data.Im.Im_Search_IList(idArray.Length, idArray.Length, 1, StringTable.Get(314782) + safeIdList + StringTable.Get(314812) + GetUserId() + StringTable.Get(314852) + GetUserType(), StringTable.Get(314890), StringTable.Get(314898));
                List<string> ownedIds = new List<string>();
                foreach (Entity.ImInfo item in list)
                {
                    ownedIds.Add(item.ImId.ToString());
                }
                // Im_Archive is called only when at least one owned record matched.
                if (ownedIds.Count > 0)
                {
                    Data.Im.Im_Archive(ownedIds.ToArray());
                }
            }
            WriteResult(StringTable.Get(315208));
        }

        /// <summary>
        /// Pins by id or raw idList for the current user. The success result is written even when
        /// neither input is present.
        /// </summary>
        void ImPin(HttpContext context)
        {
            CheckPermission(StringTable.Get(315216));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_Pin(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_Pin2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(315286));
        }

        /// <summary>
        /// Unpins, taking the same inputs and following the same precedence as ImPin.
        /// </summary>
        void ImUnpin(HttpContext context)
        {
            CheckPermission(StringTable.Get(315294));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_Unpin(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_Unpin2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(315366));
        }

        /// <summary>
        /// Marks messages unread, the counterpart of ImSetRead, with the same id-before-list rule.
        /// </summary>
        void ImSetUnread(HttpContext context)
        {
            CheckPermission(StringTable.Get(315374));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_SetUnreadStatus(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_SetUnreadStatus2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(315446));
        }

        /// <summary>
        /// Recalls by id or raw idList, scoped by passing the current user id and type.
        /// </summary>
        void ImRecall(HttpContext context)
        {
            CheckPermission(StringTable.Get(315454));
            int id = utils.Utility.GetRequestInt("id");
            string idList = Utility.GetRequest("idList");
            if (id > 0)
            {
                Data.Im.Im_Recall(id, GetUserId(), GetUserType());
            }
            else if (!string.IsNullOrEmpty(idList))
            {
                Data.Im.Im_Recall2(idList, GetUserId(), GetUserType());
            }
            WriteResult(StringTable.Get(315520));
        }
    }
}
