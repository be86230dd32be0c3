// 替代品：COM 互操作 ADOX（Microsoft ADO Ext. for DDL and Security）中被安装程序调用的成员，建库建表交给 SQLite。
// Stand-in: the members of the ADOX COM interop the installer calls (ThreadCreatDb.CreatAccess); the file and tables are made in SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace ADOX
{
    /// <summary>
    /// 列数据类型（取值同 ADO）
    /// </summary>
    public enum DataTypeEnum
    {
        adDouble = 5,
        adCurrency = 6,
        adDate = 7,
        adBoolean = 11,
        adInteger = 3,
        adVarWChar = 202,
        adLongVarWChar = 203
    }

    /// <summary>
    /// 键类型
    /// </summary>
    public enum KeyTypeEnum
    {
        adKeyPrimary = 1
    }

    /// <summary>
    /// 目录（数据库）
    /// </summary>
    public class Catalog
    {
        private readonly Tables _tables;

        public Catalog()
        {
            _tables = new Tables(this);
        }

        /// <summary>
        /// 当前连接（ADODB.Connection）
        /// </summary>
        public object ActiveConnection { get; set; }

        /// <summary>
        /// 表集合
        /// </summary>
        public Tables Tables
        {
            get { return _tables; }
        }

        /// <summary>
        /// 新建数据库文件（已存在时报错，同 Jet），并把连接设为 ActiveConnection
        /// </summary>
        public object Create(string ConnectString)
        {
            string file = ADODB.Connection.DataSource(ConnectString);
            if (File.Exists(file))
                throw new IOException("Database already exists / 数据库已存在: " + file);
            ADODB.Connection conn = new ADODB.Connection(ConnectString);
            ActiveConnection = conn;
            return conn;
        }
    }

    /// <summary>
    /// 目录（互操作类名）
    /// </summary>
    public class CatalogClass : Catalog
    {
    }

    /// <summary>
    /// 表集合：Append 即在 SQLite 中建表
    /// </summary>
    public class Tables
    {
        private readonly Catalog _catalog;

        internal Tables(Catalog catalog)
        {
            _catalog = catalog;
        }

        /// <summary>
        /// 追加（创建）表
        /// </summary>
        public void Append(object Item)
        {
            ADODB.Connection conn = _catalog.ActiveConnection as ADODB.Connection;
            if (conn == null)
                throw new InvalidOperationException("Catalog 没有打开的连接");
            using (SqliteCommand cmd = conn.Sqlite.CreateCommand())
            {
                cmd.CommandText = ((Table)Item).CreateSql();
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// 表
    /// </summary>
    public class Table
    {
        public Table()
        {
            Columns = new Columns();
            Keys = new Keys();
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 列集合
        /// </summary>
        public Columns Columns { get; private set; }

        /// <summary>
        /// 键集合
        /// </summary>
        public Keys Keys { get; private set; }

        /// <summary>
        /// CREATE TABLE 语句
        /// </summary>
        internal string CreateSql()
        {
            StringBuilder sb = new StringBuilder("CREATE TABLE " + Column.Quote(Name) + " (");
            List<string> pk = new List<string>();
            foreach (Key key in Keys.List)
            {
                if (key.Type == KeyTypeEnum.adKeyPrimary && !Columns.IsAutoIncrement(key.Column))
                    pk.Add(Column.Quote(key.Column));
            }
            for (int i = 0; i < Columns.List.Count; i++)
                sb.Append((i > 0 ? ", " : "") + Columns.List[i].Sql());
            if (pk.Count > 0)
                sb.Append(", PRIMARY KEY (" + string.Join(", ", pk.ToArray()) + ")");
            return sb.Append(")").ToString();
        }
    }

    /// <summary>
    /// 表（互操作类名）
    /// </summary>
    public class TableClass : Table
    {
    }

    /// <summary>
    /// 列集合
    /// </summary>
    public class Columns
    {
        internal readonly List<Column> List = new List<Column>();

        /// <summary>
        /// 追加列（Item 为 Column 对象或列名）
        /// </summary>
        public void Append(object Item, DataTypeEnum Type = DataTypeEnum.adVarWChar, int DefinedSize = 0)
        {
            Column column = Item as Column;
            if (column == null)
                column = new Column { Name = (string)Item };
            column.Type = Type;
            column.DefinedSize = DefinedSize;
            List.Add(column);
        }

        /// <summary>
        /// 列是否自动编号
        /// </summary>
        internal bool IsAutoIncrement(string name)
        {
            foreach (Column c in List)
            {
                if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                    return c.AutoIncrement;
            }
            return false;
        }
    }

    /// <summary>
    /// 列
    /// </summary>
    public class Column
    {
        public Column()
        {
            Properties = new Properties();
            Type = DataTypeEnum.adVarWChar;
        }

        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public int DefinedSize { get; set; }
        public object ParentCatalog { get; set; }

        /// <summary>
        /// 提供者属性（AutoIncrement、Default、Nullable、Jet OLEDB:Allow Zero Length …）
        /// </summary>
        public Properties Properties { get; private set; }

        internal bool AutoIncrement
        {
            get { return Properties.IsTrue("AutoIncrement"); }
        }

        /// <summary>
        /// [name]
        /// </summary>
        internal static string Quote(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 列定义；未设 Nullable 的列为 NOT NULL（同 ADOX），自动编号列为 INTEGER PRIMARY KEY AUTOINCREMENT
        /// </summary>
        internal string Sql()
        {
            if (AutoIncrement)
                return Quote(Name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            string sql = Quote(Name) + " ";
            switch (Type)
            {
                case DataTypeEnum.adInteger: sql += "INT"; break;
                case DataTypeEnum.adVarWChar: sql += "NVARCHAR(" + (DefinedSize > 0 ? DefinedSize : 255) + ")"; break;
                case DataTypeEnum.adLongVarWChar: sql += "NTEXT"; break;
                case DataTypeEnum.adBoolean: sql += "BIT"; break;
                case DataTypeEnum.adCurrency: sql += "CURRENCY"; break;
                case DataTypeEnum.adDouble: sql += "DOUBLE"; break;
                case DataTypeEnum.adDate: sql += "DATETIME"; break;
            }
            if (!Properties.IsTrue("Nullable"))
                sql += " NOT NULL";
            object def = Properties.ValueOf("Default");
            if (def == null && Type == DataTypeEnum.adBoolean)
                def = false;
            if (def != null)
                sql += " DEFAULT " + Literal(def);
            return sql;
        }

        /// <summary>
        /// 默认值写成 SQL 字面量；日期列的 Now()/Date()/GetDate() 取当前本地时间
        /// </summary>
        private string Literal(object value)
        {
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (!(value is string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            string s = (string)value;
            if (Type == DataTypeEnum.adDate)
            {
                string f = s.Trim().ToLowerInvariant();
                if (f == "now()" || f == "getdate()")
                    return "(datetime('now','localtime'))";
                if (f == "date()")
                    return "(date('now','localtime'))";
            }
            if (s.Length >= 2 && (s[0] == '\'' || s[0] == '"') && s[s.Length - 1] == s[0])
                s = s.Substring(1, s.Length - 2);
            return "'" + s.Replace("'", "''") + "'";
        }
    }

    /// <summary>
    /// 列（互操作类名）
    /// </summary>
    public class ColumnClass : Column
    {
    }

    /// <summary>
    /// 提供者属性集合（按名取，不存在时新建）
    /// </summary>
    public class Properties
    {
        private readonly Dictionary<string, Property> _items = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

        public Property this[object Item]
        {
            get
            {
                string name = Convert.ToString(Item);
                Property p;
                if (!_items.TryGetValue(name, out p))
                {
                    p = new Property();
                    _items[name] = p;
                }
                return p;
            }
        }

        internal object ValueOf(string name)
        {
            Property p;
            return _items.TryGetValue(name, out p) ? p.Value : null;
        }

        internal bool IsTrue(string name)
        {
            object v = ValueOf(name);
            return v is bool && (bool)v;
        }
    }

    /// <summary>
    /// 提供者属性
    /// </summary>
    public class Property
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// 键集合
    /// </summary>
    public class Keys
    {
        internal readonly List<Key> List = new List<Key>();

        /// <summary>
        /// 追加键（Column 为 Column 对象或列名）
        /// </summary>
        public void Append(object Item, KeyTypeEnum Type, object Column, string RelatedTable, string RelatedColumn)
        {
            Column c = Column as Column;
            List.Add(new Key { Name = Convert.ToString(Item), Type = Type, Column = c != null ? c.Name : Convert.ToString(Column) });
        }
    }

    /// <summary>
    /// 键
    /// </summary>
    internal class Key
    {
        public string Name;
        public KeyTypeEnum Type;
        public string Column;
    }
}
