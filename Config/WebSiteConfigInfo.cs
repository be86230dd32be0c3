/*
 * Holds site settings as a serializable set of string and bool properties behind IConfigInfo. The
 * only logic is the constructor's default values.
 */
using System;

namespace Config
{
    /// <summary>
    /// Marked serializable so runtime serializers that honour this attribute can persist an
    /// instance.
    /// </summary>
    [Serializable]
    public class WebSiteConfigInfo : IConfigInfo
    {
        public string Weburl { get; set; }

        public bool Gzip { get; set; }

        public bool Webclosed { get; set; }

        public string Webcloseintro { get; set; }

        public bool Installation { get; set; }

        public string Adminname { get; set; }

        public string Verifyimagedll { get; set; }

        public string Verifyimagenamespace { get; set; }

        public string Verifycode { get; set; }

        public string Passwordkey { get; set; }

        public string Emaildll { get; set; }

        public string Emailnamspace { get; set; }

        public bool Mulitwebgroup { get; set; }

        public bool Mulitlanguage { get; set; }

        public bool AutoUpgarde { get; set; }

        public string AdminCookieKey { get; set; }

        public string ProhibitDownFolder { get; set; }

        public string ProhibitDownFileExt { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Sets every string property to empty rather than null, except Version, which stays null.
        /// Bools keep their false default.
        /// </summary>
        public WebSiteConfigInfo()
        {
            Weburl = ("");
            Webcloseintro = ("");
            Adminname = ("");
            Verifyimagedll = "";
            Verifyimagenamespace = ("");
            Verifycode = ("");
            Passwordkey = ("");
            Emaildll = "";
            Emailnamspace = "";
            ProhibitDownFolder = "";
            ProhibitDownFileExt = "";
            (AutoUpgarde) = true;
            (AdminCookieKey) = "";
        }

    }
}
