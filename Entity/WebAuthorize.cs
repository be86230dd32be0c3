/*
 * Holds a handful of values behind two-letter properties, each reading and writing one private
 * field, as a serializable record.
 */
using System;

namespace Entity
{
    [Serializable]
    public class WebAuthorize
    {
        /// <summary>
        /// _Domain starts as an empty string and _DbType as "Access", so D and DT are non-null on a
        /// new instance, while the dates start at DateTime.MinValue and the counts at 0.
        /// </summary>
        private string _Domain = "";
        private string _DbType = "Access";
        private DateTime _StartTime;
        private DateTime _EndTime;
        private int _WebCount;
        private int _LangCount;

        public string D
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        public DateTime ST
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        public DateTime ET
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        public int WC
        {
            get { return _WebCount; }
            set { _WebCount = value; }
        }
        public int LC
        {
            get { return _LangCount; }
            set { _LangCount = value; }
        }
        public string DT
        {
            get { return _DbType; }
            set { _DbType = value; }
        }
    }
}
