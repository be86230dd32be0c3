using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 会员区：会员、会员组、会员类型、注册字段、积分与消费记录
    /// </summary>
    [Collection("Database")]
    public class UsersTests : AdminPages, IClassFixture<InstalledSite>
    {
        public UsersTests(InstalledSite site) : base(site) { }

        private int AddUser(string name)
        {
            Assert.Contains("用户添加成功", Post("admin/User/UserAdd.aspx", "txbUserName=" + name + "&txbPassword=p1&txbSurePassword=p1&ddlTypeID=0&chbIsAct=on"));
            return IdOf(Get("admin/User/UserList.aspx?keyword=" + name), name);
        }

        [Fact]
        public void Member_AddEditLockDelete_LockedShowsInFilter()
        {
            int id = AddUser("zhang");
            Assert.Contains("两次输入密码不一致", Post("admin/User/UserAdd.aspx", "txbUserName=li&txbPassword=a&txbSurePassword=b&ddlTypeID=0"));
            Assert.Contains("用户名已经存在", Post("admin/User/UserAdd.aspx", "txbUserName=zhang&txbPassword=a&txbSurePassword=a&ddlTypeID=0"));
            string added = Regex.Match(Get("admin/User/UserList.aspx?keyword=zhang"), "<td>[^<]*:\\d\\d</td>").Value;
            System.Threading.Thread.Sleep(1100);
            Assert.Contains("用户修改成功", Post("admin/User/UserAdd.aspx?id=" + id, "txbUserName=zhang&txbPassword=&txbSurePassword=&ddlTypeID=0&txbSafeEmail=z%40x.cn"));
            Assert.Contains(added, Get("admin/User/UserList.aspx?keyword=zhang"));
            Assert.Contains("z@x.cn", Get("admin/User/UserAdd.aspx?id=" + id));
            Assert.Equal("锁定成功!", Act("User_Lock&id=" + id));
            Assert.Contains(">zhang<", Get("admin/User/UserList.aspx?islock=1"));
            Assert.DoesNotContain(">zhang<", Get("admin/User/UserList.aspx?islock=0"));
            Assert.Equal("解锁成功!", Act("User_Unlock&id=" + id));
            Assert.Contains(">zhang<", Get("admin/User/UserList.aspx?islock=0"));
            Assert.Equal("删除成功!", Act("User_Delete&id=" + id));
            Assert.DoesNotContain(">zhang<", Get("admin/User/UserList.aspx"));
            Assert.Equal("请选择要删除的记录!", Act("User_Delete&id=0"));
            int other = OnSiteDb(() => Data.User.User_Add(new Entity.UserInfo { UserName = "other", WebGroup_Id = 99, Language_Id = 1, Addtime = DateTime.Now }));
            Assert.Equal("删除失败，记录不存在!", Act("User_Delete&id=" + other));
        }

        [Fact]
        public void Group_LevelFollowsIntegral_DuplicateIndexRefused_AndLogsListFilterDelete()
        {
            Assert.Contains("添加数据成功", Post("admin/User/UserGroupAdd.aspx", "txbGroupName=" + E("铜牌") + "&txbIndex=1&txbIntegral=0&chbIsUsed=on"));
            Assert.Contains("添加数据成功", Post("admin/User/UserGroupAdd.aspx", "txbGroupName=" + E("金牌") + "&txbIndex=2&txbIntegral=100&chbIsUsed=on"));
            Assert.Contains("用户组排序编号已存在", Post("admin/User/UserGroupAdd.aspx", "txbGroupName=x&txbIndex=2&txbIntegral=5&chbIsUsed=on"));
            int gid = IdOf(Get("admin/User/UserGroupList.aspx"), "金牌");
            Assert.Contains("修改数据成功", Post("admin/User/UserGroupAdd.aspx?GroupID=" + gid, "txbGroupName=" + E("金牌会员") + "&txbIndex=2&txbIntegral=100&chbIsUsed=on"));
            int id = AddUser("wang");
            Assert.Contains("<td>铜牌</td>", Get("admin/User/UserList.aspx?keyword=wang"));
            Assert.Contains("当前积分 150", Act("User_Integral&id=" + id + "&trn_type=1&integral=150&desc=" + E("活动奖励")));
            Assert.Equal("会员积分不足!", Act("User_Integral&id=" + id + "&trn_type=2&integral=999"));
            Assert.Contains("<td>金牌会员</td>", Get("admin/User/UserList.aspx?keyword=wang"));
            Assert.Contains(">wang<", Get("admin/User/UserList.aspx?groupidint=" + gid));
            Assert.Contains("当前余额 20", Act("User_Balance&id=" + id + "&trn_type=1&money=20"));
            string ilog = Get("admin/User/UserIntegralList.aspx?username=wang");
            Assert.Contains("活动奖励", ilog);
            Assert.DoesNotContain("活动奖励", Get("admin/User/UserIntegralList.aspx?username=nobody"));
            Assert.Equal("删除成功!", Act("UserIntegral_Delete&id=" + IdOf(ilog, "活动奖励")));
            Assert.DoesNotContain("活动奖励", Get("admin/User/UserIntegralList.aspx"));
            string clog = Get("admin/User/UserConsumeList.aspx?username=wang");
            Assert.Contains("充值", clog);
            Assert.Equal("删除成功!", Act("UserConsume_Delete&id=" + IdOf(clog, "wang")));
            Assert.Equal("删除成功!", Act("UserGroup_Delete&id=" + gid));
        }

        [Fact]
        public void Type_AddEditDelete_EmptyNameRefused()
        {
            Assert.Equal("添加成功!", Act("UserType_Add&name=" + E("企业会员")));
            Assert.Equal("请填写会员类型名称!", Act("UserType_Add&name="));
            int id = IdOf(Get("admin/User/UserTypeList.aspx"), "企业会员");
            Assert.Equal("修改成功!", Act("UserType_Edit&id=" + id + "&name=" + E("商家会员") + "&enabled=1"));
            Assert.Contains("商家会员", Get("admin/User/UserTypeList.aspx"));
            Assert.Contains("商家会员", Get("admin/User/UserAdd.aspx"));
            Assert.Equal("删除成功!", Act("UserType_Delete&id=" + id));
            Assert.DoesNotContain("商家会员", Get("admin/User/UserTypeList.aspx"));
        }

        [Fact]
        public void Field_AddShownOnMemberForm_SystemFieldSavedReadsBack_Delete()
        {
            Assert.Contains("添加会员栏目成功", Post("admin/User/UserFieldAdd.aspx", "txbDesTitle=" + E("兴趣") + "&txbFieldName=Hobby&ddlFieldType=String&chbIsShow=on&chbIsNull=on"));
            Assert.Contains("字段名不能为空", Post("admin/User/UserFieldAdd.aspx", "txbDesTitle=x&txbFieldName=&ddlFieldType=String"));
            Assert.Contains("这个字段名是系统保留的", Post("admin/User/UserFieldAdd.aspx", "txbDesTitle=x&txbFieldName=email&ddlFieldType=String"));
            Assert.Contains("修改会员栏目成功", Post("admin/User/UserFieldAdd.aspx?dateformat=QQ", "txbDesTitle=QQ&txbFieldName=QQ&chbIsShow=on"));
            string list = Get("admin/User/UserFieldList.aspx");
            Assert.Matches("<td>QQ</td><td>QQ</td><td>TEXT</td><td>是</td><td>否</td>", list);
            Assert.Contains("name='form_Hobby'", Get("admin/User/UserAdd.aspx"));
            Assert.Contains("name='form_QQ'", Get("admin/User/UserAdd.aspx"));
            Assert.Contains("用户添加成功", Post("admin/User/UserAdd.aspx", "txbUserName=zhao&txbPassword=p&txbSurePassword=p&ddlTypeID=0&form_QQ=12345&form_Hobby=" + E("围棋")));
            string edit = Get("admin/User/UserAdd.aspx?id=" + IdOf(Get("admin/User/UserList.aspx?keyword=zhao"), "zhao"));
            Assert.Contains("value='12345'", edit);
            Assert.Contains("value='围棋'", edit);
            int rows = Regex.Matches(list, "<tr class=\"field\">").Count;
            Post("admin/User/UserFieldList.aspx", "", "replist$ctl" + (rows - 1).ToString("00") + "$LinkButton1");
            Assert.Matches("(?s)Hobby(?:(?!</tr>).)*</tr>\\s*<tr class=\"field\">(?:(?!</tr>).)*</tr>\\s*</table>", Get("admin/User/UserFieldList.aspx"));
            Assert.Equal("系统字段不能删除，可设为不显示!", Act("UserField_Delete&id=1000001"));
            Assert.Equal("删除成功!", Act("UserField_Delete&id=" + IdOf(list, "Hobby")));
            Assert.DoesNotContain("Hobby", Get("admin/User/UserFieldList.aspx"));
            Assert.Contains("添加会员栏目成功", Post("admin/User/UserFieldAdd.aspx", "txbDesTitle=" + E("生日") + "&txbFieldName=Birthday&ddlFieldType=Date&ddlDateFormat=" + E("yyyy/MM/dd") + "&chbIsShow=on&chbIsNull=on"));
            Assert.Contains("dateFmt:'yyyy/MM/dd'", Get("admin/User/UserAdd.aspx"));
        }
    }
}
