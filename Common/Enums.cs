namespace Common
{
    /// <summary>
    /// 权限标识
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// 权限代码（ToString() 作为 CheckPower 的代码）
        /// </summary>
        public enum PowerFlag
        {
            /// <summary>表单内容</summary>
            package_formcontent,
            /// <summary>系统表单内容</summary>
            package_formcontentsystem
        }
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public class DTEnums
    {
        /// <summary>
        /// 操作权限代码（ToString() 作为 CheckPower 的代码）
        /// </summary>
        public enum ActionEnum
        {
            /// <summary>查看</summary>
            View
        }
    }
}
