using System;
using System.Collections.Generic;
using System.Data;
using Entity;

namespace Data
{
    /// <summary>
    /// 内容的会员类型价格表
    /// </summary>
    public static class Module_Price
    {
        /// <summary>
        /// 添加一条价格
        /// </summary>
        public static int Module_Price_Add(Module_PriceInfo model) => EntityTable<Module_PriceInfo>.Add(model);

        /// <summary>
        /// 删除某内容的全部价格
        /// </summary>
        public static int Module_Price_Delete(int contentId) => EntityTable<Module_PriceInfo>.Delete("[Content_ID]=" + contentId);
    }
}
