using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Common
{
    /// <summary>
    /// 通用工具类：路径与服务器信息
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 站点根目录的物理路径
        /// </summary>
        private static string SiteRoot
        {
            get { return HostingEnvironment.IsHosted ? HttpRuntime.AppDomainAppPath : AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 取得虚拟路径对应的物理路径（"~/x"、"/x"、"x" 都指站点根目录下的 x；已是站点内物理路径的原样返回）
        /// </summary>
        public static string GetMapPath(string strPath)
        {
            string root = SiteRoot.TrimEnd('/', '\\');
            if (!string.IsNullOrEmpty(strPath) && strPath.StartsWith(root + Path.DirectorySeparatorChar))
            {
                return strPath;
            }
            string rel = (strPath ?? "").Replace('\\', '/').TrimStart('~').TrimStart('/');
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath("~/" + rel);
            }
            return Path.Combine(root, rel.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// 当前请求的完整地址（路径加查询串），无请求时为空
        /// </summary>
        public static string GetCurrentPageUrl()
        {
            return HttpContext.Current == null ? "" : HttpContext.Current.Request.RawUrl;
        }
    }
}
