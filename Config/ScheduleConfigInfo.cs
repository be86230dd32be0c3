/*
 * Serializable schedule settings as XML: an enabled flag, false by default, and an event array.
 */
using System;
using System.Xml.Serialization;

namespace Config
{
    [Serializable]
    public class ScheduleConfigInfo : IConfigInfo
    {
        [XmlElement("enabled")]
        public bool Enabled = false;

        [XmlArray("events")]
        public Event[] Events;
    }
}
