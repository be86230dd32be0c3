using System.Collections.Generic;
using Entity;

namespace Data
{
    /// <summary>
    /// 功能包 Action.ashx 操作另需的读写：链接显示/隐藏，关键字组、群发邮件及其任务/收件人、表单内容的删除，添加文件夹
    /// </summary>
    public static class PackageNeeds
    {
        /// <summary>
        /// 显示本站的链接（逗号分隔的编号列表）
        /// </summary>
        public static int Link_Show(string ids, int webGroupId) => EntityTable<LinkInfo>.SetBool("IsShow", true, EntityTable<LinkInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 隐藏本站的链接
        /// </summary>
        public static int Link_NoShow(string ids, int webGroupId) => EntityTable<LinkInfo>.SetBool("IsShow", false, EntityTable<LinkInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 删除本站的关键字组
        /// </summary>
        public static int KeywordGroup_Delete(string ids, int webGroupId) => EntityTable<KeywordGroupInfo>.Delete(EntityTable<KeywordGroupInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 删除本站自定义表单的字段，连同各条内容中该字段的值
        /// </summary>
        public static int Form_Field_Delete(string ids, int webGroupId)
        {
            string where = EntityTable<Form_FieldInfo>.Ids(ids, webGroupId) + " AND [Form_ID]>0";
            List<string> found = new List<string>();
            foreach (Form_FieldInfo f in EntityTable<Form_FieldInfo>.List(0, 0, 1, where, "ID", "ASC"))
                found.Add(f.ID.ToString());
            if (found.Count == 0)
                return 0;
            EntityTable<Form_ValueInfo>.Delete("[Field_ID] IN (" + string.Join(",", found.ToArray()) + ")");
            return EntityTable<Form_FieldInfo>.Delete(where);
        }

        /// <summary>
        /// 删除本站的 IM 在线客服
        /// </summary>
        public static int Im_Delete(string ids, int webGroupId) => EntityTable<ImInfo>.Delete(EntityTable<ImInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 删除本站的群发邮件，连同它的发送任务与收件人
        /// </summary>
        public static int SendMail_Delete(string ids, int webGroupId)
        {
            string own = " AND [WebGroup_Id]=" + webGroupId;
            EntityTable<SendMailReturnInfo>.Delete(In("SendMail_Id", ids) + own);
            EntityTable<SendMailHistoryInfo>.Delete(In("SendMail_Id", ids) + own);
            return EntityTable<SendMailInfo>.Delete(EntityTable<SendMailInfo>.Ids(ids, webGroupId));
        }

        /// <summary>
        /// 删除本站的发送任务，连同它的收件人
        /// </summary>
        public static int SendMailHistory_Delete(string ids, int webGroupId)
        {
            EntityTable<SendMailReturnInfo>.Delete(In("History_Id", ids) + " AND [WebGroup_Id]=" + webGroupId);
            return EntityTable<SendMailHistoryInfo>.Delete(EntityTable<SendMailHistoryInfo>.Ids(ids, webGroupId));
        }

        /// <summary>
        /// 删除本站发送任务中的收件人
        /// </summary>
        public static int SendMailReturn_Delete(string ids, int webGroupId) => EntityTable<SendMailReturnInfo>.Delete(EntityTable<SendMailReturnInfo>.Ids(ids, webGroupId));

        /// <summary>
        /// 删除本站的表单内容，连同它的字段值
        /// </summary>
        public static int Form_Content_Delete(string ids, int webGroupId)
        {
            string own = EntityTable<Form_ContentInfo>.Ids(ids, webGroupId);
            EntityTable<Form_ValueInfo>.Delete("[Content_ID] IN (SELECT [ID] FROM " + EntityTable<Form_ContentInfo>.Table + " WHERE " + own + ")");
            return EntityTable<Form_ContentInfo>.Delete(own);
        }

        /// <summary>
        /// 添加文件夹，返回新编号
        /// </summary>
        public static int Folder_Add(FolderInfo model) => EntityTable<FolderInfo>.Add(model);

        /// <summary>
        /// 列值在编号列表中的条件（无有效编号时不匹配任何行）
        /// </summary>
        private static string In(string column, string ids)
        {
            string w = EntityTable<SendMailInfo>.Ids(ids);
            return w == "1=0" ? w : "[" + column + "]" + w.Substring(w.IndexOf(" IN "));
        }
    }
}
