using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Data
{
    /// <summary>
    /// 实体表通用读写：表名 = 表前缀 + 实体名去掉 Info，列 = 实体的公共可读写简单属性，主键 ID 自增。
    /// 各表的 DAL 类都转到这里（SQL 在 SqlServer 与 Access/SQLite 上都能执行：[方括号] 标识符，分页在读取时跳过行）
    /// </summary>
    internal static class EntityTable<T> where T : class, new()
    {
        private static readonly string _name;
        private static readonly PropertyInfo _key;
        private static readonly List<PropertyInfo> _cols = new List<PropertyInfo>();
        private static readonly Dictionary<string, PropertyInfo> _byName = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Regex _lead = new Regex(@"^\s*(where|and)\b", RegexOptions.IgnoreCase);

        static EntityTable()
        {
            string n = typeof(T).Name;
            _name = n.EndsWith("Info") ? n.Substring(0, n.Length - 4) : n;
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = p.PropertyType;
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || !(t.IsPrimitive || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal)))
                    continue;
                _byName[p.Name] = p;
                if (string.Equals(p.Name, "ID", StringComparison.OrdinalIgnoreCase))
                    _key = p;
                else
                    _cols.Add(p);
            }
        }

        /// <summary>
        /// 带前缀的表名，如 [cms_Ad]
        /// </summary>
        public static string Table
        {
            get { return "[" + Config.BaseConfig.GetTablePrefix + _name + "]"; }
        }

        /// <summary>
        /// 主键列名（ID 或 Id）
        /// </summary>
        private static string Key
        {
            get { return "[" + (_key == null ? "ID" : _key.Name) + "]"; }
        }

        /// <summary>
        /// 按名称（不分大小写）取列属性，没有时返回 null
        /// </summary>
        public static PropertyInfo Prop(string name)
        {
            PropertyInfo p;
            return _byName.TryGetValue(name, out p) ? p : null;
        }

        /// <summary>
        /// 条件片段：去掉开头的 where / and，空时返回空串，否则返回 " WHERE …"
        /// </summary>
        public static string Where(string where)
        {
            where = where ?? "";
            Match m;
            while ((m = _lead.Match(where)).Success)
                where = where.Substring(m.Length);
            where = where.Trim();
            return where.Length == 0 ? "" : " WHERE " + where;
        }

        /// <summary>
        /// 排序片段：空或 * 时按 ID 倒序；sort 只认 asc/desc
        /// </summary>
        public static string Order(string orderby, string sort)
        {
            orderby = (orderby ?? "").Trim();
            if (orderby.Length == 0 || orderby == "*")
                return " ORDER BY " + Key + " DESC";
            sort = (sort ?? "").Trim();
            bool dir = sort.Equals("asc", StringComparison.OrdinalIgnoreCase) || sort.Equals("desc", StringComparison.OrdinalIgnoreCase);
            return " ORDER BY " + orderby + (dir ? " " + sort : "");
        }

        /// <summary>
        /// 编号列表条件："1,2,3" → [ID] IN (1,2,3)，webGroupId&gt;0 时再限定分站；无有效编号时不匹配任何行
        /// </summary>
        public static string Ids(string ids, int webGroupId = 0)
        {
            List<string> list = new List<string>();
            foreach (string s in (ids ?? "").Split(','))
            {
                int id;
                if (int.TryParse(s.Trim(), out id))
                    list.Add(id.ToString());
            }
            string w = list.Count == 0 ? "1=0" : Key + " IN (" + string.Join(",", list.ToArray()) + ")";
            if (webGroupId > 0 && Prop("WebGroup_Id") != null)
                w += " AND [" + Prop("WebGroup_Id").Name + "]=" + webGroupId;
            return w;
        }

        /// <summary>
        /// 属性值转参数值：null 与 SqlServer 存不下的日期（1753 年前）存为 NULL
        /// </summary>
        private static DbParameter Param(PropertyInfo p, object model)
        {
            object v = p.GetValue(model, null);
            if (v is DateTime && (DateTime)v < new DateTime(1753, 1, 1))
                v = null;
            return DbHelper.MakeInParam("@" + p.Name, v ?? DBNull.Value);
        }

        /// <summary>
        /// 添加一条记录，返回新编号
        /// </summary>
        public static int Add(T model)
        {
            StringBuilder cols = new StringBuilder(), vals = new StringBuilder();
            List<DbParameter> ps = new List<DbParameter>();
            foreach (PropertyInfo p in _cols)
            {
                cols.Append((cols.Length > 0 ? "," : "") + "[" + p.Name + "]");
                vals.Append((vals.Length > 0 ? "," : "") + "@" + p.Name);
                ps.Add(Param(p, model));
            }
            return DbHelper.ExecuteInsert("INSERT INTO " + Table + " (" + cols + ") VALUES (" + vals + ")", ps.ToArray());
        }

        /// <summary>
        /// 按编号修改一条记录，返回影响行数
        /// </summary>
        public static int Update(T model)
        {
            StringBuilder set = new StringBuilder();
            List<DbParameter> ps = new List<DbParameter>();
            foreach (PropertyInfo p in _cols)
            {
                set.Append((set.Length > 0 ? "," : "") + "[" + p.Name + "]=@" + p.Name);
                ps.Add(Param(p, model));
            }
            ps.Add(DbHelper.MakeInParam("@ID", _key.GetValue(model, null)));
            return DbHelper.ExecuteNonQuery("UPDATE " + Table + " SET " + set + " WHERE " + Key + "=@ID", ps.ToArray());
        }

        /// <summary>
        /// 按编号取一条记录，没有时返回 null
        /// </summary>
        public static T Get(int id)
        {
            return First(Key + "=" + id, "");
        }

        /// <summary>
        /// 按条件与排序取第一条记录，没有时返回 null
        /// </summary>
        public static T First(string where, string orderby, params DbParameter[] ps)
        {
            IList<T> list = Read("SELECT * FROM " + Table + Where(where) + Order(orderby, ""), 1, 1, ps);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 按条件计数
        /// </summary>
        public static int Count(string where, params DbParameter[] ps)
        {
            return Convert.ToInt32(DbHelper.ExecuteScalar("SELECT COUNT(*) FROM " + Table + Where(where), ps));
        }

        /// <summary>
        /// 分页列表（count 为总数，只供调用方分页用）
        /// </summary>
        public static IList<T> List(int count, int pagesize, int pageno, string where, string orderby, string sort)
        {
            return Read("SELECT * FROM " + Table + Where(where) + Order(orderby, sort), pagesize, pageno);
        }

        /// <summary>
        /// 分页 DataTable
        /// </summary>
        public static DataTable Search(int count, int pagesize, int pageno, string where, string orderby, string sort)
        {
            DataTable dt = DbHelper.ExecuteDataTable("SELECT * FROM " + Table + Where(where) + Order(orderby, sort));
            int skip = Skip(pagesize, pageno);
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (i < skip || (pagesize > 0 && i >= skip + pagesize))
                    dt.Rows.RemoveAt(i);
            }
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// 按条件取最大排序号（Order_ID 列），没有记录时为 0
        /// </summary>
        public static int MaxOrder(string where)
        {
            object o = DbHelper.ExecuteScalar("SELECT MAX([" + Prop("Order_ID").Name + "]) FROM " + Table + Where(where));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 按条件删除，返回影响行数
        /// </summary>
        public static int Delete(string where)
        {
            return DbHelper.ExecuteNonQuery("DELETE FROM " + Table + Where(where));
        }

        /// <summary>
        /// 按条件修改：set 为 SET 之后的片段
        /// </summary>
        public static int Set(string set, string where, params DbParameter[] ps)
        {
            return DbHelper.ExecuteNonQuery("UPDATE " + Table + " SET " + set + Where(where), ps);
        }

        /// <summary>
        /// 按条件把布尔列设为真或假（经 Provider.SqlTrue/SqlFalse）
        /// </summary>
        public static int SetBool(string column, bool value, string where)
        {
            return Set("[" + column + "]=" + (value ? DbHelper.Provider.SqlTrue() : DbHelper.Provider.SqlFalse()), where);
        }

        /// <summary>
        /// 移动排序：dir 为 up/down（可带 sort 前缀）时与相邻记录交换 Order_ID，重复 step 次；top/bottom 移到最前/最后。
        /// 相邻范围：group 列与本记录相同，lang&gt;0 时同一语言。返回移动次数
        /// </summary>
        public static int MoveSort(int id, string dir, int step, int lang, string group)
        {
            T model = Get(id);
            if (model == null)
                return 0;
            string col = "[" + Prop("Order_ID").Name + "]";
            string scope = " WHERE 1=1";
            if (group != null)
                scope += " AND [" + Prop(group).Name + "]=" + Convert.ToInt32(Prop(group).GetValue(model, null));
            if (lang > 0 && Prop("Language_Id") != null)
                scope += " AND [" + Prop("Language_Id").Name + "]=" + lang;
            int order = Convert.ToInt32(Prop("Order_ID").GetValue(model, null));
            dir = (dir ?? "").ToLower().Replace("sort", "");
            if (dir == "top" || dir == "bottom")
            {
                object edge = DbHelper.ExecuteScalar("SELECT " + (dir == "top" ? "MIN(" : "MAX(") + col + ") FROM " + Table + scope);
                int to = Convert.ToInt32(edge) + (dir == "top" ? -1 : 1);
                return DbHelper.ExecuteNonQuery("UPDATE " + Table + " SET " + col + "=" + to + " WHERE " + Key + "=" + id);
            }
            if (dir != "up" && dir != "down")
                return 0;
            bool up = dir == "up";
            int moved = 0;
            for (int i = 0; i < Math.Max(step, 1); i++)
            {
                int nid = 0, norder = 0;
                using (DbDataReader r = DbHelper.ExecuteReader("SELECT " + Key + "," + col + " FROM " + Table + scope + " AND " + col + (up ? "<" : ">") + order
                    + " ORDER BY " + col + (up ? " DESC" : " ASC") + "," + Key))
                {
                    if (!r.Read())
                        break;
                    nid = Convert.ToInt32(r.GetValue(0));
                    norder = Convert.ToInt32(r.GetValue(1));
                }
                DbHelper.ExecuteNonQuery("UPDATE " + Table + " SET " + col + "=" + norder + " WHERE " + Key + "=" + id);
                DbHelper.ExecuteNonQuery("UPDATE " + Table + " SET " + col + "=" + order + " WHERE " + Key + "=" + nid);
                order = norder;
                moved++;
            }
            return moved;
        }

        /// <summary>
        /// 执行查询并按页读成实体列表（pagesize&lt;=0 时读全部）
        /// </summary>
        public static IList<T> Read(string sql, int pagesize, int pageno, params DbParameter[] ps)
        {
            List<T> list = new List<T>();
            int skip = Skip(pagesize, pageno);
            using (DbDataReader r = DbHelper.ExecuteReader(sql, ps))
            {
                while ((pagesize <= 0 || list.Count < pagesize) && r.Read())
                {
                    if (skip-- > 0)
                        continue;
                    list.Add(ToModel(r));
                }
            }
            return list;
        }

        private static int Skip(int pagesize, int pageno)
        {
            return pagesize > 0 ? (Math.Max(pageno, 1) - 1) * pagesize : 0;
        }

        /// <summary>
        /// 当前行转实体（按列名对应属性，NULL 保持默认值）
        /// </summary>
        public static T ToModel(IDataRecord r)
        {
            T model = new T();
            for (int i = 0; i < r.FieldCount; i++)
            {
                PropertyInfo p = Prop(r.GetName(i));
                if (p == null || r.IsDBNull(i))
                    continue;
                object v = r.GetValue(i);
                Type t = p.PropertyType;
                if (t == typeof(bool))
                    v = v is string ? ((string)v == "1" || ((string)v).Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v) != 0;
                else if (t == typeof(DateTime) && v is string)
                    v = DateTime.Parse((string)v, CultureInfo.InvariantCulture);
                else
                    v = Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
                p.SetValue(model, v, null);
            }
            return model;
        }
    }
}
