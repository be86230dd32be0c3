using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx：按请求的 action（查询串或表单）分派到各处理方法；除退出外须已登录
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 分派请求
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain; charset=utf-8";
            string action = CMSRequest.GetString("action");
            if (action == "Logout")
            {
                Logout(context);
                return;
            }
            if (!ManageBasePage.IsAdminLogin)
            {
                context.Response.StatusCode = 403;
                RedirectMessage("没有登录!");
                return;
            }
            switch (action)
            {
                case "ClearTempFiles":
                    ClearTempFiles(context);
                    break;
                case "ClearCache":
                    ClearCache(context);
                    break;
                case "DeleteAdmin":
                    DeleteAdmin(context);
                    break;
                default:
                    if (RouteUsers(action, context) || RouteOrders(action, context) || RoutePackage(action, context) || RouteContent(action, context) || RouteSys(action, context))
                        break;
                    RedirectMessage("未知的操作!");
                    break;
            }
        }

        /// <summary>
        /// 输出信息并结束响应
        /// </summary>
        private static void RedirectMessage(string message)
        {
            HttpContext.Current.Response.Write(message);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 请求参数（查询串或表单）
        /// </summary>
        private static string Request(string name)
        {
            return CMSRequest.GetString(name);
        }

        /// <summary>
        /// 表单参数
        /// </summary>
        private static string RequestForm(string name)
        {
            return CMSRequest.GetFormString(name);
        }

        /// <summary>
        /// 整数请求参数，无则 0
        /// </summary>
        private static int RequestInt(string name)
        {
            return CMSRequest.GetInt(name, 0);
        }

        /// <summary>
        /// 逗号分隔的数字列表
        /// </summary>
        private static bool IsIdList(string ids)
        {
            return !string.IsNullOrEmpty(ids) && Utils.IsNumericList(ids);
        }

        /// <summary>
        /// 请求参数 power 中的权限当前管理员有则 1，否则 0
        /// </summary>
        private static int RequestPower()
        {
            return ManageBasePage.CheckPowerBool(Request("power")) ? 1 : 0;
        }

        /// <summary>
        /// 当前管理员有该权限
        /// </summary>
        private static bool HasPower(string power)
        {
            return ManageBasePage.CheckPowerBool(power);
        }

        /// <summary>
        /// 当前管理员是创始人
        /// </summary>
        private static bool CheckIsCreator()
        {
            return ManageBasePage.CheckCreatorPowerBool();
        }

        /// <summary>
        /// 创始人名
        /// </summary>
        private static string CreatorName
        {
            get { return WebSiteConfig.GetAdminName ?? ""; }
        }

        /// <summary>
        /// 当前管理员的管理组编号
        /// </summary>
        private static int AdminGID
        {
            get { return MyCookies.GetCookiesRoleId(); }
        }

        /// <summary>
        /// 删除站点下某目录中的全部文件，返回删除个数
        /// </summary>
        private static int DeleteFiles(string path)
        {
            string dir = Utils.GetMapPath(path);
            if (!Directory.Exists(dir))
            {
                return 0;
            }
            int num = 0;
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                File.Delete(file);
                num++;
            }
            return num;
        }

        /// <summary>
        /// 清除数据缓存并重载站点字典（id 为语言编号，缓存不分语言，全部清除）
        /// </summary>
        private static void ClearCacheById(int id)
        {
            Cache.CMSCache.GetCacheService().FlushAll();
            WebSite.WebSiteDictionary.ResetWebSite();
        }

        /// <summary>
        /// 清除若干语言的缓存
        /// </summary>
        private static void ClearCacheByIds(string ids)
        {
            ClearCacheById(0);
        }

        /// <summary>
        /// 清除临时文件目录 /temp/编号/
        /// </summary>
        private static void ClearFilesById(int id)
        {
            DeleteFiles("/temp/" + id + "/");
        }

        /// <summary>
        /// 清除若干临时文件目录
        /// </summary>
        private static void ClearFilesByIds(string ids)
        {
            foreach (string id in ids.Split(','))
            {
                ClearFilesById(Utils.StrToInt(id, 0));
            }
        }
    }
}
