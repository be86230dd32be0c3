using System;
using System.Collections.Generic;
using System.Xml;
using Config;
using Entity;
using global::WebSite.Cache;

namespace WebSite
{
    /// <summary>
    /// 站点字典：栏目、模型、模型字段、标签、语言字段、过滤词
    /// </summary>
    public static partial class WebSiteDictionary
    {
        private static Dictionary<int, ChannelInfo> channels;
        private static Dictionary<int, ModuleInfo> modules;
        private static Dictionary<int, IList<Module_FieldInfo>> moduleFields;
        private static Dictionary<int, Dictionary<string, string>> languageFields;
        private static string[] filterWords;

        #region 栏目

        /// <summary>
        /// 全部栏目（首次使用时从数据库载入）
        /// </summary>
        private static Dictionary<int, ChannelInfo> Channels
        {
            get
            {
                Dictionary<int, ChannelInfo> list = channels;
                if (list == null)
                {
                    list = new Dictionary<int, ChannelInfo>();
                    foreach (ChannelInfo item in LoadAll<ChannelInfo>(Data.Channel.Channel_SearchCount, Data.Channel.Channel_Search_IList, "", "Order_ID"))
                    {
                        list[item.ID] = item;
                    }
                    channels = list;
                }
                return list;
            }
        }

        /// <summary>
        /// 按 ID 取栏目
        /// </summary>
        public static ChannelInfo GetChannelPath(int channelId)
        {
            ChannelInfo model;
            lock (locker)
            {
                if (Channels.TryGetValue(channelId, out model))
                {
                    return model;
                }
            }
            model = Data.Channel.Channel_GetModel(channelId);
            if (model != null)
            {
                Update_ChannelPath(model);
            }
            return model;
        }

        /// <summary>
        /// 语言的首页栏目（NodePath 为 ChannelLay 的栏目）
        /// </summary>
        public static ChannelInfo GetChannelPath_Home(int languageId)
        {
            lock (locker)
            {
                foreach (ChannelInfo item in Channels.Values)
                {
                    if (item.Language_Id == languageId && item.NodePath == "ChannelLay")
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 一个语言的全部栏目（按排序号）
        /// </summary>
        public static IList<ChannelInfo> GetLanguageChannels(int languageId)
        {
            List<ChannelInfo> list = new List<ChannelInfo>();
            lock (locker)
            {
                foreach (ChannelInfo item in Channels.Values)
                {
                    if (item.Language_Id == languageId)
                    {
                        list.Add(item);
                    }
                }
            }
            list.Sort(delegate (ChannelInfo a, ChannelInfo b) { return a.Order_ID != b.Order_ID ? a.Order_ID.CompareTo(b.Order_ID) : a.ID.CompareTo(b.ID); });
            return list;
        }

        /// <summary>
        /// 栏目的全部下级栏目（按节点路径）
        /// </summary>
        public static IEnumerable<ChannelInfo> GetChannelAllChildren(int channelId)
        {
            List<ChannelInfo> list = new List<ChannelInfo>();
            string id = channelId.ToString();
            lock (locker)
            {
                foreach (ChannelInfo item in Channels.Values)
                {
                    if (item.ID != channelId && Array.IndexOf((item.NodePath ?? "").Split(','), id) >= 0)
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 全部下级栏目 ID，逗号分隔
        /// </summary>
        public static string GetChannelAllChildrenID(int channelId)
        {
            List<string> ids = new List<string>();
            foreach (ChannelInfo item in GetChannelAllChildren(channelId))
            {
                ids.Add(item.ID.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 更新缓存中的一个栏目
        /// </summary>
        public static void Update_ChannelPath(ChannelInfo model)
        {
            if (model == null)
            {
                return;
            }
            lock (locker)
            {
                Channels[model.ID] = model;
            }
        }

        /// <summary>
        /// 节点路径变动后重载其所在语言的栏目树
        /// </summary>
        public static void Update_Language_ChannelTree(string nodePath)
        {
            foreach (string id in (nodePath ?? "").Split(','))
            {
                int channelId;
                if (int.TryParse(id, out channelId) && channelId > 0)
                {
                    ChannelInfo model = GetChannelPath(channelId);
                    if (model != null)
                    {
                        Reset_Language_ChannelTree(model.Language_Id);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库重载一个语言的栏目
        /// </summary>
        public static void Reset_Language_ChannelTree(int languageId)
        {
            IList<ChannelInfo> rows = LoadAll<ChannelInfo>(Data.Channel.Channel_SearchCount, Data.Channel.Channel_Search_IList, "Language_Id=" + languageId, "Order_ID");
            lock (locker)
            {
                Dictionary<int, ChannelInfo> list = Channels;
                foreach (ChannelInfo item in new List<ChannelInfo>(list.Values))
                {
                    if (item.Language_Id == languageId)
                    {
                        list.Remove(item.ID);
                    }
                }
                foreach (ChannelInfo item in rows)
                {
                    list[item.ID] = item;
                }
            }
        }

        #endregion

        #region 模型与字段

        /// <summary>
        /// 按 ID 取模型
        /// </summary>
        public static ModuleInfo GetModule(int moduleId)
        {
            lock (locker)
            {
                if (modules == null)
                {
                    modules = new Dictionary<int, ModuleInfo>();
                }
                ModuleInfo model;
                if (!modules.TryGetValue(moduleId, out model))
                {
                    model = Data.Module.Module_GetModel(moduleId);
                    if (model != null)
                    {
                        modules[moduleId] = model;
                    }
                }
                return model;
            }
        }

        /// <summary>
        /// 模型的字段：数据表中的字段加模型 ContentXml 中的字段
        /// </summary>
        public static IList<Module_FieldInfo> GetModuleFieldsList(int moduleId)
        {
            lock (locker)
            {
                if (moduleFields == null)
                {
                    moduleFields = new Dictionary<int, IList<Module_FieldInfo>>();
                }
                IList<Module_FieldInfo> list;
                if (moduleFields.TryGetValue(moduleId, out list))
                {
                    return list;
                }
                List<Module_FieldInfo> all = new List<Module_FieldInfo>(LoadAll<Module_FieldInfo>(Data.Module_Field.Module_Field_SearchCount, Data.Module_Field.Module_Field_Search_IList, "Module_ID=" + moduleId, "Order_ID"));
                all.AddRange(XmlModuleFields(GetModule(moduleId)));
                moduleFields[moduleId] = all;
                return all;
            }
        }

        /// <summary>
        /// 模型 ContentXml（root/field 的子元素，同 ResetModule_ContentXml 所写）中的字段，ID 自 1000001 起
        /// </summary>
        private static IList<Module_FieldInfo> XmlModuleFields(ModuleInfo model)
        {
            List<Module_FieldInfo> list = new List<Module_FieldInfo>();
            if (model == null || string.IsNullOrEmpty(model.ContentXml))
            {
                return list;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(model.ContentXml);
            int id = 1000001;
            foreach (XmlNode node in doc.SelectNodes("root/field"))
            {
                Func<string, string> v = delegate (string name)
                {
                    XmlNode n = node.SelectSingleNode(name);
                    return n == null ? "" : n.InnerText;
                };
                Module_FieldInfo f = new Module_FieldInfo();
                f.ID = id++;
                f.Module_ID = model.ID;
                f.FieldName = v("FieldName");
                f.DesTitle = v("DesTitle");
                f.FieldType = v("FieldType");
                f.FileType = v("FileType");
                f.Tips = v("Tips");
                f.Values = v("Values");
                f.CanSearch = v("CanSearch") == "true";
                f.IsShow = v("IsShow") == "true";
                f.UsedTag = v("UsedTag") == "true";
                f.IsNull = v("IsNull") == "true";
                f.OpenRegex = v("OpenRegex");
                f.RegexHtml = v("RegexHtml");
                f.ErrorTips = v("ErrorTips");
                int.TryParse(v("height"), out int h);
                int.TryParse(v("Width"), out int w);
                int.TryParse(v("Order_ID"), out int o);
                f.Height = h;
                f.Width = w;
                f.Order_ID = o;
                f.DateFormat = v("DateFormat");
                list.Add(f);
            }
            return list;
        }

        /// <summary>
        /// 清除模型（及其字段）的缓存
        /// </summary>
        public static bool ResetModuleFieldsList(int moduleId)
        {
            lock (locker)
            {
                if (moduleFields != null)
                {
                    moduleFields.Remove(moduleId);
                }
                if (modules != null)
                {
                    modules.Remove(moduleId);
                }
                return true;
            }
        }

        #endregion

        #region 标签

        /// <summary>
        /// 从数据库重载一个语言的标签
        /// </summary>
        public static void Reset_TagList(int languageId)
        {
            TagCache.SetLanguage(languageId, LoadAll<TagInfo>(Data.Tag.Tag_SearchCount, Data.Tag.Tag_Search_IList, "Language_Id=" + languageId, "Order_Id"));
        }

        /// <summary>
        /// 一个语言的标签（按名称）
        /// </summary>
        public static Dictionary<string, TagInfo> GetTagList(int languageId)
        {
            if (!TagCache.HasLanguage(languageId))
            {
                Reset_TagList(languageId);
            }
            return TagCache.GetLanguage(languageId);
        }

        /// <summary>
        /// 移除一个标签
        /// </summary>
        public static void Remove_Tag(int languageId, string tagName)
        {
            TagCache.RemoveWord(languageId, tagName);
        }

        /// <summary>
        /// 移除多个标签
        /// </summary>
        public static void Remove_Tag(int languageId, string[] tagNames)
        {
            TagCache.RemoveWords(languageId, tagNames);
        }

        /// <summary>
        /// 更新一个标签
        /// </summary>
        public static void Update_Tag(TagInfo model)
        {
            GetTagList(model.Language_Id);
            TagCache.SetWord(model);
        }

        #endregion

        #region 语言字段与过滤

        /// <summary>
        /// 一个语言的语言字段（标记 → 值）
        /// </summary>
        public static Dictionary<string, string> GetLanguageFields(int languageId)
        {
            lock (locker)
            {
                if (languageFields == null)
                {
                    languageFields = new Dictionary<int, Dictionary<string, string>>();
                }
                Dictionary<string, string> dic;
                if (!languageFields.TryGetValue(languageId, out dic))
                {
                    dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (LanguageFieldInfo item in LoadAll<LanguageFieldInfo>(Data.LanguageField.LanguageField_SearchCount, Data.LanguageField.LanguageField_Search_IList, "Language_ID=" + languageId, "ID"))
                    {
                        dic[item.Mark] = item.Values;
                    }
                    languageFields[languageId] = dic;
                }
                return dic;
            }
        }

        /// <summary>
        /// 更新一个语言字段
        /// </summary>
        public static void Update_LanguageField(string mark, int languageId, string value)
        {
            Dictionary<string, string> dic = GetLanguageFields(languageId);
            lock (locker)
            {
                dic[mark] = value;
            }
        }

        /// <summary>
        /// 过滤词（过滤启用时；否则为空）
        /// </summary>
        public static string[] GetFilterWords()
        {
            string[] words = filterWords;
            if (words == null)
            {
                FilterConfigInfo fc = FilterConfig.GetConfig();
                List<string> list = new List<string>();
                if (fc != null && fc.Isused && fc.Filterstring != null)
                {
                    foreach (string w in fc.Filterstring.Split(new char[] { '|', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (w.Trim() != "")
                        {
                            list.Add(w.Trim());
                        }
                    }
                }
                words = list.ToArray();
                filterWords = words;
            }
            return words;
        }

        /// <summary>
        /// 过滤设置改动后重载过滤词
        /// </summary>
        public static void Reset_Filter()
        {
            filterWords = null;
        }

        #endregion
    }
}
