using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Xml;
using Config;
using Entity;

namespace WebSite.Schedule
{
    /// <summary>
    /// 计划任务：把任务表写进计划配置（event.config），每分钟执行到点的事件（站点页面首次使用时启动）
    /// </summary>
    public static class EventManager
    {
        private static Timer timer;

        /// <summary>
        /// 启动计时器（只启动一次），每分钟执行一次到点的事件
        /// </summary>
        public static void Start()
        {
            lock (typeof(EventManager))
            {
                if (timer == null)
                {
                    timer = new Timer(delegate { try { Execute(DateTime.Now); } catch { } }, null, (60 - DateTime.Now.Second) * 1000, 60000);
                }
            }
        }

        /// <summary>
        /// 执行计划配置中在 now 这一分钟到点的已启用事件（配置未启用时不执行），返回执行个数
        /// </summary>
        public static int Execute(DateTime now)
        {
            ScheduleConfigInfo config = ScheduleConfigs.GetConfig();
            int n = 0;
            if (config != null && config.Enabled)
            {
                foreach (Event e in config.Events ?? new Event[0])
                {
                    if (e.Enabled && IsDue(e, now) && Run(e, now))
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        /// <summary>
        /// 是否到点：时、分相同（时为 -1 每小时），日为 0 或当天，星期为每天或当天。
        /// 星期的写法随写入的页面：数据库备份页（DataBase）0 不限、1–7 为周日到周六；任务页 7 每天、0–6 为周日到周六
        /// </summary>
        private static bool IsDue(Event e, DateTime now)
        {
            int week = e.ScheduleType == "DataBase" ? e.Week - 1 : (e.Week == 7 ? -1 : e.Week);
            return (e.Hour < 0 || e.Hour == now.Hour) && e.Minute == now.Minute
                && (e.Day == 0 || e.Day == now.Day) && (week < 0 || week == (int)now.DayOfWeek);
        }

        /// <summary>
        /// 按类型执行事件：DataBase 备份数据库到数据库所在目录（yyyyMMddHHmmss.config），
        /// 0（系统更新）按任务的栏目与时间条件重新生成栏目页和详细页；执行后记下任务的上次执行时间
        /// </summary>
        private static bool Run(Event e, DateTime now)
        {
            TaskInfo task = Data.Task.Task_GetModel(Common.Utils.StrToInt(e.Key, 0));
            if (e.ScheduleType == "DataBase")
            {
                DbConnectionStringBuilder conn = new DbConnectionStringBuilder();
                conn.ConnectionString = BaseConfig.GetDBConnectString;
                string dir = BaseConfig.GetDBName.Substring(0, BaseConfig.GetDBName.LastIndexOf('/') + 1);
                Data.DatabaseProvider.GetInstance().BackUpDatabase(Common.Utils.GetMapPath(dir).TrimEnd('/') + "/", Value(conn, "data source", "server"), Value(conn, "user id", "uid"),
                    Value(conn, "password", "pwd"), Value(conn, "initial catalog", "database"), now.ToString("yyyyMMddHHmmss") + ".config");
            }
            else if (e.ScheduleType == "0" && task != null)
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(task.TaskXml);
                Dictionary<string, object> p = new Dictionary<string, object>();
                p.Add("_languagemodel", Data.Language.Language_GetModel(task.Language_Id));
                p.Add("_channelidlist", xml.SelectSingleNode("/ServerInfo/channel").InnerText);
                p.Add("_time", Common.Utils.StrToInt(xml.SelectSingleNode("/ServerInfo/time").InnerText, 0));
                p.Add("_starttime", Common.Utils.StrToDateTime(xml.SelectSingleNode("/ServerInfo/starttime").InnerText));
                p.Add("_endtime", Common.Utils.StrToDateTime(xml.SelectSingleNode("/ServerInfo/endtime").InnerText));
                WebAction.CreatChannelHtml(p);
                WebAction.CreatDetailHtml(p);
            }
            else
            {
                return false;
            }
            if (task != null)
            {
                task.LastTime = now;
                Data.Task.Task_Update(task);
            }
            return true;
        }

        private static string Value(DbConnectionStringBuilder conn, string key, string other)
        {
            object v;
            return conn.TryGetValue(key, out v) || conn.TryGetValue(other, out v) ? Convert.ToString(v) : "";
        }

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
