using System;
using System.Threading;
using Common;
using Config;

namespace Install
{
    /// <summary>
    /// 安装第二步：选择数据库类型并填写数据库信息，开始建表后转到第三步（建表进度）
    /// </summary>
    public class Setup2 : InstallPage
    {
        /// <summary>
        /// 表单值：数据库类型（"1" SqlServer，"2" Access，即 ThreadCreatDb 的类型值）、服务器、帐号、数据库名、表前缀、Access 文件名
        /// </summary>
        protected string DbType, DbServer, UserId, DbName, Prefix, AccessFile, ErrorMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (WebSiteConfig.GetConfig().Installation)
            {
                Response.Redirect("Setup1.aspx");
            }
            DbType = CMSRequest.GetFormString("dbtype");
            DbServer = CMSRequest.GetFormString("server");
            UserId = CMSRequest.GetFormString("userid");
            DbName = CMSRequest.GetFormString("dbname");
            Prefix = CMSRequest.GetFormString("prefix");
            AccessFile = CMSRequest.GetFormString("accessfile");
            if (!CMSRequest.IsPost())
            {
                DbType = "2";
                DbServer = "127.0.0.1";
                UserId = "sa";
                DbName = "cms";
                Prefix = "cms_";
                AccessFile = "cms.mdb";
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(Prefix, "^[A-Za-z0-9_]*$"))
            {
                ErrorMsg = "<li>表前缀只能由字母、数字和下划线组成！</li>";
                return;
            }

            string dbname;
            if (DbType == "1")
            {
                string password = CMSRequest.GetFormString("password");
                if (Utils.StrIsNullOrEmpty(DbServer) || Utils.StrIsNullOrEmpty(UserId) || Utils.StrIsNullOrEmpty(DbName))
                {
                    ErrorMsg = "<li>请填写数据库服务器、帐号和数据库名称！</li>";
                    return;
                }
                string msg = CheckDBConnection(DbServer, UserId, password, DbName);
                if (msg != Resources.StringPool.Get(2094))
                {
                    ErrorMsg = "<li>连接数据库失败：" + Server.HtmlEncode(DbServer + " " + msg) + "</li>";
                    return;
                }
                if (CheckDBSourceExist(DbServer, UserId, password, DbName, Prefix) == Resources.StringPool.Get(2332) && CMSRequest.GetFormString("overwrite") != "1")
                {
                    ErrorMsg = "<li>数据库 " + DbName + " 中已有前缀为 " + Prefix + " 的表，勾选“覆盖已有的表”后再继续。</li>";
                    return;
                }
                SaveCMSConfig(DbServer, UserId, password, DbName, Prefix);
                dbname = DbName;
            }
            else if (DbType == "2")
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(AccessFile, "^[A-Za-z0-9_][A-Za-z0-9_.-]*$"))
                {
                    ErrorMsg = "<li>请填写数据库文件名（字母、数字、下划线、点），文件放在 /data/ 目录下！</li>";
                    return;
                }
                if (Utils.FileExists(Utils.GetMapPath("/data/" + AccessFile)))
                {
                    ErrorMsg = "<li>数据库文件 /data/" + AccessFile + " 已存在，请换一个文件名或先删除它！</li>";
                    return;
                }
                dbname = AccessFile;
            }
            else
            {
                ErrorMsg = "<li>请选择数据库类型！</li>";
                return;
            }

            // 建表在单独的线程中进行，第三步页面显示进度
            new Thread(new ThreadCreatDb(dbname, DbType, Prefix).CreatDb).Start();
            // 等线程建好数据库文件、开始建表（或出错）后再转到第三步，否则进度页会先报文件没有生成
            for (int i = 0; i < 300 && ThreadCreatDb._Count < 1 && ThreadCreatDb._ErrorMsg == ""; i++)
                Thread.Sleep(100);
            Response.Redirect("Setup3.aspx");
        }
    }
}
