using System.Runtime.CompilerServices;

namespace Install
{
    /// <summary>
    /// 安装页基类的另一部分：实例初始化钩子（原混淆器生成，无可见行为）
    /// </summary>
    public partial class InstallPage
    {
        /// <summary>
        /// 实例初始化钩子，不做事
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeInstance(InstallPage page)
        {
        }
    }
}

namespace Support
{
    /// <summary>
    /// 混淆器运行时的启动入口，不做事
    /// </summary>
    internal static class Bootstrap
    {
        /// <summary>
        /// 启动（无操作）
        /// </summary>
        internal static void Start()
        {
        }
    }
}
