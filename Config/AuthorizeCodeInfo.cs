using System;
using Config;
using Common;

namespace Config
{
    /// <summary>
    /// Serializable so both properties go with the object in runtime serialization.
    /// </summary>
    [Serializable]
    public class AuthorizeCodeInfo
    {
        /// <summary>
        /// 域名 所属家族
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 通行证
        /// </summary>
        public string Authorize { get; set; }
    }
}
