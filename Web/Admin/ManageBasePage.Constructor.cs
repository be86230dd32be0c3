using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebSite;
using System.IO;
using Data;
using Common;
using Config;
using Entity;
 

namespace Web.Admin
{
    /// <summary>
    /// 后台权限验证基类
    /// </summary>
    public partial class ManageBasePage : RewritePage
    {
        /// <summary>
        /// 重写页面
        /// </summary>
        public ManageBasePage()
        {
            BtnName = "添加";
            pager = new Pager();  //分页类
            fieldtypearray = new string[] 
            { "Hidden", "String", "MultipleString", "Content", "Html", "Select", "Check", "Radio", "Image", "Flash", "Media", "File", "Int", "Numeric", "Money", "Date", "Time", "DateTime", "Area" }; //字段类型
            sysfilename = new string[] { "index", "column", "content", "message", "publish", "searchlist", "searchnot", "rss", "propagate", "single", "user", "vote", "voteview", "slide", "label", "admin", "file" }; //系统页面文件名
            dateformate = new string[] { "yyyy年MM月dd日", "yyyy-MM-dd", "yyyy/MM/dd", "MM月dd日yyyy年", "MM-dd-yyyy", "MM/dd/yyyy", "yyyyMMdd", "yyyy.MM.dd", "MM.dd.yyyy" }; //日期格式
            timeformate = new string[] { "HH时mm分ss秒", "HH:mm:ss", "HH.mm.ss", "HHmmss" };//时间格式
            datetimeformate = new string[] { "yyyy年MM月dd日 HH时mm分ss秒", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss", "MM月dd日 HH时mm分ss秒 yyyy年", "MM-dd-yyyy HH:mm:ss", "MM/dd/yyyy HH:mm:ss", "yyyyMMdd HHmmss", "yyyy.MM.dd HH.mm.ss", "MM.dd.yyyy HH.mm.ss" };//日期时间格式

            GetOrderBy = CMSRequest.GetQueryString("orderby");//获取降级排序列
            GetOrderSort = CMSRequest.GetQueryString("ordersort");//获取降级排序
            pageno = CMSRequest.GetQueryInt("pageno");        //获取分页

            bodyhtml = "</div>";
            bodyendhtml = 
@"<script type=""text/javascript"" src=""Scripts/easyui/jquery/js/jquery.easyui.min.js?v=1""></script>
<script type=""text/javascript"" src=""Scripts/easyui/extension/jqueryui.js?v=1""></script>
<link href=""Scripts/easyui/jquery/css/easyui.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/jquery/css/icon.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/jquery/css/window.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/jquery/css/tab.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/extension/datagrid-cellediting.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/extension/fakeLoader.css?v=1"" rel=""stylesheet"" />
<link href=""Scripts/easyui/extension/jqueryui.css?v=1"" rel=""stylesheet"" />
<script type=""text/javascript"" src=""Scripts/ckeditor/ckeditor.js?v=1""></script>
<script type=""text/javascript"" src=""Scripts/My97DatePicker/WdatePicker.js?v=1""></script>
";
        }


        /// <summary>
        /// 设置终端路径
        /// </summary>
        protected void CreatMap(LanguageInfo languagemodel, VisitWebInfo webgroupmodel)
        {
            Dictionary<string, object> paramsDic = new Dictionary<string, object>();
            paramsDic.Add("languagemodel", languagemodel);
            paramsDic.Add("webgroupmodel", webgroupmodel);
          
            Thread th = new Thread(new ParameterizedThreadStart(WebAction.CreatMap));
            th.Start(paramsDic);
        }
    }
}
