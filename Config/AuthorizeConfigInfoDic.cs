/*
 * Serializable holder for the domain-to-authorize-code dictionary that AuthorizeConfig rebuilds on
 * each reload; the constructor creates an empty dictionary, so AuthorizeDic starts non-null.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Config
{
    [Serializable]
    public class AuthorizeConfigInfoDic
    {

        public AuthorizeConfigInfoDic()
        {
            this.authorizeDic = new Dictionary<string, string>();
        }

        private Dictionary<string, string> authorizeDic;
        public Dictionary<string, string> AuthorizeDic
        {
            get { return authorizeDic; }
            set { authorizeDic = value; }
        }

    }
}
