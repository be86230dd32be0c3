/*
 * Exposes the menu configuration and a lookup of languages keyed by language id, refreshing both
 * from FileConfigStore every minute on a timer. Each refresh builds a new dictionary and only then
 * swaps the static reference, so a caller holding the old dictionary is unaffected by the rebuild.
 * ResetRealConfig refreshes through the store's reload path instead of its load path. SaveConfig
 * hands a new object to the store and writes it, but does not update this class's own copies.
 */
using System.Collections.Generic;
using System.Timers;
using Common;
using System.Web;
using System.Xml.Serialization;
using ConfigStorage;

namespace Config
{
    public class MenuConfig
    {
        private static Timer _timer;
        private static MenuConfigListInfo _config;
        private static MenuConfigInfoDic _config_dic;

        static MenuConfig()
        {
            // With AutoReset, ResetConfig runs every 60000 ms on a thread-pool thread, the first
            // time one minute after type initialization.
            _timer = new Timer(1000 * 60) {AutoReset = true, Enabled = true};
            _timer.Elapsed += delegate { ResetConfig(); };
            _timer.Start();

            _config = FileConfigStore.LoadMenuConfig();
            var config_dic = new MenuConfigInfoDic();
            config_dic.LanguageDic.Clear();
            foreach (var l in _config.LanguageList)
            {
                // When language ids repeat, the first entry in list order is kept and later ones
                // are skipped instead of throwing.
                if (!config_dic.LanguageDic.ContainsKey(l.LanguageId))
                {
                    config_dic.LanguageDic.Add(l.LanguageId, l);
                }
            }
            _config_dic = config_dic;
        }
        
        public static void ResetConfig()
        {
            var config_dic = new MenuConfigInfoDic();
            _config = FileConfigStore.LoadMenuConfig();
            config_dic.LanguageDic.Clear();
            foreach (var l in _config.LanguageList)
            {
                if (!config_dic.LanguageDic.ContainsKey(l.LanguageId))
                {
                    config_dic.LanguageDic.Add(l.LanguageId, l);
                }
            }
            // Assigning the finished dictionary last keeps GetConfigDic from returning one that is
            // only partly filled.
            _config_dic = config_dic;
        }

        public static void ResetRealConfig()
        {
            var config_dic = new MenuConfigInfoDic();
            _config = FileConfigStore.ReloadMenuConfig();
            config_dic.LanguageDic.Clear();
            foreach (var l in _config.LanguageList)
            {
                if (!config_dic.LanguageDic.ContainsKey(l.LanguageId))
                {
                    config_dic.LanguageDic.Add(l.LanguageId, l);
                }
            }
            _config_dic = config_dic;
        }
        
        public static MenuConfigListInfo GetConfig()
        {
            return _config;
        }

        public static MenuConfigInfoDic GetConfigDic()
        {
            return _config_dic;
        }

        public static List<MenuLanguageInfo> GetLanguageList
        {
            get { return GetConfig().LanguageList; }
        }

        public static Dictionary<int, MenuLanguageInfo> GetLanguageDic
        {
            get { return GetConfigDic().LanguageDic; }
        }
        
        public static bool SaveConfig(MenuConfigListInfo MenuConfigInfo)
        {
            var config = new FileConfigStore();
            FileConfigStore.SetCurrentConfigInfo(MenuConfigInfo);
            return config.SaveConfig();
        }
    }
}
