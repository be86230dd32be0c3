using System.Collections.Generic;
using Entity;

namespace Data
{
    /// <summary>
    /// 内容区后台页面另需的读写：内容的会员价格列表
    /// </summary>
    public static class ContentNeeds
    {
        /// <summary>
        /// 会员价格分页列表
        /// </summary>
        public static IList<Module_PriceInfo> Module_Price_Search_IList(int count, int pagesize, int pageno, string where, string orderby, string sort) => EntityTable<Module_PriceInfo>.List(count, pagesize, pageno, where, orderby, sort);
    }
}
