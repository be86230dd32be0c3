/*
 * Keeps an in-memory copy of the authorize configuration and a lookup from lower-cased domain to
 * authorize code, both in static fields. The static constructor loads once through
 * ConfigSerializer, builds the lookup, and starts a timer that calls ResetConfig every 60 seconds.
 * ResetRealConfig does the same rebuild from LoadRealConfig. Readers use GetConfig, GetConfigDic
 * and the two list and dictionary properties, and SaveConfig hands a new configuration to
 * ConfigSerializer for writing.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Common;
using Persistence;

namespace Config
{
    public class AuthorizeConfig
    {
        /// <summary>
        /// 定时器
        /// </summary>
        private static System.Timers.Timer t;

        private static AuthorizeConfigInfo _configinfo;

        private static AuthorizeConfigInfoDic _configInfoDic;

        static AuthorizeConfig()
        {
            // 60000 ms gives a 60-second reload interval.
            t = new System.Timers.Timer(60000);
            _configinfo = (AuthorizeConfigInfo)ConfigSerializer.LoadConfig();
            AuthorizeConfigInfoDic dic = new AuthorizeConfigInfoDic();
            dic.AuthorizeDic.Clear();
            // Domains are lower-cased before use as keys, so lookups through GetAuthorizeDic must
            // lower-case too; for duplicates the first entry wins, e.g. "Farm.com" to A then
            // "farm.com" to B leaves "farm.com" mapped to A.
            foreach (AuthorizeCodeInfo authorizeCodeInfo in _configinfo.Authorizelist)
            {

                if (dic.AuthorizeDic.ContainsKey(authorizeCodeInfo.Domain.ToLower()))
                {
                    continue;
                }
                else
                {
                    dic.AuthorizeDic.Add(authorizeCodeInfo.Domain.ToLower(), authorizeCodeInfo.Authorize);
                }
            }
            // The dictionary is filled completely before it is assigned, so a reader calling
            // GetAuthorizeDic gets either the old table or the new one, never a partly built one.
            _configInfoDic = dic;

            // AutoReset keeps the timer firing every interval rather than once, and the Elapsed
            // handler runs on a thread-pool thread, not the caller's.
            t.AutoReset = true;
            t.Enabled = true;
            t.Elapsed += new ElapsedEventHandler(
                (o, e) =>
                {
                    AuthorizeConfig.ResetConfig();
                }
            );
            t.Start();
        }

        /// <summary>
        /// 重置Cache中的配置文件 将文件中的配置写入cache
        /// </summary>
        public static void ResetConfig()
        {
            _configinfo = (AuthorizeConfigInfo)ConfigSerializer.LoadConfig();

            AuthorizeConfigInfoDic dic = new AuthorizeConfigInfoDic();
            dic.AuthorizeDic.Clear();
            foreach (AuthorizeCodeInfo authorizeCodeInfo in _configinfo.Authorizelist)
            {

                if (dic.AuthorizeDic.ContainsKey(authorizeCodeInfo.Domain.ToLower()))
                {
                    continue;
                }
                else
                {
                    dic.AuthorizeDic.Add(authorizeCodeInfo.Domain.ToLower(), authorizeCodeInfo.Authorize);
                }
            }
            _configInfoDic = dic;
        }

        /// <summary>
        /// 每次直接重置配置文件文件内容 生效，但该请求无法生效（已经生成配置了）
        /// </summary>
        public static void ResetRealConfig()
        {
            // Same rebuild as ResetConfig, differing only in loading through LoadRealConfig.
            _configinfo = (AuthorizeConfigInfo)ConfigSerializer.LoadRealConfig();

            AuthorizeConfigInfoDic dic = new AuthorizeConfigInfoDic();
            dic.AuthorizeDic.Clear();
            foreach (AuthorizeCodeInfo authorizeCodeInfo in _configinfo.Authorizelist)
            {

                if (dic.AuthorizeDic.ContainsKey(authorizeCodeInfo.Domain.ToLower()))
                {
                    continue;
                }
                else
                {
                    dic.AuthorizeDic.Add(authorizeCodeInfo.Domain.ToLower(), authorizeCodeInfo.Authorize);
                }
            }
            _configInfoDic = dic;
        }

        /// <summary>
        /// 得到配置
        /// </summary>
        /// <returns></returns>
        public static AuthorizeConfigInfo GetConfig()
        {
            return _configinfo;
        }
        public static AuthorizeConfigInfoDic GetConfigDic()
        {
            return _configInfoDic;
        }


        public static List<AuthorizeCodeInfo> GetAuthorizelist
        {
            get
            {
                return GetConfig().Authorizelist;
            }
        }

        public static Dictionary<string, string> GetAuthorizeDic
        {
            get
            {
                // Returns the dictionary current at the time of the call; a later reload swaps in
                // a new dictionary rather than changing this one.
                return GetConfigDic().AuthorizeDic;
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="AuthorizeConfigInfo"></param>
        /// <returns></returns>
        public static bool SaveConfig(AuthorizeConfigInfo AuthorizeConfigInfo)
        {

            ConfigSerializer dcfm = new ConfigSerializer();
            // The configuration to write is passed through the static ConfigInfo property, set
            // before the instance's SaveConfig runs; the result of that call is returned.
            ConfigSerializer.ConfigInfo = AuthorizeConfigInfo;

            return dcfm.SaveConfig();
        }
    }
}
