/*
 * Creates the installation database, either SQL Server by running two SQL script files or an
 * Access file built table by table through ADOX from the configured table list, and reports
 * progress as a comma-separated text line. The constructor sets the shared static state, and
 * CreatDb then picks the path by type code. The progress fields and error message are static, so
 * the static GetPressName can poll them from any caller while an instance fills them in. For
 * Access, creation ends by saving a new base configuration, resetting cached config and the
 * database provider, and testing the connection.
 */
using System;
using System.Threading;
using Common;
using Config;
using Data;
using System.Web;

/// <summary>
///创建数据库 的摘要说明
/// </summary>
namespace Install
{
    public class ThreadCreatDb
    {
        /// <summary>
        /// Static so that the static GetDbFilePath and GetPressName can read it; holds the database
        /// file name, which is resolved under /data/.
        /// </summary>
        static string _webPath;
        /// <summary>
        /// Type code: "1" selects SQL Server and "2" selects Access; GetPressName also branches on
        /// it.
        /// </summary>
        static string _DbTypeString;
        ADOX.Catalog _Catalog;
        string _TablePrefix;

        /// <summary>
        /// Number of steps done: scripts run for SQL Server, tables appended for Access.
        /// </summary>
        public static int _NowIndex = 0;//已经建立的表长度
        /// <summary>
        /// Total steps: 2 for SQL Server, the configured table count for Access; below 1 means
        /// counting has not started yet.
        /// </summary>
        public static int _Count = 0;//一共有表长度
        /// <summary>
        /// Empty while no error has been recorded; GetPressName reports it and may set it itself.
        /// </summary>
        public static string _ErrorMsg = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname">数据库名称</param>
        /// <param name="dbtype">数据库类型</param>
        /// <param name="prefix">表前缀</param>
        public ThreadCreatDb(string dbname, string dbtype, string prefix)
        {
            // All three statics are overwritten here, so a newer instance replaces the state that
            // an older one reports.
            _webPath = dbname;
            _DbTypeString = dbtype;
            _TablePrefix = prefix;
            // Counters and error are cleared so a new run never shows progress left from a
            // previous one.
            _NowIndex = 0;
            _Count = 0;
            _ErrorMsg = "";
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void CreatDb()
        {
            switch (_DbTypeString)
            {
                case "1": CreatMsSql(); break;
                case "2": CreatAccess(); break;
                // Any other type code does nothing, so the counters stay at 0/0 and no error is
                // set.
                default: return;
            }

        }
        /// <summary>
        /// 创建SqlServer数据库
        /// </summary>
        public void CreatMsSql()
        {
            _NowIndex = 0;
            // Two steps, the table script and the data script; _NowIndex moves to 1 and then 2 as
            // each finishes.
            _Count = 2;
            try
            {
                System.Text.StringBuilder sql = new System.Text.StringBuilder();
                System.IO.StreamReader sr = new System.IO.StreamReader(Common.Utils.GetMapPath("Install/Sql/CreatTable/CreatMsSql.sql"), System.Text.Encoding.UTF8);
                try
                {
                    sql.Append(sr.ReadToEnd());
                    sr.Close();
                }
                finally
                {
                    if (sr != null)
                        sr.Dispose();
                }

                // The scripts use the "cms_" prefix, so only a different configured prefix needs
                // rewriting. The prefix comes from BaseConfig, not from the constructor's prefix.
                // Only bracketed names change: with prefix "abc_", "[cms_users]" becomes
                // "[abc_users]".
                if (BaseConfig.GetTablePrefix.ToLower() == "cms_")
                    DbHelper.ExecuteCommandWithSplitter(sql.ToString());
                else
                    DbHelper.ExecuteCommandWithSplitter(sql.ToString().Replace("[cms_", "[" + BaseConfig.GetTablePrefix));


                _NowIndex = 1;
                // The builder is emptied so the data script is not appended after the table
                // script.
                sql.Length = 0;

                System.IO.StreamReader sr1 = new System.IO.StreamReader(Common.Utils.GetMapPath("Install/Sql/CreatTable/MsSqlData.sql"), System.Text.Encoding.UTF8);
                try
                {
                    sql.Append(sr1.ReadToEnd());
                    sr1.Close();
                }
                finally
                {
                    if (sr1 != null)
                        sr1.Dispose();
                }
                // Same prefix rewrite as the table script, after trimming the surrounding
                // whitespace from the data script.
                if (BaseConfig.GetTablePrefix.ToLower() == "cms_")
                    DbHelper.ExecuteCommandWithSplitter(sql.ToString().Trim());
                else
                    DbHelper.ExecuteCommandWithSplitter(sql.ToString().Trim().Replace("[cms_", "[" + BaseConfig.GetTablePrefix));

                _NowIndex = 2;
            }
            catch (Exception err)
            {
                // On failure _NowIndex stays at the last finished step, and the error text carries
                // the full exception for display.
                _ErrorMsg = "创建SqlServer失败 原因:<br>" + err.ToString() + "<br>请检测相关配置！";
            }
        }

        /// <summary>
        /// 创建Access数据库
        /// </summary>
        public void CreatAccess()
        {
            try
            {
                // Null means the name is empty or does not resolve to a file inside /data/; the
                // throw sends this to the catch below as an error message.
                string dbFilePath = GetDbFilePath();
                if (dbFilePath == null)
                    throw new ArgumentException("数据库文件名无效: " + _webPath);
                System.Data.Common.DbConnectionStringBuilder connBuilder = new System.Data.Common.DbConnectionStringBuilder(); // Mono 没有 OleDbConnectionStringBuilder
                connBuilder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                connBuilder["Data Source"] = dbFilePath;
                this._Catalog = new ADOX.CatalogClass();
                // Catalog.Create makes the new Access file and opens a connection to it, which is
                // closed once every table is appended.
                this._Catalog.Create(connBuilder.ToString());
                ADODB.Connection ADOXConnection = this._Catalog.ActiveConnection as ADODB.Connection;

                // _Count is set only after the file exists, so before this GetPressName sees
                // _Count below 1 and shows the total table count.
                _Count = Config.TableListConfig.GetTable.Count;
                _NowIndex = 0;
                foreach (TableInfo table in Config.TableListConfig.GetTable)
                {
                    ADOX.Table AccessTable = new ADOX.TableClass();
                    // The table name gets the constructor's prefix, while the primary key name
                    // below uses the bare table name.
                    AccessTable.Name = _TablePrefix + table.Tablename;
                    foreach (FieldInfo field in table.Fieldlist)
                    {
                        ADOX.Column column = new ADOX.ColumnClass();
                        column.ParentCatalog = this._Catalog;
                        #region switch
                        // The field type is compared in lower case; a type not listed falls to
                        // default, and that field gets no column at all.
                        switch (field.FieldType.ToLower())
                        {
                            // Auto-increment integer, which also becomes the table's primary key
                            // named "<Tablename>_PK".
                            case "wint":
                                column.Name = field.FieldName;
                                column.Type = ADOX.DataTypeEnum.adInteger;
                                column.DefinedSize = 9;
                                column.Properties["AutoIncrement"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adInteger, 9);
                                AccessTable.Keys.Append(table.Tablename + "_PK", ADOX.KeyTypeEnum.adKeyPrimary, column, null, null);
                                break;
                            // "wchar" and "nvarchar" both map to a variable-length Unicode text
                            // column sized by field.Length.
                            case "wchar":
                                column.Type = ADOX.DataTypeEnum.adVarWChar;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = field.DefaultValue;
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adVarWChar, field.Length);
                                break;
                            case "nvarchar":
                                column.Type = ADOX.DataTypeEnum.adVarWChar;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = field.DefaultValue;
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adVarWChar, field.Length);
                                break;
                            case "int":
                                column.Type = ADOX.DataTypeEnum.adInteger;
                                column.Name = field.FieldName;
                                // The default is first set to 0, then replaced by the field's
                                // default converted with StrToInt when one is given.
                                column.Properties["Default"].Value = 0;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = Utils.StrToInt(field.DefaultValue);
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adInteger, 9);
                                break;
                            // Boolean columns never get the Nullable property, unlike the other
                            // types.
                            case "bool":
                                column.Type = ADOX.DataTypeEnum.adBoolean;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = Utils.StrToBool(field.DefaultValue, false);
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adBoolean, 4);
                                break;
                            case "currency":
                                column.Type = ADOX.DataTypeEnum.adCurrency;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = Utils.StrToFloat(field.DefaultValue);
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adCurrency, 2);
                                break;
                            case "double":
                                column.Type = ADOX.DataTypeEnum.adDouble;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = Utils.StrToFloat(field.DefaultValue);
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adDouble, 8);
                                break;
                            case "date":
                                column.Type = ADOX.DataTypeEnum.adDate;
                                column.Name = field.FieldName;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    column.Properties["Default"].Value = field.DefaultValue;
                                if (field.IsCanNull)
                                    column.Properties["Nullable"].Value = true;
                                AccessTable.Columns.Append(column, ADOX.DataTypeEnum.adDate, 0);
                                break;
                            case "memo":
                                // Memo fields use a fresh ColumnClass with "Allow Zero Length" on,
                                // so empty strings can be stored in them.
                                ADOX.ColumnClass memocolumn = new ADOX.ColumnClass();
                                memocolumn.ParentCatalog = this._Catalog;
                                memocolumn.Type = ADOX.DataTypeEnum.adLongVarWChar;
                                memocolumn.Name = field.FieldName;
                                memocolumn.Properties["Jet OLEDB:Allow Zero Length"].Value = true;
                                if (field.IsCanNull)
                                    memocolumn.Properties["Nullable"].Value = true;
                                if (!Utils.StrIsNullOrEmpty(field.DefaultValue))
                                    memocolumn.Properties["Default"].Value = field.DefaultValue;
                                AccessTable.Columns.Append(memocolumn, ADOX.DataTypeEnum.adLongVarWChar, 16);
                                break;
                            default:
                                break;
                        }
                        #endregion
                    }

                    // The table goes into the file only after all its columns are appended;
                    // _NowIndex then counts it for progress.
                    _Catalog.Tables.Append(AccessTable);
                    _NowIndex++;
                }

                // The connection is closed and the references dropped before the config is saved
                // and the provider reset below.
                ADOXConnection.Close();
                this._Catalog.ActiveConnection = null;
                this._Catalog = null;
                ADOXConnection = null;

                #region 保存资料配置文件
                BaseConfigInfo _BaseConfigInfo = new BaseConfigInfo();

                // The connection string holds only the provider and |DataDirectory|; the file
                // itself is recorded in Dbname as "/data/" plus the name.
                _BaseConfigInfo.Dbconnectstring = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|";
                _BaseConfigInfo.Dbname = "/data/" + _webPath;
                _BaseConfigInfo.Dbtype = "Access";
                _BaseConfigInfo.Tableprefix = _TablePrefix;
                _BaseConfigInfo.Webpath = "/";

                BaseConfig.SaveConfig(_BaseConfigInfo);
                #endregion

                #region 重置静态变量
                // Both resets run after SaveConfig so that Test below opens a connection from the
                // newly saved Access settings.
                BaseConfig.ResetConfig();
                DbHelper.ResetDbProvider();
                #endregion

                // A failed test sets an error without an exception, so the table counters can read
                // complete while an error is still shown.
                if (!Test())
                    _ErrorMsg = "转化后不能连接上Access！请联系技术支持！";
            }
            catch (Exception err)
            {
                _ErrorMsg = "创建Access过程中 产生错误！原因：<br>请检查相关配置后再试<br>" + err.ToString() + "<br>请将此报错信息复制报告问题！<br>";
            }
        }

        /// <summary>
        /// 获取数据库文件的物理路径，不在 /data/ 目录下时返回 null
        /// </summary>
        private static string GetDbFilePath()
        {
            // An empty or null name is rejected before any path is built.
            if (string.IsNullOrEmpty(_webPath))
                return null;
            // Both paths are made absolute, so segments such as ".." are resolved before they are
            // compared.
            string dataDir = System.IO.Path.GetFullPath(Common.Utils.GetMapPath("/data/"));
            string filePath = System.IO.Path.GetFullPath(Common.Utils.GetMapPath("/data/" + _webPath));
            string sep = System.IO.Path.DirectorySeparatorChar.ToString();
            // The trailing separator makes the prefix test match the directory itself, not a
            // sibling such as "/data2/".
            if (!dataDir.EndsWith(sep))
                dataDir += sep;
            // The file must lie strictly under the data directory: "cms.mdb" passes, "../x.mdb"
            // resolves outside and returns null, and a path equal to the directory fails the
            // length check.
            if (!filePath.StartsWith(dataDir, StringComparison.OrdinalIgnoreCase) || filePath.Length <= dataDir.Length)
                return null;
            return filePath;
        }

        /// <summary>
        /// 测试
        /// </summary>
        /// <returns>true|false</returns>
        bool Test()
        {
            try
            {
                // Any exception from this query, whatever its cause, makes Test return false.
                DbHelper.ExecuteNonQuery("SELECT 1");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取当前创建进度
        /// </summary>
        /// <returns>创建进度</returns>
        public static string GetPressName()
        {
            System.Text.StringBuilder _strpress = new System.Text.StringBuilder();
            // Access progress is counted in tables, and the total comes from the table list
            // whenever _Count is still below 1.
            if (_DbTypeString == "2")
            {
                // Before counting starts both numbers show the table total, e.g. "20/20"; after 5
                // of 20 tables it reads "5/20".
                _strpress.Append("进度：正在创建" + (_Count < 1 ? Config.TableListConfig.GetTable.Count : _NowIndex) + "/" + (_Count < 1 ? Config.TableListConfig.GetTable.Count : _Count));
                // The file check runs only before counting or once every table is done, and only
                // while no error is recorded; a missing or rejected file then becomes the error.
                if (_Count < 1 || _NowIndex == _Count)
                {
                    string dbFilePath = Utils.StrIsNullOrEmpty(_ErrorMsg) ? GetDbFilePath() : null;
                    if (Utils.StrIsNullOrEmpty(_ErrorMsg) && (dbFilePath == null || !Common.Utils.FileExists(dbFilePath)))
                        _ErrorMsg = "Access数据库文件没有生成！请检查相关配置！";
                }
                // Only requests with step 1 or lower (a missing step is assumed to read as 0) get
                // the table list, as "[name]" entries joined by "|".
                if (CMSRequest.GetInt("step") <= 1)
                {
                    _strpress.Append(",tables,(");
                    if (Utils.StrIsNullOrEmpty(_ErrorMsg))
                    {
                        for (int i = 0; i < Config.TableListConfig.GetTable.Count; i++)
                        {
                            _strpress.Append("[" + Config.TableListConfig.GetTable[i].Tablename + "]");
                            if (i < Config.TableListConfig.GetTable.Count - 1)
                                _strpress.Append("|");
                        }
                    }
                    _strpress.Append(")");
                }
                // The reply is split on commas, so the error text has CR removed, LF turned into
                // <br>, commas turned into full-width commas and single quotes into ‘.
                _strpress.Append(",error," + Utils.ReplaceString(Utils.ReplaceString(Utils.ReplaceString(Utils.ReplaceString(_ErrorMsg, "\r", ""), "\n", "<br>"), ",", "，"), "'", "‘") + "");
                _strpress.Append(",end");
            }
            else
            {
                // SQL Server progress counts the two scripts, and its table list is always empty.
                _strpress.Append("进度：正在创建" + _NowIndex + "/" + _Count);
                if (CMSRequest.GetInt("step") <= 1)
                    _strpress.Append(",tables,()");
                _strpress.Append(",error," + Utils.ReplaceString(Utils.ReplaceString(Utils.ReplaceString(Utils.ReplaceString(_ErrorMsg, "\r", ""), "\n", "<br>"), ",", "，"), "'", "‘") + "");
                _strpress.Append(",end");
            }
            return _strpress.ToString();
        }
    }
}
