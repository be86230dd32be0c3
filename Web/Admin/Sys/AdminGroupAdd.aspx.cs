/*
 * Builds the page for adding or editing an administrator group and saves the result. On every
 * request Page_Load loads the signed-in admin and that admin's group into usermodel and
 * groupmodel, and on first load it renders the web-group, language and permission checkbox lists.
 * Unless CheckCreatorPowerBool passes, each list is narrowed to ids that appear in groupmodel's
 * own comma lists. lnbBtn_Click reads the posted checkbox values, strips their prefixes, rejects
 * ids outside the current group's lists for the same non-creators, then adds or updates the group.
 * Membership is tested by wrapping both sides in commas.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using Entity;
using Common;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 建立者管理员编辑设定
    /// </summary>
    public class AdminGroupAdd : ManageBasePage
    {
        /// <summary>
        /// 网站组的列表内容
        /// </summary>
        protected StringBuilder webgrouplist = new StringBuilder();
        /// <summary>
        /// 当前操作的管理员实体
        /// </summary>
        protected AdminUserInfo usermodel;
        /// <summary>
        /// 当前操作的管理员组实体
        /// </summary>
        protected AdminGroupInfo groupmodel;

        protected Literal litActionName;
        protected HtmlForm Form1;
        protected TextBox txbGroupName;
        protected HiddenField hidWebGroupId;
        protected HiddenField hidLanguageId;
        protected Literal litGroupList;
        /// <summary>
        /// On edit, the stored PowerIdList and PowerLanguageId are copied into these two hidden
        /// fields, and lnbBtn_Click reads them back with "admin_" removed.
        /// </summary>
        protected HiddenField hidPowerIdList;
        protected HiddenField hidPowerLanguageId;
        /// <summary>
        /// Holds the stored Powerstr of the group being edited, and Powser pre-checks each
        /// permission box whose code appears in it.
        /// </summary>
        protected HiddenField hiddenPowerstr;
        protected Literal litPowser;
        protected LinkButton lnbBtn;

        #region 初始化信息
        /// <summary>
        /// 初始化
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            //验证权限
            CheckCreatorPower();
        }

        /// <summary>
        /// 功能列表HTML拼接页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 初始化数据
            //接收URL传递过来的id值
            int _id;
            // Stays null when creating a group, and is only loaded when the query carries a
            // nonzero id.
            AdminGroupInfo _model = null;
            //查询条件
            string strwhere;
            //网站组总数
            int totalcount;
            //网站组list
            IList<WebGroupInfo> grouplist;

            StringBuilder apowser;
            #endregion

            //读取当前管理员及其所属的管理员组
            usermodel = Data.AdminUser.AdminUser_GetModel(AdminID);
            // Loaded before the postback return because lnbBtn_Click and Powser read groupmodel,
            // and in the ASP.NET lifecycle the click handler runs after Page_Load.
            groupmodel = Data.AdminGroup.AdminGroup_GetModel(usermodel.GroupId);
            if (IsPostBack)
            {
                // On postback nothing below runs, so the lists and hidden fields are not rebuilt
                // from the database.
                return;
            }
            _id = CMSRequest.GetQueryInt("id");

            #region 判断【功能列表写入管理对象】
            #region _model:接收id，判断是否编辑
            // An id of 0 means a new group, so the fields stay empty and BtnName keeps its
            // base-page value.
            if (_id != 0)
            {
                _model = Data.AdminGroup.AdminGroup_GetModel(_id);
                if (_model == null)
                {
                    // Shown when the id does not match a stored group.
                    PrintError("系统或参数错误", Request.UrlReferrer.ToString(), true);
                }
                //传值
                txbGroupName.Text = _model.GroupName;
                // The saved web-group and language id lists go into hidden fields, and the
                // checkbox markup below ticks a box when its id is found in them.
                hidWebGroupId.Value = _model.WebGroup_Id;
                hidLanguageId.Value = _model.Language_Id;

                //hidden隐藏域,用来存储权限字符串
                hidPowerIdList.Value = _model.PowerIdList;
                hidPowerLanguageId.Value = _model.PowerLanguageId;

                hiddenPowerstr.Value = _model.Powerstr;
                //判断按钮的操作名称
                BtnName = "编辑";
            }
            #endregion

            #region webgrouplist：组织权限列表内容
            // Creators get an empty filter and see every web group.
            strwhere = "";
            if (!CheckCreatorPowerBool())
            {
                // FilterIdList keeps only digits and commas, so "2,5" gives " AND ID IN (2,5)". If
                // the group has no usable ids, " AND 1=0" makes the search match nothing.
                strwhere = strwhere + (FilterIdList(groupmodel.WebGroup_Id) == "" ? " AND 1=0" : " AND ID IN (" + FilterIdList(groupmodel.WebGroup_Id) + ")");
            }
            totalcount = Data.WebGroup.WebGroup_SearchCount(strwhere);
            // The count is passed as the page size with page 1, so every matching web group comes
            // back in one page, newest AddTime first.
            grouplist = Data.WebGroup.WebGroup_Search_IList(totalcount, totalcount, 1, strwhere, "AddTime", "DESC");
            if (grouplist.Count > 0)
            {
                // strwhere is reused for the language queries inside the loop, limited to the
                // group's Language_Id list for non-creators.
                if (CheckCreatorPowerBool())
                {
                    strwhere = "";
                }
                else
                {
                    strwhere = FilterIdList(groupmodel.Language_Id) == "" ? " AND 1=0" : " AND ID IN (" + FilterIdList(groupmodel.Language_Id) + ")";
                }
                foreach (WebGroupInfo item in grouplist)
                {
                    webgrouplist.Append("<ul class=\"clearfix\">");
                    // Each web group checkbox posts "web_" plus its ID. It is checked when
                    // ",<hidWebGroupId>," contains ",<ID>,", so with "1,12" the ID 12 matches but
                    // 2 does not.
                    webgrouplist.Append("<h1>网站权限组设置：</h1><label><input type=\"checkbox\" name=\"webid\" value=\"web_" + item.ID + "\"" + (("," + hidWebGroupId.Value + ",").Contains("," + item.ID + ",") ? " checked=\"checked\"" : "") + " />" + item.WebName + "</label><title group_id=\"" + item.ID + "\" alt=\"web_" + item.ID + "\">" + item.WebName + "权限组可用功能</title>");
                    webgrouplist.Append("</ul>");

                    // Appending the web group's ID limits each language list to that group, and
                    // the count again serves as the page size to fetch every row.
                    int lang_count = Data.Language.Language_SearchCount(strwhere + " AND WebGroup_Id = " + item.ID);
                    IList<LanguageInfo> langlist = Data.Language.Language_Search_IList(lang_count, lang_count, 1, strwhere + " AND WebGroup_Id = " + item.ID, "AddTime", "DESC");
                    if (langlist.Count > 0)
                    {
                        foreach (LanguageInfo langitem in langlist)
                        {
                            // Language checkboxes post "lang_" plus the language ID, and the same
                            // comma-wrapped test against hidLanguageId decides whether they are
                            // checked.
                            webgrouplist.Append("<ul><input type=\"checkbox\" name=\"langid\" value=\"lang_" + langitem.ID + "\"" + (("," + hidLanguageId.Value + ",").Contains("," + langitem.ID + ",") ? " checked=\"checked\"" : "") + " /><lang group_id=\"" + item.ID + "\" lang_id=\"" + langitem.ID + "\">" + langitem.LanguageName + "：</lang></ul>");
                        }
                    }
                    webgrouplist.Append("");
                }
            }
            else
            {
                // Shown when the filter leaves no web group for the current admin group.
                webgrouplist.Append("<ul class=\"clearfix\"><h1>无授权给当前管理员组的网站</h1></ul>");
            }
            #endregion

            // BtnName is "编辑" after an edit load, so the heading and button label follow the mode.
            litActionName.Text = BtnName + "管理员组";
            litGroupList.Text = webgrouplist.ToString();
            lnbBtn.Text = "<span>" + BtnName + "</span>";
            #endregion
            #region 组织权限分类列表
            //权限：系统管理
            apowser = new StringBuilder();
            // The two-argument overload renders the full set of bulk options (all, add, edit,
            // delete). The four-argument calls pick the narrower add-only or view-only layouts.
            apowser.Append(Powser("4070", "9054"));
            apowser.Append(Powser("9204", "9255"));
            apowser.Append(Powser("5029", "9251", false, true));
            apowser.Append(Powser("4031", "9252"));
            apowser.Append(Powser("9054", "9139", false, false));
            apowser.Append(Powser("5034", "9371"));
            apowser.Append(Powser("5011", "9299", true, false));
            apowser.Append(Powser("5026", "9333"));
            apowser.Append(Powser("5027", "9363"));
            apowser.Append(Powser("5030", "9434"));
            apowser.Append(Powser("5013", "9484"));
            apowser.Append(Powser("5037", "9505"));
            apowser.Append(Powser("5038", "9528"));
            apowser.Append(Powser("8290", "9531"));
            apowser.Append(Powser("8032", "8030"));
            apowser.Append(Powser("2005", "2266"));
            //权限：客户关系管理
            apowser.Append(Powser("2460", "2366", false, false));
            //权限：营销管理
            apowser.Append(Powser("1003", "1116"));
            //权限：后台菜单各项（菜单项的权限键即其页面 CheckPower 验证的代码）
            Config.MenuLanguageInfo menu;
            // menukeys collects every Index already emitted, across all tags, so a key used by
            // several menu entries gets only one checkbox.
            List<string> menukeys = new List<string>();
            // If the menu config has no entry for the current language id, the menu-based
            // permissions are skipped entirely.
            if (Config.MenuConfig.GetLanguageDic.TryGetValue(Get_LanguageId(), out menu))
            {
                foreach (Config.MenuTagInfo tag in menu.MenuTaglist)
                {
                    // The tag's direct items, then each submenu header (copied as an item carrying
                    // its own Index), then that submenu's children are flattened into one list in
                    // that order.
                    List<Config.MenuListInfo> items = new List<Config.MenuListInfo>(tag.Menulist);
                    foreach (Config.SubMenuListInfo sub in tag.SubMenulist)
                    {
                        items.Add(new Config.MenuListInfo { MenuName = sub.MenuName, Index = sub.Index });
                        items.AddRange(sub.SubMenulist);
                    }
                    foreach (Config.MenuListInfo item in items)
                    {
                        // Entries without an Index have no permission key and are skipped.
                        if (!string.IsNullOrEmpty(item.Index) && !menukeys.Contains(item.Index))
                        {
                            menukeys.Add(item.Index);
                            // Menu permissions are always view-only rows labelled
                            // "Tag：Menu(Index)", and Powser still hides them from non-creators
                            // whose Powerstr lacks the key.
                            apowser.Append(Powser(tag.TagName + "：" + item.MenuName + "(" + item.Index + ")", item.Index, false, false));
                        }
                    }
                }
            }
            //权限：不在菜单上的页面（管理员帐号、语言常量）
            apowser.Append(Powser("管理员帐号(admin_add)", "admin_add", false, false));
            // Two fixed entries are added after the menu loop, using the same view-only layout.
            apowser.Append(Powser("语言常量(ketang_languagefield_edit)", "ketang_languagefield_edit", false, false));
            //组装权限列表
            litPowser.Text = apowser.ToString();
            #endregion
        }
        #endregion
        #region 添加、修改管理员
        /// <summary>
        /// 添加、修改管理组
        /// </summary>
        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            #region 权限字符串
            //存储功能对应的权限列表
            string[] powerArr;
            //存储网站对应的权限列表
            string[] webidArr;
            //存储语言对应的权限列表
            string[] langidArr;
            #endregion

            // Only a name made entirely of whitespace counts as empty, but the untrimmed text is
            // what gets saved.
            if (txbGroupName.Text.Trim() == "")
            {
                // Called when the name field is blank.
                PrintErrorGoBack("请输入管理员组名称", false);
            }

            //此判断为：编辑管理员
            int editvalue = CMSRequest.GetQueryInt("id");

            #region _model实例化
            // A fresh model is used for a new group, and for an edit it is replaced by the stored
            // one so fields not set below keep their saved values.
            AdminGroupInfo _model = new AdminGroupInfo();
            //判断id是否存在
            if (editvalue != 0)
            {
                _model = Data.AdminGroup.AdminGroup_GetModel(editvalue);
                if (_model == null)
                {
                    PrintErrorGoBack("系统或参数错误", false);
                }
            }
            #endregion
            #region 获取页面表单值
            //接收页面输入的组名
            _model.GroupName = txbGroupName.Text;
            // AddTime is set to the current time on both add and update.
            _model.AddTime = System.DateTime.Now;
            //组合权限ID
            _model.Powerstr = string.IsNullOrEmpty(Request["admin_list"])
                ? "" : Request["admin_list"].Replace("admin_", "");

            // Checkboxes sharing a name post as one comma-joined value, so "web_3,web_8" becomes
            // "3,8". When nothing is ticked the field is stored as an empty string.
            _model.WebGroup_Id = string.IsNullOrEmpty(Request["webid"])
                ? "" : Request["webid"].Replace("web_", "");

            _model.Language_Id = string.IsNullOrEmpty(Request["langid"])
                ? "" : Request["langid"].Replace("lang_", "");

            //获取权限列表字符串
            _model.PowerIdList = Common.Utils.ReplaceString(hidPowerIdList.Value, "admin_", "");
            // Both hidden-field values have the "admin_" prefix removed before saving, the same
            // way the posted admin_list value is handled.
            _model.PowerLanguageId = Common.Utils.ReplaceString(hidPowerLanguageId.Value, "admin_", "");
            #endregion
            #region 检查权限是否超出当前管理员组的范围
            // Creators skip this block, so they may grant any function, web group or language.
            if (!CheckCreatorPowerBool())
            {
                powerArr = Common.Utils.SplitString(_model.Powerstr, ",");
                foreach (string i in powerArr)
                {
                    // Each posted code must appear as a whole item in the current group's
                    // Powerstr. With Powerstr "10,20", a code "2" fails because ",10,20," does not
                    // contain ",2,".
                    if (("," + groupmodel.Powerstr + ",").IndexOf("," + i + ",") < 0)
                    {
                        PrintErrorGoBack("功能权限超出范围，请检查权限级别", false);
                    }
                }
                webidArr = Common.Utils.SplitString(_model.WebGroup_Id, ",");
                foreach (string j1 in webidArr)
                {
                    // The same whole-item test is applied to web group ids against the current
                    // group's WebGroup_Id list.
                    if (("," + groupmodel.WebGroup_Id + ",").IndexOf("," + j1 + ",") < 0)
                    {
                        PrintErrorGoBack("网站权限超出范围，请检查权限级别", false);
                    }
                }
                langidArr = Common.Utils.SplitString(_model.Language_Id, ",");
                foreach (string k in langidArr)
                {
                    // Language ids are checked against the current group's Language_Id list in the
                    // same way.
                    if (("," + groupmodel.Language_Id + ",").IndexOf("," + k + ",") < 0)
                    {
                        PrintErrorGoBack("语言权限超出范围，请检查权限级别", false);
                    }
                }
            }
            #endregion
            #region 新增与更新
            if (editvalue == 0)
            {
                // A result above zero is treated as a successful insert, and the page then goes to
                // AdminGroupList.aspx.
                if (Data.AdminGroup.AdminGroup_Add(_model) > 0)
                {
                    PrintOk("保存管理员组成功", "AdminGroupList.aspx", false);
                }
                else
                {
                    PrintErrorGoBack("系统或参数错误", false);
                }
            }
            else
            {
                // The id from the query string is written onto the model before the update, so
                // that group is the one changed.
                _model.Id = editvalue;

                if (Data.AdminGroup.AdminGroup_Update(_model) > 0)
                {
                    //成功时弹出信息框
                    PrintOk("修改管理员组成功", "AdminGroupList.aspx", false);
                }
                else
                {
                    //不成功时弹出信息框
                    PrintErrorGoBack("系统或参数错误", false);
                }
            }
            #endregion
        }
        #endregion

        #region 查询权限
        /// <summary>
        /// 权限列表
        /// </summary>
        /// <param name="_alt"></param>
        /// <param name="_powstr"></param>
        /// <returns></returns>
        protected string Powser(string _alt, string _powstr)
        {
            // The short overload always uses the full add/edit/delete layout (canedit true).
            return Powser(_alt, _powstr, true,false);
        }

        /// <summary>
        /// 权限列表
        /// </summary>
        /// <param name="_alt"></param>
        /// <param name="_powstr"></param>
        /// <returns></returns>
        protected string Powser(string _alt, string _powstr,bool canedit,bool can_add)
        {
            // Returns an empty string when the current admin group may not see this code, so the
            // caller can append the result without checking it.
            StringBuilder apowser = new StringBuilder();
            bool check = true;
            #region 判断是否拥有该权限
            //创建者拥有全部权限，其他管理员按所属管理员组的权限字符串判断
            if (!CheckCreatorPowerBool())
            {
                // Uses the same comma-wrapped whole-item test as the save check, so this list only
                // offers codes that lnbBtn_Click will accept.
                if (("," + groupmodel.Powerstr + ",").IndexOf("," + _powstr + ",") < 0)
                {
                    check = false;
                }
            }
            #endregion
            //无此权限时不输出
            if (check)
            {
                apowser.Append("<ul class=\"admingroup\">");
                // The checkbox posts "admin_" plus the code as admin_list, and it is pre-checked
                // when the code is in hiddenPowerstr. The li and h1 elements carry the code in alt
                // for the page's client script.
                apowser.Append("<li class=\"check_single\" alt=\"" + _powstr + "\"><input type=\"checkbox\" name=\"admin_list\" value=\"admin_" + _powstr + "\"" + (("," + hiddenPowerstr.Value + ",").Contains("," + _powstr + ",") ? " checked=\"checked\"" : "") + " /></li><h1 class=\"check_single\" alt=\"" + _powstr + "\">" + _alt + "</h1>");
                apowser.Append("<div class=\"clearfix\">");
                //查询类型为：可编辑
                if (canedit)
                {
                    // canedit takes precedence over can_add, so a call with both true gets this
                    // four-option layout.
                    apowser.Append("<li class=\"check_all\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all\" alt=\"" + _powstr + "\">全部</h1>");
                    apowser.Append("<li class=\"check_all_can_add\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_can_add\" alt=\"" + _powstr + "\">可添加</h1>");
                    apowser.Append("<li class=\"check_all_can_edit\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_can_edit\" alt=\"" + _powstr + "\">可修改</h1>");
                    apowser.Append("<li class=\"check_all_can_del\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_can_del\" alt=\"" + _powstr + "\">可删除</h1>");
                }
                //查询类型为：不可编辑但可添加
                else if (can_add)
                {
                    // The add-only layout uses check_all_not_edit for its "全部" option.
                    apowser.Append("<li class=\"check_all_not_edit\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_not_edit\" alt=\"" + _powstr + "\">全部</h1>");
                    apowser.Append("<li class=\"check_all_can_add\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_can_add\" alt=\"" + _powstr + "\">可添加</h1>");
                }
                //查询类型为：只可查看
                else
                {
                    // The view-only layout offers only the "全部" option.
                    apowser.Append("<li class=\"check_all_not_edit\" alt=\"" + _powstr + "\"></li><h1 class=\"check_all_not_edit\" alt=\"" + _powstr + "\">全部</h1>");
                }
                // This compares the label, not the code, with "4070", which is the label of the
                // first system entry, and adds an extra "全选" control there.
                if (_alt == "4070")
                {
                    apowser.Append("<li check=\"check\" alt=\"" + _powstr + "\"></li><h1 check=\"check\" alt=\"" + _powstr + "\">全选</h1>");
                    apowser.Append("<div class=\"clearfix\"></div>");
                }
                if (_alt == "")
                {
                    apowser.Append("<div class=\"clearfix\"></div>");
                }
                // Layouts without an edit option get an extra clearfix div before the block
                // closes.
                if (!canedit && !can_add)
                {
                    apowser.Append("<div class=\"clearfix\"></div>");
                }
                if (!canedit && can_add)
                {
                    apowser.Append("<div class=\"clearfix\"></div>");
                }
                apowser.Append("</div></ul>");
            }
            return apowser.ToString();
        }
        #endregion

        /// <summary>
        /// 过滤编号列表，只保留数字与逗号
        /// </summary>
        private static string FilterIdList(string _idlist)
        {
            // Null or empty input returns "", which callers turn into the " AND 1=0" filter.
            if (string.IsNullOrEmpty(_idlist))
            {
                return "";
            }
            StringBuilder ids = new StringBuilder();
            foreach (char c in _idlist)
            {
                // Every character other than a digit or a comma is dropped, so "1;2,x3" becomes
                // "12,3".
                if ((c >= '0' && c <= '9') || c == ',')
                {
                    ids.Append(c);
                }
            }
            // Only leading and trailing commas are removed, so ",3,5," gives "3,5".
            return ids.ToString().Trim(',');
        }
    }
}
