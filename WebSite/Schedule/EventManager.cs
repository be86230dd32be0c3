using System;
using System.Collections.Generic;
using Config;
using Entity;

namespace WebSite.Schedule
{
    /// <summary>
    /// 计划任务：把任务表写进计划配置（event.config）
    /// </summary>
    public static class EventManager
    {
        /// <summary>
        /// 任务表的每一行写成一个事件（键为任务 ID），保留系统事件
        /// </summary>
        public static bool SaveTaskToConfig()
        {
            ScheduleConfigInfo config = ScheduleConfigs.GetConfig() ?? new ScheduleConfigInfo();
            List<Event> events = new List<Event>();
            foreach (Event item in config.Events ?? new Event[0])
            {
                if (item.IsSystemEvent)
                {
                    events.Add(item);
                }
            }
            foreach (TaskInfo task in WebSiteDictionary.LoadAll<TaskInfo>(Data.Task.Task_SearchCount, Data.Task.Task_Search_IList, "", "ID"))
            {
                events.Add(ToEvent(task));
            }
            config.Events = events.ToArray();
            config.Enabled = events.Count > 0;
            return ScheduleConfigs.SaveConfig(config);
        }

        /// <summary>
        /// 任务转成事件
        /// </summary>
        public static Event ToEvent(TaskInfo task)
        {
            Event e = new Event();
            e.Key = task.ID.ToString();
            e.Day = task.DayOfMonth;
            e.Week = task.DayOfWeek;
            e.Hour = task.Hour;
            e.Minute = task.Minute;
            e.ScheduleType = task.TaskType;
            e.Enabled = true;
            e.IsSystemEvent = false;
            return e;
        }
    }
}
