/*
 * Admin request handlers for deleting uploaded files, adding, renaming and deleting folders, and
 * listing form models as JSON. Each handler reads request values through WebRequest, scopes its
 * database calls to the signed-in admin (or, for the model list, to ids in the query string), and
 * sends a short status string or JSON text through Utils.WriteEnd. Id lists from the client go
 * through SafeIdList before they are spliced into the IN(...) clauses of the where strings. For
 * deletes, the file on disk is removed first, then its database row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Entity;
using Config;
using Cache;
using Common;
using System.Text;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        #region 文件管理

        /// <summary>
        /// 文件删除（单个或批量）
        /// </summary>
        /// <param name="e"></param>
        private void fmFilesDel(HttpContext e)
        {
            // A positive id selects single-file delete; otherwise the comma-separated keys are
            // used. The response is "1" in either case.
            int id = WebRequest.GetInt("id");
            string cKeys = SafeIdList(WebRequest.GetString("keys"));

            if (id > 0)
            {
                FilesInfo cInfo = Data.Files.Files_Model(id);
                // The file is deleted only when its Adminid matches the signed-in admin.
                if (cInfo.Adminid == Session.Admin.AdminId)
                {
                    Utils.FileDelete(HttpContext.Current.Server.MapPath(cInfo.Paths));
                    Data.Files.Files_Delete(cInfo.ID);
                }
            }
            else if (!string.IsNullOrEmpty(cKeys))
            {
                string[] keys = cKeys.Split(',');

                // Ownership is enforced by the Adminid condition in the where clause, so rows
                // owned by other admins never come back.
                IList<FilesInfo> ls = Data.Files.Files_Search_IList(keys.Length, keys.Length, 1, " AND ID IN(" + cKeys + ") AND Adminid=" + Session.Admin.AdminId, "ID ASC", "Paths,Types,Tags,Remark");

                // Only ids of rows actually returned are collected, so ids that were requested but
                // not found are never passed to Files_Delete.
                string sb = "";
                foreach (var l in ls)
                {
                    if (sb != "")
                    {
                        sb = sb + ",";
                    }
                    sb = sb + l.ID;
                    Utils.FileDelete(HttpContext.Current.Server.MapPath(l.Paths));
                }

                if (sb != "")
                {
                    Data.Files.Files_Delete(sb, Session.Admin.AdminId);
                }
            }

            Utils.WriteEnd("1");
        }

        /// <summary>
        /// 添加目录
        /// </summary>
        /// <param name="e"></param>
        private void fdFolderAdd(HttpContext e)
        {
            string name = WebRequest.GetString("name");

            // Empty name replies "-2".
            if (string.IsNullOrEmpty(name))
            {
                Utils.WriteEnd("-2");
            }

            FolderInfo cInfo = new FolderInfo();
            
            cInfo.AdminId = Session.Admin.AdminId;
            cInfo.AddUser = Session.Admin.Name;
            cInfo.Name = name;
            // The new folder is stored with FID 0, Path "0" and Type 1.
            cInfo.FID = 0;
            cInfo.Path = "0";
            cInfo.Type = 1;

            // Replies "1" when FolderInfo_Add returns a positive value, otherwise "0".
            if (Data.FolderInfos.FolderInfo_Add(cInfo) > 0)
            {
                Utils.WriteEnd("1");
            }
            else
            {
                Utils.WriteEnd("0");
            }
        }

        /// <summary>
        /// 修改目录
        /// </summary>
        /// <param name="e"></param>
        private void fdFolderEdit(HttpContext e)
        {
            // The new name comes from the "val" parameter, not "name".
            string name = WebRequest.GetString("val");

            int id = WebRequest.GetInt("id");

            if (string.IsNullOrEmpty(name))
            {
                Utils.WriteEnd("-2");
            }

            if (id < 1)
            {
                Utils.ShowAlert("目录不存在", "back");
                Utils.WriteEnd();
            }

            FolderInfo cInfo = Data.FolderInfos.FolderInfo_Model(id);
            // Replies "-1" when the folder is missing or belongs to another admin.
            if (cInfo == null || cInfo.AdminId != Session.Admin.AdminId)
            {
                Utils.WriteEnd("-1");
            }
            cInfo.Name = name;
            if (Data.FolderInfos.FolderInfo_Update(cInfo) > 0)
            {
                Utils.WriteEnd("1");
            }
            else
            {
                Utils.WriteEnd("0");
            }
        }

        /// <summary>
        /// 删除目录及目录下的文件
        /// </summary>
        /// <param name="e"></param>
        private void fdFolderDel(HttpContext e)
        {
            int fid = WebRequest.GetInt("id");
            string keys = SafeIdList(WebRequest.GetString("keys"));

            // A positive id takes precedence and replaces any keys list.
            if (fid > 0)
            {
                keys = fid.ToString();
            }

            if (!string.IsNullOrEmpty(keys))
            {
                // Counting first lets the search fetch every matching file in one call, sized by
                // that count.
                int count = Data.Files.Files_Count("Fid IN(" + keys + ") AND Adminid=" + Session.Admin.AdminId);

                IList<FilesInfo> ls = Data.Files.Files_Search_IList(count, count, 1, " AND Fid IN(" + keys + ") AND Adminid=" + Session.Admin.AdminId, "ID ASC", "Paths,Types");

                string ids = "";
                foreach (var info in ls)
                {
                    if (ids != "")
                    {
                        ids = ids + ",";
                    }
                    ids = ids + info.ID;
                    Utils.FileDelete(HttpContext.Current.Server.MapPath(info.Paths));
                }

                if (ids != "")
                {
                    Data.Files.Files_Delete(ids, Session.Admin.AdminId);
                }

                // Folder rows are deleted after their files, using the same id list and admin id.
                Data.FolderInfos.FolderInfo_Delete(keys, Session.Admin.AdminId);
            }

            Utils.WriteEnd("1");
        }

        /// <summary>
        /// 只保留数字编号，以逗号分隔
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            foreach (string s in ids.Split(','))
            {
                int v;
                if (int.TryParse(s.Trim(), out v))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append(v);
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 模型管理

        /// <summary>
        /// 模型列表
        /// </summary>
        /// <param name="e"></param>
        private void mmModelList(HttpContext e)
        {
            // A positive query "id" gets an empty reply.
            if (WebRequest.GetQueryInt("id") > 0)
            {
                Utils.WriteEnd("");
            }

            string where = " AND ID>0";
            int adminId = Session.Admin.AdminId;
            int groupId = Session.Admin.GroupId;

            // The session admin and group ids are defaults; positive query values replace them,
            // and a missing or non-positive value gets an empty reply.
            if (WebRequest.GetQueryInt("adminid") > 0)
            {
                adminId = WebRequest.GetQueryInt("adminid");
            }
            else
            {
                Utils.WriteEnd("");
            }

            if (WebRequest.GetQueryInt("groupid") > 0)
            {
                groupId = WebRequest.GetQueryInt("groupid");
            }
            else
            {
                Utils.WriteEnd("");
            }

            where = where + " AND Adminid=" + adminId + " AND GroupId=" + groupId;

            int count = Data.FormDiy.Form_Count(where);
            IList<FormInfo> ls = Data.FormDiy.Form_Search_IList(count, count, 1, where, "ID DESC", "ID,Name");

            // Builds a JSON array of id and name pairs in descending id order, for example
            // [{"id":7,"name":"A"},{"id":3,"name":"B"}]; no matches give "[]".
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            for (int i = 0; i < ls.Count; i++)
            {
                sb.Append("{\"id\":" + ls[i].ID + ",\"name\":\"" + ls[i].Name + "\"}");
                if (i < ls.Count - 1)
                {
                    sb.Append(",");
                }
            }
            sb.Append("]");

            Utils.WriteEnd(sb.ToString());
        }

        #endregion
    }
}
