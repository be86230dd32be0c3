/*
 * Turns each admin request into a call to one handler method, chosen by the request's "action"
 * parameter. ProcessRequest reads that parameter and looks it up in a name-to-number map that it
 * builds on every request. A switch then turns the number into a call to a method of this class,
 * passing the same HttpContext, and returns. A missing or unknown action falls through to
 * WriteResult with an empty string. To add an action, you must add a map entry and a matching case
 * with the same number, or the request either falls through or is matched but does nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using Data;
using Entity;
using Entity.Authorize;
using Config;
using WebSite.Admin;
using Plugin.Build;
using System.Runtime.InteropServices;

namespace Web.Admin{
    #region 类型管理 / 调用
    /// <summary>
    /// Action 系统操作
    /// </summary>
    public partial class Action : IHttpHandler,IRequiresSessionState
    {
        /// <summary>
        /// Entry point that ASP.NET calls for each request routed to this handler. The class also
        /// implements IRequiresSessionState, so handlers reached from here can read and write
        /// session state. The method writes nothing itself when the action is known; the chosen
        /// handler is responsible for the whole response.
        /// </summary>
        public void ProcessRequest(System.Web.HttpContext context)
        {
            // Starts as an empty string rather than null because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key. With no "action" parameter, the empty string is
            // looked up, matches no entry, and the request ends in the WriteResult fallback.
            string func = String.Empty;
            // Request.Params combines the query string, form fields, cookies and server variables,
            // so "action" may come from a GET URL or a POSTed form. A null check is needed because
            // the indexer returns null when no source has the key.
            if (context.Request.Params["action"] != null)
            {
                // The raw value is used unchanged, without trimming or case folding, so "Delete "
                // with a trailing space or "delete" in lower case will not match the "Delete" key.
                func = context.Request.Params["action"].ToString();
            }
            // Maps each accepted action name to the code used by the switch below. The map uses
            // the default string comparer, which is ordinal and case-sensitive, so pairs such as
            // "list"/"List" (4 and 45), "Export"/"export" (8 and 126) and "Improve"/"improve" (79
            // and 80) are separate actions that call different methods. A duplicate key in this
            // initializer would throw ArgumentException on every request, so a new name must
            // differ in spelling or case from every existing one. The codes run from 1 to 142 with
            // no gaps and serve only to connect a name to its case.
            Dictionary<string,int> action = new Dictionary<string,int>(){
                    {"base_data",1},
                    {"data_value",2},
                    {"base_location",3},
                    {"list",4},
                    {"Delete",5},
                    {"UpLoad",6},
                    {"Open",7},
                    {"Export",8},
                    {"LoadEditTree",9},
                    {"LoadEditForm",10},
                    {"GetOrder",11},
                    {"ExportMenu",12},
                    {"FormAuthorize",13},
                    {"FormAuthorizePost",14},
                    {"LoadOrganizeTree",15},
                    {"LoadModuleTree",16},
                    {"ModuleJson",17},
                    {"Discard",18},
                    {"DigOut",19},
                    {"Submit",20},
                    {"XmlSitemap",21},
                    {"Nav",22},
                    {"Url",23},
                    {"Quickly",24},
                    {"Skin",25},
                    {"Query",26},
                    {"RoleType1",27},
                    {"RoleType2",28},
                    {"getFileList",29},
                    {"AddFile",30},
                    {"UpdateFile",31},
                    {"GetFileName",32},
                    {"CutFile",33},
                    {"IsFileExist",34},
                    {"DelFile",35},
                    {"Scheme",36},
                    {"NavMenu",37},
                    {"ExportModule",38},
                    {"SubmitData",39},
                    {"Detail",40},
                    {"CopyFile",41},
                    {"Export_data",42},
                    {"Export_table",43},
                    {"Export_datatable",44},
                    {"List",45},
                    {"Up",46},
                    {"Add",47},
                    {"import",48},
                    {"get_exportset",49},
                    {"get_filter",50},
                    {"get_importset",51},
                    {"UpFiles",52},
                    {"RemoveFiles",53},
                    {"GetFileExists",54},
                    {"step2",55},
                    {"stop",56},
                    {"go",57},
                    {"GenFile",58},
                    {"GetFileList",59},
                    {"GetDirInfo",60},
                    {"DelNode",61},
                    {"DelFiles",62},
                    {"AddNode",63},
                    {"RenameNode",64},
                    {"ReLoad",65},
                    {"SynSite",66},
                    {"SetRuntime",67},
                    {"GetInstallPackages",68},
                    {"SavePackages",69},
                    {"Install",70},
                    {"Save",71},
                    {"SaveUpload",72},
                    {"LoadFormInfo",73},
                    {"QueryConfig",74},
                    {"EditConfig",75},
                    {"CompressWebsite",76},
                    {"SynMoit",77},
                    {"LoadCmsInfo",78},
                    {"Improve",79},
                    {"improve",80},
                    {"Tasks",81},
                    {"AdvanceImport",82},
                    {"AdvanceList",83},
                    {"AdvanceUpLoad",84},
                    {"AdvanceDelete",85},
                    {"AdvanceAdd",86},
                    {"AdvanceDig",87},
                    {"AddDatabase",88},
                    {"AddTableColumn",89},
                    {"UpdateTableColumn",90},
                    {"GetTableColumn",91},
                    {"GetToConn",92},
                    {"ViewCode",93},
                    {"GetUrl",94},
                    {"GetClass",95},
                    {"CreateModule",96},
                    {"SqlSubmit",97},
                    {"Add2",98},
                    {"LoadPlugFile",99},
                    {"Sql",100},
                    {"Out",101},
                    {"Del",102},
                    {"DelAll",103},
                    {"Dig",104},
                    {"GetDirFiles",105},
                    {"ViewCodeResult",106},
                    {"GetTerminal",107},
                    {"GetClaims",108},
                    {"SetClaim",109},
                    {"Upack",110},
                    {"down",111},
                    {"QueryMenu",112},
                    {"GrantModule",113},
                    {"assembly",114},
                    {"search",115},
                    {"GrantModulePost",116},
                    {"GetModuleId",117},
                    {"ValidateForm",118},
                    {"UpLink",119},
                    {"QueryForm",120},
                    {"ClearOnline",121},
                    {"RemoveClaim",122},
                    {"addplugmodule",123},
                    {"addplugtable",124},
                    {"exceplug",125},
                    {"export",126},
                    {"DicConvert",127},
                    {"GetExpandFile",128},
                    {"SetExpandFile",129},
                    {"download",130},
                    {"Schedule",131},
                    {"Report",132},
                    {"SaveModel",133},
                    {"AddFavorite",134},
                    {"CheckVersion",135},
                    {"ObjectModelToMod",136},
                    {"Create",137},
                    {"Changelog",138},
                    {"DeploySubmit",139},
                    {"StartApplication",140},
                    {"DeleteApplication",141},
                    {"AppInstall",142}
                };
            // Receives the code for a matched name. It is only read inside the success branch, so
            // the zero that TryGetValue leaves in it on a miss is never used.
            int item;
            // Worked trace: a request with action=Delete finds code 5, the switch runs case 5,
            // Delete(context) is called, and the method returns. A request with action=foo finds
            // nothing, skips this block, and reaches WriteResult("").
            if (action.TryGetValue(func, out item))
            {
                // Each code in the map from 1 to 142 has exactly one case here, so there is no
                // default branch. A code added to the map without a case would be matched and then
                // skipped, leaving the request with no output from this method and no fallback
                // result.
                switch (item)
                {
                    case 1://字典数据json
                        base_data(context);
                        break;
                    case 2://根据ID获取字典的值
                        data_value(context);
                        break;
                    case 3://获取省市区字典
                        base_location(context);
                        break;
                    case 4://获取编码表树
                        // Reached only by the lower-case key "list". The capitalised "List" goes
                        // to case 45 and calls a different method, List.
                        list(context);
                        break;
                    case 5://删除
                        Delete(context);
                        break;
                    case 6://上传文件前需要把文件重命名为时间格式
                        UpLoad(context);
                        break;
                    case 7://释放文件
                        Open(context);
                        break;
                    case 8://导出
                        Export(context);
                        break;
                    case 9://人员管理
                        LoadEditTree(context);
                        break;
                    case 10://在菜单管理,权限管理,字典管理的更新界面表单
                        LoadEditForm(context);
                        break;
                    case 11://获取空序列号
                        GetOrder(context);
                        break;
                    case 12://导出模块菜单权限
                        ExportMenu(context);
                        break;
                    case 13://获取权限
                        FormAuthorize(context);
                        break;
                    case 14://保存菜单权限
                        FormAuthorizePost(context);
                        break;
                    case 15://加载组织机构树
                        LoadOrganizeTree(context);
                        break;
                    case 16://树
                        LoadModuleTree(context);
                        break;
                    case 17://模块树形
                        ModuleJson(context);
                        break;
                    case 18://系统菜单，废弃用
                        // The comment marks this as deprecated, but the "Discard" key still routes
                        // here. Removing the method therefore also means removing both the map
                        // entry and this case.
                        Discard(context);
                        break;
                    case 19://挖掘菜单
                        DigOut(context);
                        break;
                    case 20://系统菜单，废弃用
                        // Reached through the "Submit" key, which differs from "SqlSubmit" (97),
                        // "SubmitData" (39) and "DeploySubmit" (139). Each of these is a separate
                        // entry with its own handler.
                        Submit(context);
                        break;
                    case 21://菜单图标快捷方式
                        XmlSitemap(context);
                        break;
                    case 22://菜单隐藏新面板
                        Nav(context);
                        break;
                    case 23://获取网址
                        Url(context);
                        break;
                    case 24://快捷访问删除（废弃，用命令模式实现）
                        Quickly(context);
                        break;
                    case 25://皮肤
                        Skin(context);
                        break;
                    case 26://查询主页左侧树
                        Query(context);
                        break;
                    case 27://角色分组显示哪些角色是自己能管理的
                        RoleType1(context);
                        break;
                    case 28://角色分组显示哪些角色是自己能管理的级联方式
                        RoleType2(context);
                        break;
                    case 29://获取文件列表
                        getFileList(context);
                        break;
                    case 30://代码生成保存为模板
                        AddFile(context);
                        break;
                    case 31://代码生成修改模板
                        UpdateFile(context);
                        break;
                    case 32://获取文件名
                        GetFileName(context);
                        break;
                    case 33://剪切文件
                        CutFile(context);
                        break;
                    case 34://判断文件是否存在
                        IsFileExist(context);
                        break;
                    case 35://删除文件
                        DelFile(context);
                        break;
                    case 36://保存为主题
                        Scheme(context);
                        break;
                    case 37://挖掘菜单
                        // The key here is "NavMenu", but the method called is DigOutMenu. Its name
                        // does not follow the key, so when searching for where "NavMenu" is
                        // handled, go by this case.
                        DigOutMenu(context);
                        break;
                    case 38://全部挖掘模块
                        // The "ExportModule" key calls exportmodule, whose name is in lower case.
                        // Method names are case-sensitive too, so this is not the same identifier
                        // as the key.
                        exportmodule(context);
                        break;
                    case 39://新增修改表单数据
                        // The "SubmitData" key calls submitform. The key and method names differ,
                        // so the map entry and this case must be kept together when either is
                        // renamed.
                        submitform(context);
                        break;
                    case 40://用户信息
                        Detail(context);
                        break;
                    case 41://复制文件夹
                        CopyFile(context);
                        break;
                    case 42://加载数据表
                        Export_data(context);
                        break;
                    case 43://编码表单项更改表时刷新表列表
                        Export_table(context);
                        break;
                    case 44://导出excel表
                        Export_datatable(context);
                        break;
                    case 45://已授权数据维护模块左侧点击树加载
                        // Reached by the capitalised "List" key. It is distinct from the
                        // lower-case "list" at case 4 because of the case-sensitive map.
                        List(context);
                        break;
                    case 46://上移
                        Up(context);
                        break;
                    case 47://快捷访问添加
                        Add(context);
                        break;
                    case 48://上传数据模板到挖掘平台
                        import(context);
                        break;
                    case 49://代码工具挖掘设置加载
                        get_exportset(context);
                        break;
                    case 50://获取筛选条件
                        get_filter(context);
                        break;
                    case 51://获取待挖掘模板列表
                        get_importset(context);
                        break;
                    case 52://批量上传文件
                        UpFiles(context);
                        break;
                    case 53://删除文件
                        RemoveFiles(context);
                        break;
                    case 54://批量检测文件是否存在
                        GetFileExists(context);
                        break;
                    case 55:
                        // The map also accepts "step2" and "go" (57) only in lower case. They sit
                        // beside "stop" (56), which has a comment naming it as the pause for
                        // automatic upload and download.
                        step2(context);
                        break;
                    case 56://暂停自动上传下载
                        stop(context);
                        break;
                    case 57:
                        go(context);
                        break;
                    case 58://生成文件
                        GenFile(context);
                        break;
                    case 59://系统文件获取

                        // "GetFileList" (59) and "getFileList" (29) differ only in the case of the
                        // first letter. They call two different methods, GetFileList here and
                        // getFileList at case 29.
                        GetFileList(context);
                        break;
                    case 60://系统文件夹获取

                        GetDirInfo(context);
                        break;
                    case 61://删除节点

                        DelNode(context);
                        break;
                    case 62://批量删除文件

                        DelFiles(context);
                        break;
                    case 63://添加节点

                        AddNode(context);
                        break;
                    case 64://修改节点

                        RenameNode(context);
                        break;
                    case 65://刷线指定节点

                        ReLoad(context);
                        break;
                    case 66://同步站点

                        SynSite(context);
                        break;
                    case 67://发布站点

                        SetRuntime(context);
                        break;
                    case 68://获取安装包

                        GetInstallPackages(context);
                        break;
                    case 69://保存安装包

                        SavePackages(context);
                        break;
                    case 70://开始安装

                        Install(context);
                        break;
                    case 71://保存代码自动生成参数

                        Save(context);
                        break;
                    case 72://保存上传文件

                        SaveUpload(context);
                        break;
                    case 73://加载表单信息

                        LoadFormInfo(context);
                        break;
                    case 74://查询配置

                        QueryConfig(context);
                        break;
                    case 75://修改配置

                        EditConfig(context);
                        break;
                    case 76://压缩站点资源

                        CompressWebsite(context);
                        break;
                    case 77://服务器发布

                        SynMoit(context);
                        break;
                    case 78:
                        LoadCmsInfo(context);
                        break;
                    case 79://优化sql
                        Improve(context);
                        break;
                    case 80://优化sql
                        // The lower-case "improve" key calls the lower-case method improve, while
                        // "Improve" at case 79 calls Improve. Both carry the same original
                        // comment, but they are two separate methods.
                        improve(context);
                        break;
                    case 81://任务调度
                        Tasks(context);
                        break;
                    case 82:
                        AdvanceImport(context);
                        break;
                    case 83://挖掘逻辑 
                        AdvanceList(context);
                        break;
                    case 84://挖掘逻辑 
                        AdvanceUpLoad(context);
                        break;
                    case 85://挖掘逻辑 
                        AdvanceDelete(context);
                        break;
                    case 86://挖掘逻辑 
                        AdvanceAdd(context);
                        break;
                    case 87://挖掘逻辑 
                        AdvanceDig(context);
                        break;
                    case 88:
                        AddDatabase(context);
                        break;
                    case 89:
                        AddTableColumn(context);
                        break;
                    case 90:
                        UpdateTableColumn(context);
                        break;
                    case 91:
                        GetTableColumn(context);
                        break;
                    case 92:
                        GetToConn(context);
                        break;
                    case 93:
                        ViewCode(context);
                        break;
                    case 94:
                        GetUrl(context);
                        break;
                    case 95:
                        GetClass(context);
                        break;
                    case 96:
                        CreateModule(context);
                        break;
                    case 97:
                        SqlSubmit(context);
                        break;
                    case 98://快捷访问添加
                        // "Add2" is a separate key from "Add" (47), even though both carry the
                        // quick-access-add comment. Clients choose between them by the exact
                        // action string they send.
                        Add2(context);
                        break;
                    case 99://加载挖掘逻辑的附加模块列表
                        LoadPlugFile(context);
                        break;
                    case 100:
                        Sql(context);
                        break;
                    case 101:
                        Out(context);
                        break;
                    case 102:
                        Del(context);
                        break;
                    case 103:
                        DelAll(context);
                        break;
                    case 104:
                        Dig(context);
                        break;
                    case 105:
                        GetDirFiles(context);
                        break;
                    case 106:
                        ViewCodeResult(context);
                        break;
                    case 107://环境问题
                        GetTerminal(context);
                        break;
                    case 108://授权角色项
                        GetClaims(context);
                        break;
                    case 109://授权角色项
                        SetClaim(context);
                        break;
                    case 110://解包
                        Upack(context);
                        break;
                    case 111://下载wxr部署包
                        // The "down" key (111) and the "download" key (130) are separate entries
                        // that call down and download respectively. A prefix of one key never
                        // matches another key, because the lookup is an exact match.
                        down(context);
                        break;
                    case 112://加载菜单树
                        QueryMenu(context);
                        break;
                    case 113://挖掘菜单树
                        GrantModule(context);
                        break;
                    case 114://获取程序集
                        assembly(context);
                        break;
                    case 115://姓名批量搜索
                        search(context);
                        break;
                    case 116://数据权限分配
                        GrantModulePost(context);
                        break;
                    case 117://获取模块编号
                        GetModuleId(context);
                        break;
                    case 118://验证表格
                        ValidateForm(context);
                        break;
                    case 119://根据单号和单据编号加载上下级连接
                        UpLink(context);
                        break;
                    case 120:
                        QueryForm(context);
                        break;
                    case 121:// 清空在线用户
                        ClearOnline(context);
                        break;
                    case 122:// 清除角色项
                        RemoveClaim(context);
                        break;
                    case 123:
                        addplugmodule(context);
                        break;
                    case 124:
                        addplugtable(context);
                        break;
                    case 125:
                        exceplug(context);
                        break;
                    case 126:
                        // The lower-case "export" key lands here and calls export. The capitalised
                        // "Export" goes to case 8, and "ExportMenu", "ExportModule" and the
                        // "Export_" keys each have their own codes.
                        export(context);
                        break;
                    case 127:// 字典转换pinyin
                        DicConvert(context);
                        break;
                    case 128:// 可视化-扩展-文件
                        GetExpandFile(context);
                        break;
                    case 129:// 可视化-扩展-保存文件
                        SetExpandFile(context);
                        break;
                    case 130:
                        download(context);
                        break;
                    case 131:
                        Schedule(context);
                        break;
                    case 132:
                        Report(context);
                        break;
                    case 133:// 保存模型图
                        SaveModel(context);
                        break;
                    case 134:
                        AddFavorite(context);
                        break;
                    case 135:
                        CheckVersion(context);
                        break;
                    case 136:
                        ObjectModelToMod(context);
                        break;
                    case 137:// 自动创建数据分析模型
                        Create(context);
                        break;
                    case 138:// 更新日志
                        Changelog(context);
                        break;
                    case 139:// 部署查询
                        DeploySubmit(context);
                        break;
                    case 140:// 启动程序池
                        StartApplication(context);
                        break;
                    case 141:// 删除程序池
                        DeleteApplication(context);
                        break;
                    case 142:// 安装部署应用
                        AppInstall(context);
                        // This is the highest code in the map. A new action should take the next
                        // number, 143, in both the map and a new case here, so that each number
                        // stays unique.
                        break;
                }
                // Returns straight after the handler so that the fallback WriteResult("") below is
                // not also written into a response the handler has already produced.
                return;
            }
            // Reached only when "action" is absent, empty, or not an exact, case-sensitive match
            // for any key. Every unknown request gets the same empty result through WriteResult
            // instead of an error.
            WriteResult("");
        }
    #endregion
    }
}
