using System;

namespace Entity
{
    /// <summary>
    /// 邮件订阅者
    /// </summary>
    [Serializable]
    public class EmailSubscribeInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 邮件地址
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 订阅类型（添加时为 Subscribe）
        /// </summary>
        public string EmailType { get; set; }

        /// <summary>
        /// 是否退订
        /// </summary>
        public bool IsClose { get; set; }

        /// <summary>
        /// 分站ID
        /// </summary>
        public int WebGroup_Id { get; set; }

        /// <summary>
        /// 语言版本ID
        /// </summary>
        public int Language_Id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime Addtime { get; set; }
    }
}
