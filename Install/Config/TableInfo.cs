/*
 * Holds one table definition: its name and the list of its columns as FieldInfo entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Config
{
    [Serializable]
    public class TableInfo
    {
        private string _tablename;
        private List<FieldInfo> _fieldlist;
        public string Tablename
        {
            get { return _tablename; }
            set { this._tablename = value; }
        }

        public List<FieldInfo> Fieldlist
        {
            get { return _fieldlist; }
            // Stores the given list by reference; it is null until set.
            set { this._fieldlist = value; }
        }
    }
}
