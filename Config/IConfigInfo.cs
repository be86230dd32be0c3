namespace Config
{
    /// <summary>
    /// 配置信息接口（所有可序列化的配置类实现它）
    /// </summary>
    public interface IConfigInfo
    {
    }
}
