using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Entity;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 添加、修改语言版本：保存（界面部分在 LanguageAdd.aspx.cs）
    /// </summary>
    public partial class LanguageAdd
    {
        /// <summary>
        /// 保存语言版本；添加时复制当前语言的栏目与模板
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            int id = Utils.ToInt(Request.Params["id"]);
            if (!isset)
            {
                id = Get_LanguageId();
            }
            string name = txbLanguageName.Text.Trim();
            string mark = txbLanguageMark.Text.Trim();
            string path = txbLanguagePath.Text.Trim().ToLower();
            if (name == "")
            {
                PrintErrorGoBack("语言名称不能为空", false);
            }
            LanguageInfo model = new LanguageInfo();
            if (id > 0)
            {
                model = Data.Language.Language_GetModel(id);
                if (model == null)
                {
                    PrintErrorGoBack("语言不存在", false);
                }
                model.LanguageName = name;
                Data.SysTables.Language_Update(model);
                WebSite.WebSiteDictionary.ResetWebSite();
                PrintOk("语言修改成功", "LanguageList.aspx?id=" + model.WebGroup_ID, false);
                return;
            }
            int webid = Utils.ToInt(ddlWebGroup_ID.SelectedValue);
            if (mark == "" || Data.WebGroup.WebGroup_GetModel(webid) == null)
            {
                PrintErrorGoBack("语言标识不能为空", false);
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(path, "^[a-z0-9_]*$") || Utils.InArray(path, ConstValue.SysFolderNames))
            {
                PrintErrorGoBack("语言目录只能用字母、数字、下划线，且不能使用系统目录名", false);
            }
            string same = "WebGroup_ID=" + webid + " and (LanguageMark='" + mark.Replace("'", "''") + "' or LanguagePath='" + path + "')";
            if (Data.Language.Language_SearchCount(same) > 0)
            {
                PrintErrorGoBack("语言标识或目录不能重复", false);
            }
            model.WebGroup_ID = webid;
            model.LanguageName = name;
            model.LanguageMark = mark;
            model.LanguagePath = path;
            model.Addtime = DateTime.Now;
            model.IsDefault = Data.Language.Language_SearchCount("WebGroup_ID=" + webid) == 0;
            model.ID = Data.Language.Language_Add(model);
            if (model.ID <= 0)
            {
                PrintErrorGoBack("语言添加失败", false);
            }
            //复制当前语言的栏目（保持上下级关系）
            int from = Get_LanguageId();
            string where = "Language_Id=" + from;
            int count = Data.Channel.Channel_SearchCount(where);
            Dictionary<int, int> ids = new Dictionary<int, int>();
            foreach (ChannelInfo channel in Data.Channel.Channel_Search_IList(count, count, 1, where, "P_ID", "asc"))
            {
                int old = channel.ID;
                channel.WebGroup_Id = webid;
                channel.Language_Id = model.ID;
                channel.P_ID = ids.ContainsKey(channel.P_ID) ? ids[channel.P_ID] : channel.P_ID;
                ids[old] = Data.Channel.Channel_Add(channel);
            }
            //复制当前语言的模板
            TemplateInfo template = Data.Template.Template_GetModel_ByLanguageId(from);
            if (template != null)
            {
                template.WebGroup_Id = webid;
                template.Language_Id = model.ID;
                model.TemplateId = Data.Template.Template_Add(template);
                Data.SysTables.Language_Update(model);
            }
            if (path != "")
            {
                WebGroupInfo web = Data.WebGroup.WebGroup_GetModel(webid);
                string folder = Utils.GetMapPath("/" + (string.IsNullOrEmpty(web.WebFolder) ? "" : web.WebFolder + "/") + path + "/");
                Directory.CreateDirectory(folder);
                if (!File.Exists(folder + "index.html"))
                {
                    File.WriteAllText(folder + "index.html", ConstValue.DefaultFileContent);
                }
            }
            WebSite.WebSiteDictionary.ResetWebSite();
            PrintOk("语言添加成功", "LanguageList.aspx?id=" + webid, false);
        }
    }
}
