/*
 * Holds one column of a table definition: its name, type name, length, default value and
 * nullability, each a private field behind an unchecked read/write property.
 */
using System;
using System.Xml.Serialization;

namespace Config
{
    [Serializable]
    public class FieldInfo
    {
        private string _fieldname;
        private string _type;
        private int _length;
        private string _defalutvalue;
        private bool _iscannull;
        public string FieldName
        {
            get { return _fieldname; }
            set { this._fieldname = value; }
        }

        public string FieldType
        {
            get { return _type; }
            set { this._type = value; }
        }

        public int Length
        {
            get { return _length; }
            // Any int is stored as given, including zero or negative values; nothing here checks
            // it against the type.
            set { this._length = value; }
        }
        
        public string DefaultValue
        {
            get { return _defalutvalue; }
	        set { this._defalutvalue = value; }
        }

        public bool IsCanNull
        {
            get { return _iscannull; }
	        set { this._iscannull = value; }
        }
    }
}
