using System;
using System.Collections.Generic;
using Entity;

namespace WebSite.Cache
{
    /// <summary>
    /// 标签缓存：每个语言一个（标签名 → 标签），供静态页替换标签链接
    /// </summary>
    public static class TagCache
    {
        private static readonly object locker = new object();
        private static Dictionary<int, Dictionary<string, TagInfo>> tags = new Dictionary<int, Dictionary<string, TagInfo>>();

        /// <summary>
        /// 是否已载入该语言
        /// </summary>
        public static bool HasLanguage(int languageId)
        {
            lock (locker)
            {
                return tags.ContainsKey(languageId);
            }
        }

        /// <summary>
        /// 该语言的标签（副本）
        /// </summary>
        public static Dictionary<string, TagInfo> GetLanguage(int languageId)
        {
            lock (locker)
            {
                Dictionary<string, TagInfo> dic;
                return tags.TryGetValue(languageId, out dic) ? new Dictionary<string, TagInfo>(dic, StringComparer.OrdinalIgnoreCase) : new Dictionary<string, TagInfo>(StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// 设置该语言的全部标签
        /// </summary>
        public static void SetLanguage(int languageId, IEnumerable<TagInfo> list)
        {
            Dictionary<string, TagInfo> dic = new Dictionary<string, TagInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (TagInfo item in list)
            {
                dic[item.TagName] = item;
            }
            lock (locker)
            {
                tags[languageId] = dic;
            }
        }

        /// <summary>
        /// 加入或更新一个标签（改名时去掉旧名）
        /// </summary>
        public static void SetWord(TagInfo model)
        {
            lock (locker)
            {
                Dictionary<string, TagInfo> dic;
                if (!tags.TryGetValue(model.Language_Id, out dic))
                {
                    dic = new Dictionary<string, TagInfo>(StringComparer.OrdinalIgnoreCase);
                    tags[model.Language_Id] = dic;
                }
                foreach (KeyValuePair<string, TagInfo> item in new List<KeyValuePair<string, TagInfo>>(dic))
                {
                    if (item.Value.ID == model.ID)
                    {
                        dic.Remove(item.Key);
                    }
                }
                dic[model.TagName] = model;
            }
        }

        /// <summary>
        /// 移除一个标签
        /// </summary>
        public static void RemoveWord(int languageId, string tagName)
        {
            lock (locker)
            {
                Dictionary<string, TagInfo> dic;
                if (tagName != null && tags.TryGetValue(languageId, out dic))
                {
                    dic.Remove(tagName);
                }
            }
        }

        /// <summary>
        /// 移除多个标签
        /// </summary>
        public static void RemoveWords(int languageId, string[] tagNames)
        {
            foreach (string name in tagNames ?? new string[0])
            {
                RemoveWord(languageId, name);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public static void Clear()
        {
            lock (locker)
            {
                tags.Clear();
            }
        }
    }
}
