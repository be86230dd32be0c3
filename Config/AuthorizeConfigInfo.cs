/*
 * Serializable container for the list of AuthorizeCodeInfo entries that AuthorizeConfig loads and
 * then indexes by lower-cased Domain into a lookup dictionary.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Config
{
    [Serializable]
    public class AuthorizeConfigInfo : IConfigInfo
    {
        private List<AuthorizeCodeInfo> authorizelist = new List<AuthorizeCodeInfo>();
        /// <summary>
        /// 农场通行证列表
        /// </summary>
        public List<AuthorizeCodeInfo> Authorizelist
        {
            get { return authorizelist; }
            set { authorizelist = value; }
        }

    }
}
