using System;
using System.Web;
using Common;
using Entity;

namespace Web.Admin
{
    /// <summary>
    /// Action.ashx 会员区：会员删除/锁定/审核、积分与余额调整、会员组/类型/注册字段删除、积分与消费记录删除
    /// </summary>
    public partial class Action
    {
        /// <summary>
        /// 会员区的操作：处理了返回 true
        /// </summary>
        private bool RouteUsers(string action, HttpContext context)
        {
            switch (action)
            {
                case "UserType_Delete": Delete(context); break;
                case "UserType_Enable": Enable(context); break;
                case "UserType_Disable": Disable(context); break;
                case "UserType_Add": Add(context); break;
                case "UserType_Edit": Edit(context); break;
                case "User_Delete": UserSet(context, "删除", (id, w) => Data.User.User_Delete(id, w)); break;
                case "User_Lock": UserSet(context, "锁定", Data.User.User_Close); break;
                case "User_Unlock": UserSet(context, "解锁", Data.User.User_Open); break;
                case "User_Act": UserSet(context, "审核", Data.User.User_Act); break;
                case "User_Integral": SaveIntegral(context); break;
                case "User_Balance": SaveBalance(context); break;
                case "UserGroup_Delete": UserSet(context, "删除", (ids, w) => Data.UserGroup.UserGroup_Delete(ids, 0, w), "usergroup"); break;
                case "UserField_Delete": UserFieldDelete(context); break;
                case "UserIntegral_Delete": UserSet(context, "删除", Data.UsersNeeds.UserIntegral_Delete, "integral_log"); break;
                case "UserConsume_Delete": UserSet(context, "删除", Data.UsersNeeds.UserConsume_Delete, "consume_log"); break;
                default: return false;
            }
            return true;
        }

        /// <summary>
        /// 没有权限时输出信息并结束
        /// </summary>
        private static void CheckPermission(string power)
        {
            if (!HasPower(power))
            {
                WriteMessage("没有权限!");
            }
        }

        /// <summary>
        /// 整数请求参数，无则 0
        /// </summary>
        private static int GetInt(string name) => RequestInt(name);

        /// <summary>
        /// 请求参数（去掉首尾空白）
        /// </summary>
        private static string GetStr(string name) => (Request(name) ?? "").Trim();

        /// <summary>
        /// 当前站点编号
        /// </summary>
        private static int GetSiteId() => ManageBasePage.Get_WebGroupId();

        /// <summary>
        /// 当前管理员编号
        /// </summary>
        private static int GetUserId() => ManageBasePage.AdminID;

        /// <summary>
        /// 输出信息并结束响应
        /// </summary>
        private static void WriteMessage(string message) => RedirectMessage(message);

        /// <summary>
        /// 按 id 或 ids（逗号分隔）对本站记录执行操作并答复
        /// </summary>
        private static void UserSet(HttpContext context, string name, Func<string, int, int> op, string power = "user")
        {
            CheckPermission(power);
            string ids = GetInt("id") > 0 ? GetInt("id").ToString() : GetStr("ids");
            if (!IsIdList(ids))
            {
                WriteMessage("请选择要" + name + "的记录!");
            }
            WriteMessage(op(ids, GetSiteId()) > 0 ? name + "成功!" : name + "失败，记录不存在!");
        }

        /// <summary>
        /// 删除会员注册字段（系统字段不能删除）
        /// </summary>
        private static void UserFieldDelete(HttpContext context)
        {
            CheckPermission("user_field");
            int id = GetInt("id");
            if (id > 1000000)
            {
                WriteMessage("系统字段不能删除，可设为不显示!");
            }
            WriteMessage(Data.UsersNeeds.Form_Field_Delete(id, GetSiteId()) > 0 ? "删除成功!" : "删除失败，字段不存在!");
        }

        /// <summary>
        /// 取本站会员（按 id 或用户名），没有时答复并结束
        /// </summary>
        private static UserInfo GetSiteUser()
        {
            UserInfo user = GetInt("id") > 0 ? Data.User.User_GetModel(GetInt("id")) : Data.User.User_GetModel(GetStr("username"), GetSiteId());
            if (user == null || user.WebGroup_Id != GetSiteId())
            {
                WriteMessage("会员不存在!");
            }
            return user;
        }

        /// <summary>
        /// 调整会员积分：trn_type=1 增加、2 扣减（计入已用积分），写积分记录
        /// </summary>
        private static void SaveIntegral(HttpContext context)
        {
            CheckPermission("integral_log");
            UserInfo user = GetSiteUser();
            int num = GetInt("integral");
            int type = GetInt("trn_type") == 2 ? 2 : 1;
            if (num <= 0)
            {
                WriteMessage("积分数必须大于 0!");
            }
            if (type == 2 && num > user.Integral)
            {
                WriteMessage("会员积分不足!");
            }
            UserIntegralInfo log = new UserIntegralInfo();
            log.User_ID = user.ID;
            log.AddTime = DateTime.Now;
            log.Integral = num;
            log.IncomePayout = type;
            log.From_Type = "管理员";
            log.Intro = GetStr("desc");
            log.AdminuserName = ManageBasePage.AdminName;
            log.IP = CMSRequest.GetIP();
            log.IsConsume = type == 2;
            log.WebGroup_Id = user.WebGroup_Id;
            log.Language_Id = user.Language_Id;
            Data.UserIntegral.UserIntegral_Add(log);
            user.Integral += type == 1 ? num : -num;
            if (type == 2)
            {
                user.ConsumeIntegral += num;
            }
            Data.User.User_Update(user);
            WriteMessage("保存成功! 当前积分 " + user.Integral);
        }

        /// <summary>
        /// 调整会员余额：trn_type=1 充值、2 消费（计入消费金额），写消费记录
        /// </summary>
        private static void SaveBalance(HttpContext context)
        {
            CheckPermission("consume_log");
            UserInfo user = GetSiteUser();
            float money = CMSRequest.GetFloat("money", 0f);
            int type = GetInt("trn_type") == 2 ? 2 : 1;
            if (money <= 0)
            {
                WriteMessage("金额必须大于 0!");
            }
            if (type == 2 && money > user.Balance)
            {
                WriteMessage("会员余额不足!");
            }
            UserConsumeInfo log = new UserConsumeInfo();
            log.User_ID = user.ID;
            log.AddTime = DateTime.Now;
            log.Money = money;
            log.IncomePayout = type;
            log.MoneyType = 1;
            log.Bank = "";
            log.Intro = GetStr("desc");
            log.AdminuserName = ManageBasePage.AdminName;
            log.IP = CMSRequest.GetIP();
            log.IsConsume = type == 2;
            log.WebGroup_Id = user.WebGroup_Id;
            log.Language_Id = user.Language_Id;
            Data.UserConsume.UserConsume_Add(log);
            user.Balance += type == 1 ? money : -money;
            if (type == 2)
            {
                user.ConsumeMoney += money;
            }
            Data.User.User_Update(user);
            WriteMessage("保存成功! 当前余额 " + user.Balance);
        }

        /// <summary>
        /// 会员类型操作（UserType.ashx.cs 调用）：删除、启用、停用；锁定同停用，解锁与恢复同启用
        /// </summary>
        private static int DeleteUserType(int id, int siteId, int userId) => Data.UserType.UserType_Delete(id, 0, siteId);
        private static int DeleteUserTypes(string ids, int siteId, int userId) => Data.UserType.UserType_Delete(ids, 0, siteId);
        private static int EnableUserType(int id, int siteId, int userId) => Data.UserType.UserType_Used(id, 0, siteId);
        private static int EnableUserTypes(string ids, int siteId, int userId) => Data.UserType.UserType_Used(ids, 0, siteId);
        private static int DisableUserType(int id, int siteId, int userId) => Data.UserType.UserType_NoUsed(id, 0, siteId);
        private static int DisableUserTypes(string ids, int siteId, int userId) => Data.UserType.UserType_NoUsed(ids, 0, siteId);
        private static int LockUserType(int id, int siteId, int userId) => DisableUserType(id, siteId, userId);
        private static int LockUserTypes(string ids, int siteId, int userId) => DisableUserTypes(ids, siteId, userId);
        private static int UnlockUserType(int id, int siteId, int userId) => EnableUserType(id, siteId, userId);
        private static int UnlockUserTypes(string ids, int siteId, int userId) => EnableUserTypes(ids, siteId, userId);
        private static int RestoreUserType(int id, int siteId, int userId) => EnableUserType(id, siteId, userId);
        private static int RestoreUserTypes(string ids, int siteId, int userId) => EnableUserTypes(ids, siteId, userId);

        /// <summary>
        /// 添加会员类型，返回新编号
        /// </summary>
        private static int AddUserType(UserTypeInfo info) => Data.UserType.UserType_Add(info);

        /// <summary>
        /// 取会员类型
        /// </summary>
        private static UserTypeInfo GetUserType(int id) => Data.UserType.UserType_GetModel(id);

        /// <summary>
        /// 修改会员类型
        /// </summary>
        private static int UpdateUserType(UserTypeInfo info) => Data.UserType.UserType_Update(info);
    }
}
