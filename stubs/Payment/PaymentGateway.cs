// 支付网关替身（stand-in for the Alipay/Tenpay gateways）：网关是计费服务，不重建；不连网，一律答复“未支付”，
// 只有测试自己调用 SetPaid 登记过的交易才答复“已支付”。网关地址由 Web.config 的 PaymentGateway 设置指向本机。
using System;
using System.Collections.Generic;

namespace Plugin.Orders
{
    /// <summary>
    /// 支付网关替身：记录测试登记为已支付的交易（订单号 → 网关交易号/通知号、商户密钥）
    /// </summary>
    public static class PaymentGateway
    {
        private static readonly Dictionary<string, string[]> paid = new Dictionary<string, string[]>();

        /// <summary>
        /// 测试用：把订单号登记为已支付，返回网关给它的交易号/通知号（key 为商户密钥，用来给网关应答签名）
        /// </summary>
        public static string SetPaid(string tradeNo, string key)
        {
            lock (paid)
            {
                string id = "SI" + tradeNo;
                paid[tradeNo] = new string[] { id, key ?? "" };
                return id;
            }
        }

        /// <summary>
        /// 网关地址：设置 PaymentGateway（指向本机，缺省 http://127.0.0.1）加上原网关地址的路径
        /// </summary>
        public static string Url(string gateway)
        {
            //站点外（测试直接调用插件）没有 Web.config 可读
            string local = (System.Web.Hosting.HostingEnvironment.IsHosted ? System.Web.Configuration.WebConfigurationManager.AppSettings["PaymentGateway"] : null) ?? "http://127.0.0.1";
            return local.TrimEnd('/') + new Uri(gateway).PathAndQuery;
        }

        /// <summary>
        /// 测试用：清除全部登记
        /// </summary>
        public static void Reset()
        {
            lock (paid)
            {
                paid.Clear();
            }
        }

        /// <summary>
        /// 按订单号或交易号/通知号查已支付的交易：返回 {订单号, 交易号, 密钥}，未支付返回 null
        /// </summary>
        public static string[] Find(string noOrId)
        {
            lock (paid)
            {
                foreach (KeyValuePair<string, string[]> item in paid)
                {
                    if (!string.IsNullOrEmpty(noOrId) && (item.Key == noOrId || item.Value[0] == noOrId))
                    {
                        return new string[] { item.Key, item.Value[0], item.Value[1] };
                    }
                }
            }
            return null;
        }
    }
}
