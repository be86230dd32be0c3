/*
 * Static entry point that reloads the schedule config through ConfigFileStore and writes a given
 * config back through the same store.
 */
using ConfigFileStorage;

namespace Config
{
    public class ScheduleConfigs
    {
        public static ScheduleConfigInfo GetConfig()
        {
            return (ScheduleConfigInfo)ConfigFileStore.LoadScheduleConfig();
        }

        public static bool SaveConfig(ScheduleConfigInfo scheduleconfiginfo)
        {
            // The instance is needed only to call the SaveConfig override; the config it writes is
            // the shared static one set on the next line.
            ConfigFileStore manager = new ConfigFileStore();
            ConfigFileStore.SetCurrentConfig(scheduleconfiginfo);
            return manager.SaveConfig();
        }
    }

}
