/*
 * Describes one user type: its name, when it was added, whether it is enabled, and the site group
 * and language it belongs to. It only stores these values as plain get/set properties with no
 * checks, so TypeName reads null and IsUsed reads false until set.
 */
using System;

namespace Entity
{

    /// <summary>
    /// UserTypeInfo:实体类
    /// </summary>
    [Serializable]
    public class UserTypeInfo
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
        /// 名称
        /// </summary>
        private string _TypeName;
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _Addtime;
        public DateTime Addtime
        {
            get { return _Addtime; }
            set { _Addtime = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _IsUsed;
        /// <summary>
        /// Independent of the other fields; changing it leaves the name and IDs as they are.
        /// </summary>
        public bool IsUsed
        {
            get { return _IsUsed; }
            set { _IsUsed = value; }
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
