/*
 * Keeps plugin configuration in static memory and builds two lookup tables from it: one keyed by
 * plugin Folder, and one keyed by a front entry's Folder and Form joined with an underscore. The
 * static constructor loads the list through PluginConfigManager, builds both tables, and starts a
 * repeating timer whose handler calls ResetConfig, so the tables are rebuilt periodically.
 * ResetRealConfig repeats that rebuild but calls the uncached loader instead. Callers read through
 * GetConfig, GetConfigDic and the static getters, while SaveConfig hands a whole list to
 * PluginConfigManager to write.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using PluginConfiguration;


using System.Runtime.CompilerServices;


namespace Config
{
    /// <summary>
    /// Settings for one plugin. A new instance starts with an empty FrontList, so the
    /// table-building loops in PluginConfig can enumerate it without extra setup.
    /// </summary>
    [Serializable]
    public class PluginConfigInfo 
    {
        private string[] languageid;
        private bool isused;
        private string folder;
        private List<PluginFrontConfigInfo> frontList;

        public bool Isused {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isused; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isused = value; }
        }
        public string[] Languageid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return languageid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { languageid = value; }
        }
         
        public string Folder {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return folder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { folder = value; }
        }
        public List<PluginFrontConfigInfo> FrontList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return frontList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { frontList = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluginConfigInfo()
        {
            frontList = new List<PluginFrontConfigInfo>();
        }

    }


    /// <summary>
    /// The type that the PluginConfigManager loaders' results are cast to; a new instance starts
    /// with an empty PluginList.
    /// </summary>
    [Serializable]
    public class PluginConfigListInfo:IConfigInfo {
        private List<PluginConfigInfo> pluginList;

        public List<PluginConfigInfo> PluginList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pluginList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pluginList = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluginConfigListInfo()
        {
            pluginList = new List<PluginConfigInfo>();
        }

    }

    /// <summary>
    /// Wraps a dictionary that maps a plugin Folder to its PluginConfigInfo; PluginConfig fills it
    /// and publishes it as PdiC.
    /// </summary>
    [Serializable]
    public class PluginConfigInfoDic {
        private Dictionary<string, PluginConfigInfo> pluginDic;

        public Dictionary<string, PluginConfigInfo> PluginDic {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pluginDic; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { pluginDic = value; }
        }
         
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluginConfigInfoDic() {
            pluginDic = new Dictionary<string, PluginConfigInfo>();
        }
    
    }




    public class PluginConfig
    {


        /// <summary>
        /// AutoReset is set to true below, so Elapsed fires every 60 seconds rather than once, and
        /// it runs on a thread-pool thread.
        /// </summary>
        static System.Timers.Timer t  = new System.Timers.Timer(60000);   //实例化Timer类，设置间隔时间为60000毫秒；   

        static PluginConfigListInfo PList;



        /// <summary>
        /// Built from PList, with the first plugin seen for each Folder kept.
        /// </summary>
        static PluginConfigInfoDic PdiC;
        /// <summary>
        /// Keyed by front Folder + "_" + Form, so Folder "news" with Form "list" is stored under
        /// "news_list".
        /// </summary>
        static Dictionary<string, PluginFrontConfigInfo> Paspxdic;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static PluginConfig()
        {
                // The timer is started before the first load, so a reset can already be scheduled
                // while the tables below are still being built.
                t.Elapsed += new System.Timers.ElapsedEventHandler(ExtModuleHostsT);
                t.AutoReset = true;
                t.Enabled = true;
                t.Start();

           
                PList = (PluginConfigListInfo)PluginConfigManager.LoadPluginConfig();

                Paspxdic = new Dictionary<string, PluginFrontConfigInfo>();
                PluginConfigInfoDic PdiCI = new PluginConfigInfoDic();

                // When two plugins share a Folder, only the first is kept. A null Folder would
                // make ContainsKey throw.
                foreach (PluginConfigInfo itemInfo4 in PList.PluginList)
                {
                    if (!PdiCI.PluginDic.ContainsKey(itemInfo4.Folder))
                        PdiCI.PluginDic.Add(itemInfo4.Folder, itemInfo4);
                    foreach (PluginFrontConfigInfo FontItemInfo in itemInfo4.FrontList)
                    {
                        // A repeated Folder_Form key keeps the first front entry and skips later
                        // ones.
                        if (!Paspxdic.ContainsKey(FontItemInfo.Folder + "_" + FontItemInfo.Form))
                            Paspxdic.Add(FontItemInfo.Folder + "_" + FontItemInfo.Form, FontItemInfo);
                    }
                }

                // The table is filled in a local first and assigned only when complete, so readers
                // of PdiC never see a half-built dictionary.
                PdiC = PdiCI;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ExtModuleHostsT(object sender, System.Timers.ElapsedEventArgs e)
        {
            ResetConfig();
        }
        /// <summary>
        /// 重置基础配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetConfig()
        {
            // Reloads PList, then rebuilds both tables in the same way as the static constructor.
            PList = (PluginConfigListInfo)PluginConfigManager.LoadPluginConfig();

            // This local has the same name as the static field; the static field is only replaced
            // at the end, through PluginConfig.Paspxdic.
            Dictionary<string, PluginFrontConfigInfo> Paspxdic = new Dictionary<string, PluginFrontConfigInfo>();
            PluginConfigInfoDic PdiCI = new PluginConfigInfoDic();

            foreach (PluginConfigInfo itemInfo4 in PList.PluginList)
            {


                if (!PdiCI.PluginDic.ContainsKey(itemInfo4.Folder))
                    PdiCI.PluginDic.Add(itemInfo4.Folder, itemInfo4);
                foreach (PluginFrontConfigInfo FontItemInfo in itemInfo4.FrontList) { 
                    if (!Paspxdic.ContainsKey(FontItemInfo.Folder + "_" + FontItemInfo.Form))
                        Paspxdic.Add(FontItemInfo.Folder + "_" + FontItemInfo.Form, FontItemInfo);
                }
              


            }

            // The two tables are replaced one after the other, so a reader between these
            // assignments can see the new front table with the old folder table.
            PluginConfig.Paspxdic = Paspxdic;
            PdiC = PdiCI;




        }

        /// <summary>
        /// 重置基础配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetRealConfig()
        {

            // Same rebuild as ResetConfig, but reads through LoadPluginConfigUncached instead of
            // LoadPluginConfig.
            PList = (PluginConfigListInfo)PluginConfigManager.LoadPluginConfigUncached();

            Dictionary<string, PluginFrontConfigInfo> Paspxdic = new Dictionary<string, PluginFrontConfigInfo>();
            PluginConfigInfoDic PdiCI = new PluginConfigInfoDic();

            foreach (PluginConfigInfo itemInfo4 in PList.PluginList)
            {


                if (!PdiCI.PluginDic.ContainsKey(itemInfo4.Folder))
                    PdiCI.PluginDic.Add(itemInfo4.Folder, itemInfo4);
                foreach (PluginFrontConfigInfo FontItemInfo in itemInfo4.FrontList)
                {
                    if (!Paspxdic.ContainsKey(FontItemInfo.Folder + "_" + FontItemInfo.Form))
                        Paspxdic.Add(FontItemInfo.Folder + "_" + FontItemInfo.Form, FontItemInfo);
                }
            


            }

            PluginConfig.Paspxdic = Paspxdic;
            PdiC = PdiCI;




        }


        /// <summary>
        /// 获取CONFIg
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PluginConfigListInfo GetConfig()
        {
            // Returns the list from the latest load or reset, which is the instance the lookup
            // tables were built from.
            return PList;
        }
        //获取列表信息
        /// <summary>
        /// 获取CONFIg
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PluginConfigInfoDic GetConfigDic()
        {
            return PdiC;
        }


        public static Dictionary<string, PluginFrontConfigInfo> GetFrontAspxDic { 
        
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Paspxdic; }
        }

        public static List<PluginConfigInfo> GetPluginlist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetConfig().PluginList; }
        }

        public static Dictionary<string, PluginConfigInfo> GetPluginDic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetConfigDic().PluginDic; }
        }
        /// <summary>
        /// /保存配置项信息
        /// </summary>
        /// <param name="PluginConfigInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveConfig(PluginConfigListInfo PluginConfigInfo)
        {
            // SaveConfig does not change PList, PdiC or Paspxdic; saved values only show up here
            // after a later ResetConfig, ResetRealConfig or timer tick.
            PluginConfigManager LTConfigF = new PluginConfigManager();
            //把要目标保存为配置文件，这里是直接替换的项集,没有考虑更新 INfo
            PluginConfigManager.PluginConfig = PluginConfigInfo;
            // The list is passed through the static PluginConfigManager.PluginConfig, which must
            // be set before this instance call writes it.
            return LTConfigF.SaveConfig();

        }




    }
}
