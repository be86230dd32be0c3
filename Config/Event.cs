/*
 * Describes one scheduled task as an XML element named event, with each property stored as an
 * attribute of that element. Most fields keep the defaults of their types when an attribute is
 * absent: integers stay 0, booleans stay false and strings stay null. Minute is the exception and
 * starts at 60. The empty public constructor lets XmlSerializer create instances while reading.
 */
using System.Xml.Serialization;
using System.Xml;
using Common;

namespace Config
{
    [System.Serializable]
    [XmlRoot("event")]
    public class Event
    {
        public Event()
        {
        }

        //声明任务的相关属性
        private string _key;
        private int _day;
        private int _hour;
        private int _week;
        /// <summary>
        /// Because this value is set when the object is created, an event read without a minute
        /// attribute keeps 60 instead of 0.
        /// </summary>
        private int _minute = 60;
        private string _scheduleType;
        private bool _enabled;
        private bool _isSystemEvent;



        [XmlAttribute("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlAttribute("week")]
        public int Week
        {
            get { return _week; }
            set { _week = value; }
        }

        [XmlAttribute("day")]
        public int Day
        {
            get { return _day; }
            set { _day = value; }
        }

        [XmlAttribute("hour")]
        public int Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }

        [XmlAttribute("minute")]
        public int Minute
        {
            get { return _minute; }
            set { _minute = value; }
        }

        [XmlAttribute("type")]
        public string ScheduleType
        {
            get { return _scheduleType; }
            set { _scheduleType = value; }
        }

        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [XmlAttribute("is_system_event")]
        public bool IsSystemEvent
        {
            get { return _isSystemEvent; }
            set { _isSystemEvent = value; }
        }
    }

}
