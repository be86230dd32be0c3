/*
 * Stores one mail item as a serializable record: a subject, a body, when it was first added, and
 * the site group and language it belongs to. All six members are plain get/set properties with no
 * checks or defaults, so strings read null and Addtime reads DateTime.MinValue until set.
 */
using System;

namespace Entity
{

    /// <summary>
    /// SendMailInfo:SendMail实体类
    /// </summary>
    [Serializable]
    public class SendMailInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 主题
        /// </summary>
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// 其他项目内容
        /// </summary>
        private string _Content;
        /// <summary>
        /// The body is a single string; this class has no recipient or sender field.
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }


        /// <summary>
        /// 首次添加时间
        /// </summary>
        private DateTime _Addtime;
        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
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
