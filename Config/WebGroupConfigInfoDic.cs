/*
 * A serializable holder for an int-keyed dictionary of WebGroupConfigInfo values, created empty in
 * the constructor so that WebGroupDic starts non-null.
 */
namespace Config
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class WebGroupConfigInfoDic
    {
        private Dictionary<int, WebGroupConfigInfo> webGroupDic;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebGroupConfigInfoDic()
        {
            this.webGroupDic = new Dictionary<int, WebGroupConfigInfo>();
        }

        public Dictionary<int, WebGroupConfigInfo> WebGroupDic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.webGroupDic;
            }
            // Replaces the reference without copying and accepts null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.webGroupDic = value;
            }
        }
    }
}
