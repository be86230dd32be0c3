/*
 * Root of the table configuration: the list of TableInfo entries, null until set.
 */
using System.Collections.Generic;

namespace Config
{
    public class TableListInfo : IConfigInfo
    {
        private List<TableInfo> _tablelist;

        public List<TableInfo> TableList
        {
            get { return _tablelist; }
            set { this._tablelist = value; }
        }
    }
}
