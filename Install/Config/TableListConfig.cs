/*
 * Caches a process-wide table list from FileConfigManager and refreshes it from a one-minute
 * timer. The first use of the class runs the static constructor, which loads the list and starts
 * the timer. SaveConfig makes a new list current before writing it out.
 */
using System.Collections.Generic;
using ConfigStorage;

namespace Config
{
    public class TableListConfig
    {
        private static System.Timers.Timer _Timer;
        private static TableListInfo _config;

        static TableListConfig()
        {
            _Timer = new System.Timers.Timer(60000);
            _config = (TableListInfo)FileConfigManager.LoadTableConfig();
            _Timer.AutoReset = true;
            _Timer.Enabled = true;
            _Timer.Elapsed += new System.Timers.ElapsedEventHandler(
                _Timer_Elapsed
                );
            _Timer.Start();
        }
                
        /// <summary>
        /// Raised on a thread-pool thread, so _config can be swapped while other threads read it.
        /// </summary>
        static void _Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ResetConfig();
        }

        public static void ResetConfig()
        {
            _config = (TableListInfo)FileConfigManager.LoadTableConfig();
        }

        /// <summary>
        /// 重置为实时配置文件
        /// </summary>
        public static void ResetRealConfig()
        {
            _config = (TableListInfo)FileConfigManager.LoadRealTableConfig();
        }

        #region 公共方法

        public static TableListInfo GetConfig()
        {
            return _config;
        }

        public static List<TableInfo> GetTable
        {
            get
            {
                return GetConfig().TableList;
            }
        }


        public static bool SaveConfig(TableListInfo TableListInfo)
        {
            FileConfigManager config = new FileConfigManager();
            // Must come before SaveConfig below, which writes whatever FileConfigManager holds as
            // current.
            FileConfigManager.SetCurrentConfig(TableListInfo);

            return config.SaveConfig();
        }

        #endregion
    }
}
