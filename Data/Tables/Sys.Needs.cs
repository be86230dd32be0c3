using Entity;

namespace Data
{
    /// <summary>
    /// 系统管理页面用到、表类中没有的数据操作
    /// </summary>
    public static class SysTables
    {
        /// <summary>
        /// 修改语言版本
        /// </summary>
        public static int Language_Update(LanguageInfo model) => EntityTable<LanguageInfo>.Update(model);
    }
}
