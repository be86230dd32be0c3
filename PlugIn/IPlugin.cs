using Entity;
namespace Plugin
{
    /// <summary>
    /// 插件接口
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        bool Success { get; set; }
        /// <summary>
        /// 执行
        /// </summary>
        string Exec(string plugindll);
    }

    /// <summary>
    /// Kept apart from IPlugin, so version reporting needs no Exec implementation.
    /// </summary>
    public interface IPluginVersion
    {
        PluginVersionInfo GetVersion();
    }

}
