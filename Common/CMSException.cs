using System;

namespace Common
{
    /// <summary>
    /// 系统自定义异常
    /// </summary>
    public class CMSException : Exception
    {
        /// <summary>
        /// 以错误信息构造异常
        /// </summary>
        public CMSException(string message) : base(message)
        {
        }
    }
}
