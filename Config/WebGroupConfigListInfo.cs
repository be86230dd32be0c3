/*
 * A serializable IConfigInfo that wraps a list of WebGroupConfigInfo entries; the field
 * initializer makes Weblist an empty list, and the setter swaps in any list reference, null
 * included.
 */
namespace Config
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class WebGroupConfigListInfo : IConfigInfo
    {
        private List<WebGroupConfigInfo> weblist = new List<WebGroupConfigInfo>();

        public List<WebGroupConfigInfo> Weblist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.weblist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.weblist = value;
            }
        }
    }
}
