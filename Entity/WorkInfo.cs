/*
 * Tracks the progress of one job: the total and completed counts, a name, start and end times, and
 * the title of the current item, with Percentage derived from the two counts. Unlike most classes
 * here, it has no [Serializable] attribute.
 */
using System;

namespace Entity
{
    public class WorkInfo
    {
        /// <summary>
        /// 总计数量
        /// </summary>
        public int TotalNum
        {
            get { return _TotalNum; }
            set { _TotalNum = value; }
        }
        private int _TotalNum;
        /// <summary>
        /// 已进行
        /// </summary>
        public int NowNum
        {
            get { return _NowNum; }
            set { _NowNum = value; }
        }
        private int _NowNum;
        /// <summary>
        /// 百分比
        /// </summary>
        public int Percentage
        {

            get
            {
                // A total of zero or less counts as finished and returns 100; this also means the
                // division below never divides by zero.
                if (TotalNum < 1)
                    return 100;
                // Integer division truncates: NowNum 1 of TotalNum 3 gives 100 / 3 = 33. If NowNum
                // exceeds TotalNum the result goes above 100, since nothing caps it.
                return Convert.ToInt32(NowNum * 100 / TotalNum);
            }
        }
        /// <summary>
        /// 工作名称
        /// </summary>
        public string WorkName
        {
            get { return _WorkName; }
            set { _WorkName = value; }
        }
        private string _WorkName;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        private DateTime _StartTime;
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private DateTime _EndTime;
        /// <summary>
        ///    正在做的项
        /// </summary>
        public string NowTitle
        {
            get { return _NowTitle; }
            set { _NowTitle = value; }
        }
        private string _NowTitle;
    }
}
