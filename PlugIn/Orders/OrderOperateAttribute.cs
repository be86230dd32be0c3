using System;

namespace Plugin.Orders
{
    /// <summary>
    /// 支付插件说明：标在实现 IOrderOperate 的类上，后台按它列出 PlugIn.dll 中的支付方式
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class OrderOperateAttribute : Attribute
    {
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public OrderOperateAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 所在程序集文件名（如 PlugIn.dll）
        /// </summary>
        public string DllFileName { get; set; }

        /// <summary>
        /// 标识（如 balance_pay）
        /// </summary>
        public string Marked { get; set; }
    }
}
