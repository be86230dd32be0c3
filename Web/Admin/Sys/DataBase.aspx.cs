namespace Web.Admin.Sys
{
    using Common;
    using Config;
    using Data;
    using Entity;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Collections.Generic;
    using System.Threading;
    using ICSharpCode.SharpZipLib.Zip;
    using JRO;
    using Plugin;
    using Web.Admin;
    using WebSite.Schedule;
    /// <summary>
    /// 本模块用来备份和改变数据库实现方法>
    /// </summary>
    public class DataBase : ManageBasePage
    {
        /// <summary>
        /// 备份数据库class>
        /// </summary>
        protected class BackUpFile
        {
            private string _backupname;

            private DateTime _backuptime;

            private string _backupsize;

            public string Backupname
            {
                get { return _backupname;}
                set { _backupname = value;}
            }

            public DateTime Backuptime
            {
                get { return _backuptime;}
                set { _backuptime = value;}
            }

            public string Backupsize
            {
                get { return _backupsize;}
                set { _backupsize = value;}
            }

        }

        private delegate bool dBackUpDB(string ServerName, string UserName, string Password, string strDbName, string strFileName);

        protected string basetype;
        protected string basesize;
        private dBackUpDB mydelegate;

        protected HtmlForm Form1;
        protected Literal litSize;
        protected LinkButton lnbBtnBack;
        protected LinkButton lnbBtnCompression;
        protected DropDownList ddlDayOfWeek;
        protected DropDownList ddlDayOfMonth;
        protected DropDownList ddlHour;
        protected DropDownList ddlMinute;
        protected LinkButton lnbSaveTask;
        protected LinkButton lnbCloseTask;
        protected TextBox txbSql;
        protected LinkButton lnbExecSql;
        protected Repeater replist;

        protected void Page_Init(object sender, EventArgs e)
        {
            base.CheckCreatorPower();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                basetype = Config.BaseConfig.GetDbType;
                if (Utils.FileExists(Utils.GetMapPath(Config.BaseConfig.GetDBName)))
                {
                    basesize = Utils.GetAutoSizeString(Utils.GetFileSize(Utils.GetMapPath(Config.BaseConfig.GetDBName)), 2);
                }
                //备份文件所在目录
                string dbdir = Config.BaseConfig.GetDBName;
                dbdir = dbdir.Substring(0, dbdir.LastIndexOf('/') + 1);
                string delfile = Path.GetFileName(CMSRequest.GetQueryString("del"));
                string restorefile = Path.GetFileName(CMSRequest.GetQueryString("restore"));
                if (delfile != "")
                {
                    if (Config.BaseConfig.GetDBName.IndexOf(delfile) < 0)
                    {
                        Utils.DelFile(Utils.GetMapPath(dbdir + "/" + delfile));
                        PrintOk("备份文件删除成功！", "DataBase.aspx", false);
                    }
                }
                if (restorefile != "")
                {
                    if (!Utils.FileExists(Utils.GetMapPath(dbdir + "/" + restorefile)))
                    {
                        PrintErrorGoBack("备份文件不存在！", false);
                    }
                    if (string.Equals(Config.BaseConfig.GetDbType, "access", StringComparison.OrdinalIgnoreCase))
                    {
                        if (Config.BaseConfig.GetDBName.IndexOf(restorefile) < 0)
                        {
                            string dbfile = Utils.GetMapPath(Config.BaseConfig.GetDBName);
                            string backfile = Utils.GetMapPath(dbdir + "/" + restorefile);
                            Utils.BackupFile(backfile, dbfile);
                        }
                    }
                    else
                    {
                        string server = "";
                        string username = "";
                        string password = "";
                        string dbname = "";
                        string[] items = Config.BaseConfig.GetDBConnectString.Split(';');
                        for (int k = 0; k < items.Length; k++)
                        {
                            string item = items[k];
                            string key = item.ToLower();
                            if (key.IndexOf("data source") >= 0 || key.IndexOf("server") >= 0)
                            {
                                server = item.Split('=')[1].Trim();
                            }
                            else if (key.IndexOf("user id") >= 0 || key.IndexOf("uid") >= 0)
                            {
                                username = item.Split('=')[1].Trim();
                            }
                            else if (key.IndexOf("password") >= 0 || key.IndexOf("pwd") >= 0)
                            {
                                password = item.Split('=')[1].Trim();
                            }
                            else if (key.IndexOf("initial catalog") >= 0 || key.IndexOf("database") >= 0)
                            {
                                dbname = item.Split('=')[1].Trim();
                                break;
                            }
                        }
                        RestoreDB(Utils.GetMapPath(dbdir + "/"), server, username, password, dbname, restorefile);
                    }
                    PrintOk("数据库还原成功！", "DataBase.aspx", false);
                }

                if (string.Equals(Config.BaseConfig.GetDbType, "access", StringComparison.OrdinalIgnoreCase))
                {
                    litSize.Text = "数据库类型：" + basetype + "，数据库大小：" + basesize;
                }
                else
                {
                    litSize.Text = "数据库类型：" + basetype + "，数据库大小：不详";
                }

                Utils.BaseBusinessObjectList<BackUpFile> bkList = new Utils.BaseBusinessObjectList<BackUpFile>();
                //遍历所有备份文件
                string[] allfiles = Utils.SplitString(Utils.GetAllFile(Utils.GetMapPath(dbdir)).ToString(), "|");
                int i;
                for (i = 0; i < allfiles.Length; ++i)
                {
                    if (allfiles[i].ToString().IndexOf(".config") == -1)
                    {
                        continue;
                    }
                    if (Config.BaseConfig.GetDBName.IndexOf(allfiles[i]) > -1)
                    {
                        continue;
                    }
                    BackUpFile f = new BackUpFile();
                    //备份文件名
                    f.Backupname = allfiles[i].ToString();
                    //备份文件备份时间
                    f.Backuptime = Utils.GetFileWriteTime(Utils.GetMapPath(dbdir + "/" + allfiles[i].ToString()));
                    //备份文件大小
                    f.Backupsize = Utils.GetAutoSizeString(Utils.GetFileSize(Utils.GetMapPath(dbdir + "/" + allfiles[i].ToString())), 2);

                    bkList.Add(f);
                }
                bkList.Sort("Backuptime", false);

                replist.DataSource = bkList;
                replist.DataBind();

                #region 自动备份管理初始化
                {
                    //初始化周天数
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("不按星期备份数据库", "0"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周日备份数据库", "1"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周一备份数据库", "2"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周二备份数据库", "3"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周三备份数据库", "4"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周四备份数据库", "5"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周五备份数据库", "6"));
                    ddlDayOfWeek.Items.Add(new System.Web.UI.WebControls.ListItem("周六备份数据库", "7"));
                    //初始化天数
                    ddlDayOfMonth.Items.Add(new System.Web.UI.WebControls.ListItem("每天备份数据库", "0"));
                    for (int j = 1; j < 32; j++)
                    {
                        ddlDayOfMonth.Items.Add(new System.Web.UI.WebControls.ListItem(j.ToString() + "号备份数据库", j.ToString()));
                    }
                    //初始化小时数
                    ddlHour.Items.Add(new System.Web.UI.WebControls.ListItem("每小时备份数据库", "-1"));
                    for (int j = 0; j <= 23; j++)
                    {
                        ddlHour.Items.Add(new System.Web.UI.WebControls.ListItem(j.ToString() + "点", j.ToString()));
                    }
                    //初始化分钟数
                    for (int j = 0; j <= 59; j++)
                    {
                        ddlMinute.Items.Add(new System.Web.UI.WebControls.ListItem(j.ToString() + "分", j.ToString()));
                    }

                    IList<Entity.TaskInfo> tasks= Data.Task.Task_Search_IList(1,1,1, "TaskType='DataBase'", "ID", "desc");
                    if (tasks.Count > 0)
                    {
                        ddlDayOfMonth.SelectedValue = tasks[0].DayOfMonth.ToString();
                        ddlDayOfWeek.SelectedValue = tasks[0].DayOfWeek.ToString();
                        ddlHour.SelectedValue = tasks[0].Hour.ToString();
                        ddlMinute.SelectedValue = tasks[0].Minute.ToString();
                        lnbSaveTask.Text = "修改数据库定时备份设置";
                        lnbCloseTask.Visible = true;
                        lnbCloseTask.Text = "关闭数据库定时备份";
                    }
                    else
                    {
                        lnbCloseTask.Visible = false;
                        lnbSaveTask.Text = "开启数据库定时备份";
                    }
                }
                #endregion

            }
        }

        public void CallBack(IAsyncResult e)
        {
            mydelegate.EndInvoke(e);
        }

        public bool BackUPDB(string ServerName,string UserName,string Password,string strDbName,string strFileName)
        {
            string dbname = Config.BaseConfig.GetDBName;
            string backuppath = Utils.GetMapPath(Utils.CutString(dbname, 0, dbname.LastIndexOf("/")) + "/");
            strFileName = strFileName.Replace("/", "\\");
            string apppath = Data.DatabaseProvider.GetInstance().BackUpDatabase(backuppath, ServerName, UserName, Password, strDbName, strFileName);
            if (apppath != "")
            {
                PrintError("备份数据库失败！错误原因：<BR>" + apppath + "<br>请检查参数是否正确！",
                "DataBase.aspx", false);
            }
            return true;
        }

        public bool RestoreDB(string backuppath,string ServerName, string UserName, string Password, string strDbName, string strFileName)
        {
            string apppath = Data.DatabaseProvider.GetInstance().RestoreDatabase(backuppath,ServerName, UserName, Password, strDbName, strFileName);
            if (apppath != string.Empty)
            {
                PrintError("还原数据库失败！错误原因：<BR>" + apppath + "<br>请检查参数是否正确！",
                "DataBase.aspx", false);
            }
            return true;
        }

        protected void lnbBtnBack_Click(object sender, EventArgs e)
        {
            string DataPath = Utils.GetMapPath(Config.BaseConfig.GetDBName);
            if (string.Equals(Config.BaseConfig.GetDbType, "access", StringComparison.OrdinalIgnoreCase))
            {
                DateTime now = DateTime.Now;
                string Databackpath = now.ToString("yyyyMMddHHmmss") + ".config";
                Databackpath = DataPath.Substring(0, DataPath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + Databackpath;
                string strCompact = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Databackpath;
                string strSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataPath;
                JetEngineClass jet = new JetEngineClass();
                jet.CompactDatabase(strSource, strCompact);
                PrintOk("数据库备份成功！", "DataBase.aspx", false);
                return;
            }
            if (string.Equals(Config.BaseConfig.GetDbType, "SqlServer", StringComparison.OrdinalIgnoreCase))
            {
                string Server = "";
                string UserName = "";
                string Password = "";
                string Dbname = "";
                string[] items = Config.BaseConfig.GetDBConnectString.Split(';');
                for (int i = 0; i < items.Length; i++)
                {
                    string item = items[i];
                    string key = item.ToLower();
                    if (key.IndexOf("data source") >= 0 || key.IndexOf("server") >= 0)
                    {
                        Server = item.Split('=')[1].Trim();
                    }
                    else if (key.IndexOf("user id") >= 0 || key.IndexOf("uid") >= 0)
                    {
                        UserName = item.Split('=')[1].Trim();
                    }
                    else if (key.IndexOf("password") >= 0 || key.IndexOf("pwd") >= 0)
                    {
                        Password = item.Split('=')[1].Trim();
                    }
                    else if (key.IndexOf("initial catalog") >= 0 || key.IndexOf("database") >= 0)
                    {
                        Dbname = item.Split('=')[1].Trim();
                        break;
                    }
                }
                BackUPDB(Server, UserName, Password, Dbname, DateTime.Now.ToString("yyyyMMddHHmmss") + ".config");
                PrintOk("数据库备份任务已经提交到系统，稍候备份进程会自动完成。稍候并刷新备份信息列表方可看到备份好的数据。", "DataBase.aspx", false);
            }
        }

        public void Compact(string mdbPath)
        {
            if (!File.Exists(mdbPath))
            {
                PrintOk("数据库文件不存在，无需压缩！", "DataBase.aspx", false);
            }
            try
            {

                string MDBFileName;
                string MDBTempName;
                string strCompact;
                string strSource;
                DbConnection conn;

                conn = DbHelper.Factory.CreateConnection();
                conn.ConnectionString = DbHelper.ConnectionString;

                int index = 0;
                //等待数据库连接空闲
                while (index < 100 && (conn.State == ConnectionState.Executing || conn.State == ConnectionState.Fetching))
                {
                    Thread.Sleep(30);
                    index = index + 1;
                }
                conn.Close();
                conn.Dispose();
                conn = null;

                MDBFileName = DateTime.Now.Year.ToString();
                MDBFileName = MDBFileName + DateTime.Now.Month.ToString();
                MDBFileName = MDBFileName + DateTime.Now.Day.ToString();
                MDBFileName = MDBFileName + DateTime.Now.Hour.ToString();
                MDBFileName = MDBFileName + DateTime.Now.Minute.ToString();
                MDBFileName = MDBFileName + DateTime.Now.Second.ToString() + ".mdb";
                MDBTempName = mdbPath.Substring(0, mdbPath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + MDBFileName;

                strCompact = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MDBTempName;
                strSource = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath;
                JetEngineClass jet = new JetEngineClass();
                jet.CompactDatabase(strSource, strCompact);
                File.Copy(MDBTempName, mdbPath, true);
                File.Delete(MDBTempName);
            }
            catch
            {
                PrintErrorGoBack("数据库文件" + Config.BaseConfig.GetDBName + "不存在！", false);
            }
        }

        protected void lnbBtnCompression_Click(object sender, EventArgs e)
        {
            if (!string.Equals(Config.BaseConfig.GetDbType, "access", StringComparison.OrdinalIgnoreCase))
            {
                //启动收缩任务，压缩数据库日志
                Thread dbshrink = new Thread(new ThreadStart(this.ShrinkDateBase));
                dbshrink.Start();
            }
            else
            {
                Compact(Utils.GetMapPath(Config.BaseConfig.GetDBName));
            }
            PrintOk("数据库日志已经成功清空！", "DataBase.aspx", false);

        }


        public void ShrinkDateBase()
        {
            string DataPath;
            string Dbname = "";
            string[] items;
            DataPath = Config.BaseConfig.GetDBConnectString;
            items = DataPath.Split(';');
            int i;
            for (i = 0; i < items.Length; i++)
            {
                DataPath = items[i];
                string key = DataPath.ToLower();

                if (key.IndexOf("data source") >= 0 || key.IndexOf("server") >= 0
                    || key.IndexOf("user id") >= 0 || key.IndexOf("uid") >= 0
                    || key.IndexOf("password") >= 0 || key.IndexOf("pwd") >= 0)
                {
                    continue;
                }
                if (key.IndexOf("initial catalog") >= 0 || key.IndexOf("database") >= 0)
                {
                    Dbname = DataPath.Split('=')[1].Trim();
                    break;
                }
            }
            Data.DatabaseProvider.GetInstance().ShrinkDataBase(Dbname, "1");
        }

        protected void lnbExecSql_Click(object sender, EventArgs e)
        {
            try
            {
                string[] strs = System.Text.RegularExpressions.Regex.Split(this.txbSql.Text, @"^\s*go\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                int i;
                for (i = 0; i < strs.Length; ++i)
                {
                    string sqlstring = strs[i];
                    if (!Utils.StrIsNullOrEmptyNoSpace(sqlstring))
                    {
                        DbHelper.ExecuteNonQuery(sqlstring);
                    }
                    continue ;
                }
            }

            catch
            {
                PrintError("执行SQL语句出错!<br>请检查您对数据库的更改是否构成危害或是逐条执行。", "DataBase.aspx", false);
            }
            PrintOk("Sql语句执行成功!", "DataBase.aspx", false);

        }

        protected void lnbSaveTask_Click(object sender, EventArgs e)
        {
            Entity.TaskInfo task = new TaskInfo();
            IList<Entity.TaskInfo> tasks= Data.Task.Task_Search_IList(1,1,1, "TaskType='DataBase'", "ID", "desc");
            if (tasks.Count > 0)
            {
                task = tasks[0];
            }
            task.AddTime = System.DateTime.Now;
            task.TaskName = "";
            task.DayOfMonth = Utils.StrToInt(ddlDayOfMonth.SelectedValue);
            task.DayOfWeek = Utils.StrToInt(ddlDayOfWeek.SelectedValue);
            task.Hour = Utils.StrToInt(ddlHour.SelectedValue);
            task.Minute = Utils.StrToInt(ddlMinute.SelectedValue);
            task.TaskType = "DataBase";
            task.TaskXml = "";
            task.LastTime = Convert.ToDateTime("2011-10-14 0:0:1");
            if (tasks.Count > 0)
            {
                if (Data.Task.Task_Update(task) > 0 )
                {
                    EventManager.SaveTaskToConfig();
                    PrintOk("数据库定时备份设置成功！","DataBase.aspx", false);
                }
                else
                    PrintError("定时备份数据库设置失败！可能是数据库错误！", "DataBase.aspx", false);
            }
            else
            {
                if (Data.Task.Task_Add(task) > 0)
                {
                    EventManager.SaveTaskToConfig();
                    PrintOk("数据库定时备份设置成功！", "DataBase.aspx", false);
                }
                else
                    PrintError("定时备份数据库设置失败！可能是数据库错误！", "DataBase.aspx", false);
            }
        }

        protected void lnbCloseTask_Click(object sender, EventArgs e)
        {
            IList<Entity.TaskInfo> tasks= Data.Task.Task_Search_IList(1,1,1, "TaskType='DataBase'", "ID", "desc");
            if (tasks.Count > 0)
            {
                Data.Task.Task_Delete(tasks[0].ID);
            }
            EventManager.SaveTaskToConfig();
            PrintOk("数据库定时备份设置成功！", "DataBase.aspx", false);
        }

    }
}
