/*
 * Stores the schedule and settings of one recurring task: its name and type, the day of the month
 * or week and the hour and minute it runs, when it was added and last run, and an XML
 * configuration string. The class holds values only; no member computes the next run or checks any
 * range. Unlike most classes here, it has no [Serializable] attribute.
 */
using System;

namespace Entity
{
    /// <summary>
    /// TaskInfo:实体类
    /// </summary>
    public class TaskInfo
    {
        /// <summary>
        /// 管理id
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _TaskName;
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        /// <summary>
        /// 每月自动生成日期
        /// </summary>
        private int _DayOfMonth;
        /// <summary>
        /// Day of the month as an int with no range check, so values outside 1 to 31 are accepted.
        /// </summary>
        public int DayOfMonth
        {
            get { return _DayOfMonth; }
            set { _DayOfMonth = value; }
        }

        /// <summary>
        /// 每周自动生成日期
        /// </summary>
        private int _DayOfWeek;
        /// <summary>
        /// An int, not System.DayOfWeek, even though the property has that name; inside this class
        /// the simple name refers to this property.
        /// </summary>
        public int DayOfWeek
        {
            get { return _DayOfWeek; }
            set { _DayOfWeek = value; }
        }

        /// <summary>
        /// 小时
        /// </summary>
        private int _Hour;
        /// <summary>
        /// Hour and Minute are plain ints with no 0 to 23 or 0 to 59 check.
        /// </summary>
        public int Hour
        {
            get { return _Hour; }
            set { _Hour = value; }
        }

        /// <summary>
        /// 分钟
        /// </summary>
        private int _Minute;
        public int Minute
        {
            get { return _Minute; }
            set { _Minute = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _AddTime;
        public DateTime AddTime
        {
            get { return _AddTime; }
            set { _AddTime = value; }
        }

        /// <summary>
        /// 上次执行时间
        /// </summary>
        private DateTime _LastTime;
        /// <summary>
        /// Reads DateTime.MinValue until a time is set.
        /// </summary>
        public DateTime LastTime
        {
            get { return _LastTime; }
            set { _LastTime = value; }
        }

        /// <summary>
        /// 任务类型
        /// </summary>
        private string _TaskType;
        public string TaskType
        {
            get { return _TaskType; }
            set { _TaskType = value; }
        }

        /// <summary>
        /// 配置
        /// </summary>
        private string _TaskXml;
        /// <summary>
        /// The configuration is kept as raw XML text; nothing here parses or validates it.
        /// </summary>
        public string TaskXml
        {
            get { return _TaskXml; }
            set { _TaskXml = value; }
        }

        /// <summary>
        /// 站点群ID
        /// </summary>
        private int _WebGroup_Id;
        public int WebGroup_Id
        {
            get { return _WebGroup_Id; }
            set { _WebGroup_Id = value; }
        }

        /// <summary>
        /// 语言ID
        /// </summary>
        private int _Language_Id;
        public int Language_Id
        {
            get { return _Language_Id; }
            set { _Language_Id = value; }
        }

    }
}
