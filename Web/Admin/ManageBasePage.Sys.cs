using System;
using System.Web.Configuration;
using Config;

namespace Web.Admin
{
    /// <summary>
    /// 后台基类：系统管理页面使用的成员
    /// </summary>
    public partial class ManageBasePage
    {
        /// <summary>
        /// 网站根目录（虚拟路径，不以 / 结尾；根目录为空串）
        /// </summary>
        public string SitePath
        {
            get { return (BaseConfig.GetConfig() == null || string.IsNullOrEmpty(BaseConfig.GetConfig().Webpath) ? "/" : BaseConfig.GetConfig().Webpath).TrimEnd('/'); }
        }

        /// <summary>
        /// 模板库目录（相对网站根目录）
        /// </summary>
        public string TemplateLibraryPath
        {
            get { return "/templates"; }
        }
    }
}

namespace Web.Admin.Sys
{
    /// <summary>
    /// 系统管理的权限代码（管理组 Powerstr 中的功能代码）
    /// </summary>
    public static class Power
    {
        /// <summary>
        /// 导入语言包数据
        /// </summary>
        public const string SysDataInport = "language";
        /// <summary>
        /// 添加语言版本
        /// </summary>
        public const string SysLanguageAdd = "language";
        /// <summary>
        /// 网站人员组权限管理
        /// </summary>
        public const string 网站人员组权限管理 = "admin_add";

        /// <summary>
        /// 按操作分的权限代码
        /// </summary>
        public static class PowerCheckType
        {
            /// <summary>
            /// 修改模板文件
            /// </summary>
            public const string UpdateValue = "sys_template";
        }
    }

    /// <summary>
    /// 站点权限代码
    /// </summary>
    public static class SitePower
    {
        /// <summary>
        /// 站点邮件账号
        /// </summary>
        public const string User_WebGroup_Email = "emailconf";
    }

    /// <summary>
    /// 语言字段权限代码
    /// </summary>
    public static class ActionsPager
    {
        /// <summary>
        /// 语言常量
        /// </summary>
        public const string AT_profield = "ketang_languagefield_edit";
    }

    /// <summary>
    /// 站点管理权限代码
    /// </summary>
    public static class ConstPowerCode
    {
        /// <summary>
        /// 站点设置
        /// </summary>
        public const string WebGroupManage = "webgroup";
    }

    /// <summary>
    /// 静态页生成权限代码
    /// </summary>
    public static class EnumPower
    {
        /// <summary>
        /// 生成 HTML
        /// </summary>
        public const string CMSSysHtml = "creat_html";
    }

    /// <summary>
    /// 语言版本页面的当前管理范围
    /// </summary>
    public static class EntityMode
    {
        /// <summary>
        /// 当前管理员的站点、语言与创始人身份
        /// </summary>
        public static class LanguagePack
        {
            /// <summary>
            /// 当前站点
            /// </summary>
            public static int GroupId
            {
                get { return ManageBasePage.Get_WebGroupId(); }
            }

            /// <summary>
            /// 当前语言
            /// </summary>
            public static int LanguageId
            {
                get { return ManageBasePage.Get_LanguageId(); }
            }

            /// <summary>
            /// 是否创始人
            /// </summary>
            public static bool IsCreator
            {
                get { return ManageBasePage.CheckCreatorPowerBool(); }
            }
        }
    }

    /// <summary>
    /// Web.config 的 appSettings
    /// </summary>
    public static class FunLibrary
    {
        /// <summary>
        /// 读 appSettings 值，无则空串
        /// </summary>
        public static object GetAppSetting(string key)
        {
            return WebConfigurationManager.AppSettings[key] ?? "";
        }
    }

    /// <summary>
    /// 站点（网站分组）设置页的常量
    /// </summary>
    public static class ConstValue
    {
        /// <summary>
        /// 请求参数：站点编号
        /// </summary>
        public const string WebGroupID = "id";
        /// <summary>
        /// 请求参数：对话框方式打开
        /// </summary>
        public const string IsDailogName = "action";
        /// <summary>
        /// 对话框方式打开的参数值（只改当前站点）
        /// </summary>
        public const string IsDailogValue = "dialog";
        /// <summary>
        /// 站点目录输入框的只读属性
        /// </summary>
        public const string WebFolderAttributeName = "readonly";
        /// <summary>
        /// 只读属性值
        /// </summary>
        public const string WebFolderAttributeValue = "readonly";
        /// <summary>
        /// 系统目录，不能用作站点目录
        /// </summary>
        public static readonly string[] SysFolderNames = { "admin", "bin", "config", "data", "install", "plugins", "templates", "templet", "upload", "app_data", "aspnet_client" };
        /// <summary>
        /// 主机名前缀
        /// </summary>
        public const string WebHostPrefix = "www.";
        /// <summary>
        /// 新站点目录、后台目录下 index.html 的内容
        /// </summary>
        public const string DefaultFileContent = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"></head><body></body></html>";
        /// <summary>
        /// 默认后台目录
        /// </summary>
        public const string DefaultManagePath = "admin";
        /// <summary>
        /// 页面名称
        /// </summary>
        public const string webgroupmanagetext = "站点";
        /// <summary>
        /// 成功提示的结尾
        /// </summary>
        public const string WebSiteManageOkText2 = "成功";
        /// <summary>
        /// 按钮文字左边
        /// </summary>
        public const string BtnTextLeft = "<span>";
        /// <summary>
        /// 按钮文字右边
        /// </summary>
        public const string BtnTextRight = "</span>";

        /// <summary>
        /// 提示信息
        /// </summary>
        public static class Notice
        {
            /// <summary>
            /// 输入或参数错误
            /// </summary>
            public const string webgroupmanagealert = "站点参数错误：请检查站点名称、网址、目录与后台目录（不能为空、不能重复、不能用系统目录）";
            /// <summary>
            /// 修改成功
            /// </summary>
            public const string webgroupmanageok = "站点修改成功";
        }

        /// <summary>
        /// 按钮名称
        /// </summary>
        public static class BtnName
        {
            /// <summary>
            /// 修改
            /// </summary>
            public const string Edit = "修改";
        }

        /// <summary>
        /// 操作名称
        /// </summary>
        public static class ActionName
        {
            /// <summary>
            /// 添加
            /// </summary>
            public const string Add = "添加";
            /// <summary>
            /// 修改
            /// </summary>
            public const string Edit = "修改";
        }

        /// <summary>
        /// 页面标题
        /// </summary>
        public static class PageTitle
        {
            /// <summary>
            /// 返回列表
            /// </summary>
            public const string PageReturn = "列表";
        }

        /// <summary>
        /// 页面类型（WebGroupInfo.PageType）
        /// </summary>
        public static class WebGroupPageType
        {
            /// <summary>
            /// 静态
            /// </summary>
            public const string Static = "html";
            /// <summary>
            /// 动态
            /// </summary>
            public const string Dynamic = "aspx";
        }

        /// <summary>
        /// 页面类型文字
        /// </summary>
        public static class WebGroupPageTypeText
        {
            /// <summary>
            /// 静态
            /// </summary>
            public const string StaticHTML = "静态HTML";
            /// <summary>
            /// 动态
            /// </summary>
            public const string Dynamic = "动态";
        }

        /// <summary>
        /// 站点类型
        /// </summary>
        public static class WebGroupType
        {
            /// <summary>
            /// 电脑版（主域名）
            /// </summary>
            public const string PC = "pc";
            /// <summary>
            /// 手机版或子目录站点
            /// </summary>
            public const string Mobile = "mobile";
        }

        /// <summary>
        /// 站点类型文字
        /// </summary>
        public static class WebGroupTypeText
        {
            /// <summary>
            /// 电脑版
            /// </summary>
            public const string PC = "电脑版";
            /// <summary>
            /// 手机版
            /// </summary>
            public const string Mobile = "手机版";
        }
    }
}
