using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace Cache
{
    /// <summary>
    /// 数据缓存服务（HttpRuntime.Cache）
    /// </summary>
    public class CMSCache
    {
        private static readonly CMSCache instance = new CMSCache();

        private CMSCache()
        {
        }

        /// <summary>
        /// 取缓存服务（单例）
        /// </summary>
        public static CMSCache GetCacheService()
        {
            return instance;
        }

        /// <summary>
        /// 清除全部缓存项
        /// </summary>
        public void FlushAll()
        {
            List<string> keys = new List<string>();
            foreach (DictionaryEntry item in HttpRuntime.Cache)
            {
                keys.Add((string)item.Key);
            }
            foreach (string key in keys)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }
    }
}
