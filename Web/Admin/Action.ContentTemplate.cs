/*
 * Handles admin requests that delete content records, queue static HTML generation for a batch of
 * records, and report generation progress per record. Deletion and list generation both check the
 * "module_content" permission and only touch records of the session's uid and tenant. Deletion
 * also strips the deleted ids, in bracketed form, out of file records through RemoveFileLinks.
 * Each handler ends by writing a JSON reply through Responseend.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.SessionState;

namespace Web.Admin
{
    /// <summary>
    /// Action 的摘要说明
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 控制删除
        /// </summary>
        /// <param name="e"></param>
        private void Module_content_del(HttpContext e)
        {
            CheckPower("module_content");
            // A positive "id" takes priority, and the comma-separated "strId" list is used only
            // when Id is zero or less.
            int Id = StdConvert.ToInt32(Requests(E_MothedType.POST, "id"));
            string StrId = Requests(E_MothedType.POST, "strId");
            if (Id > 0)
            {
                Entity.Module_ContentInfo cinfo = Data.Module_Content.Module_Content_Search_IInfo(Id);
                // Records not owned by the session user and tenant are left alone, yet the reply
                // still reports success.
                if (cinfo != null && cinfo.M_uid == sessionuid() && cinfo.M_tenantUid == sessiontenantUid())
                {
                    Data.Db.LogType_del(Id, cinfo);
                    Data.Module_Content.Module_Content_Del(Id);
                    // Brackets let RemoveFileLinks match whole tokens, so "[12]" does not match
                    // inside "[112]".
                    string fileIds = "[" + Id + "]";
                    if (Data.Receptionist_Uid.IsFrontUser(cinfo))
                    {
                        // For front users the parent is updated and its id joins the tokens, e.g.
                        // Id 12 with M_Mid 5 gives "[12],[5]".
                        int Mid = cinfo.M_Mid;
                        Data.Module_Content.Module_Content_UpdateParent(Mid);
                        fileIds = fileIds + ",[" + Mid + "]";
                    }
                    Data.Module_Content.Module_Content_ClearCache(Id);
                    RemoveFileLinks(fileIds);
                    // Only records that are not front-user records recount their module through
                    // M_Mid.
                    if (!Data.Receptionist_Uid.IsFrontUser(cinfo))
                    {
                        Data.Module.Module_Update_Count(cinfo.M_Mid);
                    }
                }
            }
            else if (StrId != "")
            {
                string[] Strid = Utils.Split(StrId, ",");
                // Each token is parsed as an int, and any non-numeric token becomes 0, so "3,x,7"
                // becomes "3,0,7" before it reaches the in-clause.
                StrId = string.Join(",", Array.ConvertAll(Strid, s => { int v; int.TryParse(s, out v); return v.ToString(); }));
                // Page size and count both equal the token count, so one page holds every
                // requested id.
                IList<Entity.Module_ContentInfo> infos = Data.Module_Content.Module_Content_Search_IList(Strid.Length, Strid.Length, 1, " where `M_delstatus`=0 and `M_id` in (" + StrId + ") and `M_uid`=" + sessionuid() + " and `M_tenantUid`=" + sessiontenantUid(), " * ", " M_id desc ");

                string ids = "";
                string mids = "";

                ArrayList list = new ArrayList();

                // ids and mids grow as lists with a leading comma, such as ",3,7". list gathers
                // the bracketed tokens for file cleanup.
                foreach (Entity.Module_ContentInfo info in infos)
                {
                    if (Data.Receptionist_Uid.IsFrontUser(info))
                    {
                        mids = mids + "," + info.M_Mid;
                        list.Add("[" + info.M_Mid + "]");
                    }
                    ids = ids + "," + info.M_id;
                    list.Add("[" + info.M_id + "]");
                    Data.Db.LogType_del(info.M_id, info);
                }

                RemoveFileLinks(string.Join(",", (string[])list.ToArray(typeof(string))));

                // ids is empty when no undeleted owned record matched, and then nothing is cleared
                // or deleted.
                if (ids != "")
                {
                    Data.Module_Content.Module_Content_ClearCache(ids);
                    Data.Module_Content.Module_Content_Del(ids, sessionuid(), sessiontenantUid());
                }
                if (mids != "")
                {
                    Data.Module_Content.Module_Content_UpdateParent(mids, sessionuid(), sessiontenantUid());
                }

                // This runs after the batch delete, once per record, so a module with several
                // deleted records is recounted once for each of them.
                foreach (Entity.Module_ContentInfo info in infos)
                {
                    if (!Data.Receptionist_Uid.IsFrontUser(info))
                    {
                        Data.Module.Module_Update_Count(info.M_Mid);
                    }
                }
            }
            Responseend("{\"status\":\"y\"}");
        }
        /// <summary>
        /// 生成列表静态html方法
        /// </summary>
        /// <param name="e"></param>
        private void Pagelist_template(HttpContext e)
        {
            CheckPower("module_content");
            string StrId = Requests(E_MothedType.POST, "strId");
            if (StrId != "")
            {
                string[] Strid = Utils.Split(StrId, ",");
                int count = Strid.Length;
                StrId = string.Join(",", Array.ConvertAll(Strid, s => { int v; int.TryParse(s, out v); return v.ToString(); }));
                IList<Entity.Module_ContentInfo> dic = Data.Module_Content.Module_Content_Search_IList(count, count, 1, " where `M_delstatus`=0 and `M_id` in (" + StrId + ") and `M_uid`=" + sessionuid() + " and `M_tenantUid`=" + sessiontenantUid(), " * ", " M_id desc ");
                // The worker receives the fetched list under the key "Count".
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("Count", dic);
                // Generation runs on its own thread, so the reply is sent before the HTML is
                // written and errors there never reach this response.
                Thread th = new Thread(new ParameterizedThreadStart(WebSite.WebAction.CreatDetailHtmlList));
                th.Start(dict);
            }
            Responseend("{\"status\":\"y\"}");
        }
        /// <summary>
        /// 生成详细静态html方法
        /// </summary>
        /// <param name="e"></param>
        private void Pagetemplate(HttpContext e)
        {
            string Strid = Requests(E_MothedType.POST, "strId");

            StringBuilder script = new StringBuilder();
            script.Append("{\"status\":\"y\",\"info\":[");
            string[] ids = Utils.Split(Strid, ",");
            for (int i = 0; i < ids.Length; i++)
            {
                string Sid = ids[i];
                // The key is uid_tenant_id, so uid 4, tenant 2 and id 9 check "4_2_9"; a present
                // key reports status 1, otherwise 0.
                if (WebSite.WebAction.WorkOnLine.ContainsKey(sessionuid() + "_" + sessiontenantUid() + "_" + Sid))
                {
                    script.Append("{\"id\":\"" + Sid + "\",\"status\":" + 1 + "},");
                }
                else
                {
                    script.Append("{\"id\":\"" + Sid + "\",\"status\":" + 0 + "},");
                }
            }
            // A closing entry with an empty id lets every real entry end with a comma and still
            // give a valid array.
            script.Append("{\"id\":\"\",\"status\":0}");
            script.Append("]}");
            Responseend(script.ToString());
        }
        /// <summary>
        /// 清除附件中对已删除内容的引用
        /// </summary>
        private void RemoveFileLinks(string e)
        {
            // e holds bracketed tokens, and each one becomes an OR'd like clause on F_file.
            string[] number = Utils.Split(e, ",");
            IList<Entity.FilesInfo> info;
            string sql = "";
            foreach (string s in number)
            {
                sql = sql + "or `F_file` like '%" + s + "%' ";
            }
            // An empty token list returns here, before any query is built.
            if (sql == "")
            {
                return;
            }
            // Substring(2) drops the first "or", so "or a or b " becomes " a or b ".
            sql = " and (" + sql.Substring(2) + ")";
            // Files are filtered by session uid only, and at most 10000 are fetched.
            info = Data.Files.Files_Search_IList(10000, 10000, 1, "  where `F_delstatus`=0 " + sql + " and `F_uid`=" + sessionuid(), "*", "F_id desc");
            e = e.Replace("[", "");
            e = e.Replace("]", "");
            foreach (Entity.FilesInfo s in info)
            {
                foreach (string n in number)
                {
                    // Every token, brackets included, is removed from F_file, and each matched
                    // file is saved even if only some tokens occurred in it.
                    s.F_file = s.F_file.Replace(n, "");
                }
                Data.Files.Files_Update(s);
            }
        }
    }
}
