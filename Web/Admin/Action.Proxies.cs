/*
 * Adapts the admin ajax handler's untyped values to the typed data layer. Each method takes object
 * arguments and casts them to a concrete entity or to string, then either forwards to a static
 * Data call or reads or writes one property of an entity. Delete, Used/NoUsed and Show/Hide
 * helpers mostly come in pairs: one keyed by an int id, one by a string name or title, both
 * passing is_all and WebGroup_Id through unchanged. The entity helpers follow a fixed order: get
 * or create an entity, change it with the setters in memory, then hand it to an Add or Update
 * call, which passes it on to the Data layer. Passing an object of the wrong runtime type to any
 * helper throws InvalidCastException at the cast.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Common;
using Config;
using Entity;
using Data;

namespace Web.Admin
{
    /// <summary>
    /// 系统ajax操作
    /// </summary>
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        #region 管理员
        //状态
        internal static int User_Act(object user_name, int act)
        {
            // A null user_name becomes a null string under the (string) cast rather than throwing,
            // but any non-string object throws InvalidCastException; act and the int result pass
            // through untouched.
            return Data.User.User_Act((string)user_name, act);
        }
        //删除，可批量删除
        internal static int User_Delete(int id, int is_all)
        {
            // Id-keyed overload; a caller holding a string lands on the object overload below,
            // since a string cannot convert to int during overload resolution.
            return Data.User.User_Delete(id, is_all);
        }
        internal static int User_Delete(object user_name, int is_all)
        {
            return Data.User.User_Delete((string)user_name, is_all);
        }
        #endregion

        #region 管理组
        //删除，可批量删除
        internal static int UserGroup_Delete(int id, int is_all, int WebGroup_Id)
        {
            // Every management-group helper forwards WebGroup_Id together with the id or name, so
            // the Data layer receives the group on each call; no check on it is made here.
            return Data.UserGroup.UserGroup_Delete(id, is_all, WebGroup_Id);
        }
        internal static int UserGroup_Delete(object name, int is_all, int WebGroup_Id)
        {
            return Data.UserGroup.UserGroup_Delete((string)name, is_all, WebGroup_Id);
        }
        //已用
        internal static int UserGroup_Used(int id, int is_all, int WebGroup_Id)
        {
            // Used and NoUsed take the same three arguments as the delete call and differ only in
            // which Data.UserGroup method they reach.
            return Data.UserGroup.UserGroup_Used(id, is_all, WebGroup_Id);
        }
        internal static int UserGroup_Used(object name, int is_all, int WebGroup_Id)
        {
            return Data.UserGroup.UserGroup_Used((string)name, is_all, WebGroup_Id);
        }
        //未用
        internal static int UserGroup_NoUsed(int id, int is_all, int WebGroup_Id)
        {
            return Data.UserGroup.UserGroup_NoUsed(id, is_all, WebGroup_Id);
        }
        internal static int UserGroup_NoUsed(object name, int is_all, int WebGroup_Id)
        {
            return Data.UserGroup.UserGroup_NoUsed((string)name, is_all, WebGroup_Id);
        }
        #endregion

        #region 会员类型
        //删除，可批量删除
        internal static int UserType_Delete(int id, int is_all, int WebGroup_Id)
        {
            // UserType is called without a Data. prefix and resolves through the imported
            // namespaces; these helpers mirror the UserGroup ones, with the same id/name overload
            // pairs.
            return UserType.UserType_Delete(id, is_all, WebGroup_Id);
        }
        internal static int UserType_Delete(object name, int is_all, int WebGroup_Id)
        {
            return UserType.UserType_Delete((string)name, is_all, WebGroup_Id);
        }
        //已用
        internal static int UserType_Used(int id, int is_all, int WebGroup_Id)
        {
            return UserType.UserType_Used(id, is_all, WebGroup_Id);
        }
        internal static int UserType_Used(object name, int is_all, int WebGroup_Id)
        {
            return UserType.UserType_Used((string)name, is_all, WebGroup_Id);
        }
        //未用
        internal static int UserType_NoUsed(int id, int is_all, int WebGroup_Id)
        {
            return UserType.UserType_NoUsed(id, is_all, WebGroup_Id);
        }
        internal static int UserType_NoUsed(object name, int is_all, int WebGroup_Id)
        {
            return UserType.UserType_NoUsed((string)name, is_all, WebGroup_Id);
        }
        #region MyRegion
        //添加时间
        internal static void UserType_SetAddtime(object model, DateTime addtime)
        {
            ((UserTypeInfo)model).Addtime = addtime;
        }
        //是否已用
        internal static void UserType_SetIsUsed(object model, bool isUsed)
        {
            ((UserTypeInfo)model).IsUsed = isUsed;
        }
        //语言
        internal static void UserType_SetLanguageId(object model, int language)
        {
            ((UserTypeInfo)model).Language_Id = language;
        }
        //管理组ID
        internal static void UserType_SetWebGroupId(object model, int WebGroup_Id)
        {
            ((UserTypeInfo)model).WebGroup_Id = WebGroup_Id;
        }
        //类型名称
        internal static void UserType_SetTypeName(object model, object typeName)
        {
            ((UserTypeInfo)model).TypeName = (string)typeName;
        }
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        internal static int UserType_Add(object model)
        {
            // The setters above (Addtime, IsUsed, Language_Id, WebGroup_Id, TypeName) only change
            // the UserTypeInfo in memory, so they need to run before this call; whatever the
            // object holds when it is passed here is what UserType.UserType_Add receives, and its
            // int result is returned unchanged.
            return UserType.UserType_Add((UserTypeInfo)model);
        }
        /// <summary>
        /// 设置字Id
        /// </summary>
        internal static void UserType_SetId(object model, int id)
        {
            ((UserTypeInfo)model).ID = id;
        }
        /// <summary>
        /// 获取字Id
        /// </summary>
        internal static int UserType_GetId(object model)
        {
            // Reads ID off the entity; it is the same property that UserType_SetId writes.
            return ((UserTypeInfo)model).ID;
        }
        //获取实体
        internal static object UserType_GetInfo(int id)
        {
            // Returns the entity typed as object, so the caller can feed it to the getters and
            // setters here and then pass that same object to UserType_Update.
            return UserType.UserType_GetModel(id);
        }

        #endregion
        /// <summary>
        /// 套组权限判断WebGroup_Id
        /// </summary>
        internal static int UserType_GetWebGroupId(object model)
        {
            // Only reads WebGroup_Id; any comparison against the current group happens in the
            // caller.
            return ((UserTypeInfo)model).WebGroup_Id;
        }
        /// <summary>
        /// 双语判断Language_Id
        /// </summary>
        internal static int UserType_GetLanguageId(object model)
        {
            // Reads Language_Id, the value UserType_SetLanguageId writes; no check is made here.
            return ((UserTypeInfo)model).Language_Id;
        }
        /// <summary>
        /// 修改一个实体
        /// </summary>
        internal static int UserType_Update(object model)
        {
            // Like UserType_Add, this sends the whole UserTypeInfo, so every property changed
            // through the setters since UserType_GetInfo goes into the update.
            return UserType.UserType_Update((UserTypeInfo)model);
        }
        #endregion

        #region 会员信息
        //取出时间
        internal static DateTime GetTimeAdd(object on_time)
        {
            // Casts on_time to string before parsing; how empty or malformed text is handled is
            // decided by Utils.StrToDateTime.
            return Utils.StrToDateTime((string)on_time);
        }
        //获取会员
        internal static object UserPayout_GetInfo(object user_name, int n)
        {
            // n is forwarded unchanged; the returned UserInfo, typed as object, is what the
            // Integral, ConsumeIntegral, Balance and ConsumeMoney helpers below cast back.
            return Data.User.User_GetModel((string)user_name, n);
        }
        //取出订单
        internal static object UserPayout_GetForId(object order_no)
        {
            // Looks up an order by its order-number string; the OrderInfo comes back as object,
            // and UserPayout_OrderID_GetId reads its ID.
            return Data.Order.Order_GetModel_No((string)order_no);
        }
        //积分操作记录
        #region
        //获取订单ID
        internal static int UserPayout_OrderID_GetId(object model)
        {
            // Expects an OrderInfo, not a UserIntegralInfo, even though it shares the UserPayout
            // prefix with the integral-record helpers.
            return ((OrderInfo)model).ID;
        }
        //时间
        internal static void UserPayout_addTime(object model, DateTime addTime)
        {
            ((UserIntegralInfo)model).AddTime = addTime;
        }
        //管理员
        internal static void UserPayout_Admin(object model, object AdminUserName)
        {
            ((UserIntegralInfo)model).AdminuserName = (string)AdminUserName;
        }
        // 来往款项
        internal static void UserPayout_InOut(object model, int inOut)
        {
            ((UserIntegralInfo)model).IncomePayout = inOut;
        }

        //积分
        internal static void UserPayout_Integral(object model, int integral)
        {
            ((UserIntegralInfo)model).Integral = integral;
        }
        //备注
        internal static void UserPayout_Intro(object model, object intro)
        {
            ((UserIntegralInfo)model).Intro = (string)intro;
        }
        //获取ip
        internal static object UserPayout_GetIP()
        {
            // Returns the client IP as object; ip and UserMoneyTomu_ip each cast it back to string
            // when storing it on a record.
            return CMSRequest.GetIP();
        }
        //ip
        internal static void ip(object model, object ip)
        {
            ((UserIntegralInfo)model).IP = (string)ip;
        }
        //是否消费
        internal static void UserPayout_isConsume(object model, bool isconsume)
        {
            ((UserIntegralInfo)model).IsConsume = isconsume;
        }
        #endregion
        //语言
        internal static void UserPayout_Language(object model, int language)
        {
            ((UserIntegralInfo)model).Language_Id = language;
        }
        //用户ID
        internal static void UserPayout_UserId(object model, int userId)
        {
            ((UserIntegralInfo)model).From_ID = userId;
        }
        //操作对象ID
        internal static void UserPayout_User_Id(object model, int User_Id)
        {
            ((UserIntegralInfo)model).User_ID = User_Id;
        }
        /// <summary>
        /// From_ID and User_ID are separate fields: UserPayout_UserId writes its argument into
        /// From_ID, while UserPayout_User_Id writes User_ID, so swapping the two calls swaps which
        /// id lands where.
        /// </summary>
        internal static void UserPayout_WebGroup_Id(object model, int WebGroup_Id)
        {
            ((UserIntegralInfo)model).WebGroup_Id = WebGroup_Id;
        }
        // 添加
        internal static int UserPayout_Add(object model)
        {
            // Passes the UserIntegralInfo filled by the setters above (time, admin, IncomePayout,
            // Integral, Intro, IP, IsConsume, language, ids, group) to
            // UserIntegral.UserIntegral_Add; those setters need to run first.
            return UserIntegral.UserIntegral_Add((UserIntegralInfo)model);
        }
        //获取会员积分
        internal static int UserPayout_GetUserGradeIntegral(object model)
        {
            // Reads the member's current Integral. Together with UserPayout_GetInfo_SetIntegral
            // and UserPayout_GetModel_UpdateInfo, this lets a caller read, change and save the
            // total: for example, read 120, set 90, then pass the UserInfo to User_Update.
            return ((UserInfo)model).Integral;
        }
        //减积分时取出原来积分
        internal static int UserPayout_Integral_SetInfo(object model)
        {
            // Reads the amount on a UserIntegralInfo record, not the member's total, and writes
            // nothing.
            return ((UserIntegralInfo)model).Integral;
        }
        //设置积分
        internal static void UserPayout_GetInfo_SetIntegral(object model, int integral)
        {
            ((UserInfo)model).Integral = integral;
        }

        //修改
        internal static int UserPayout_GetModel_UpdateInfo(object model)
        {
            // The UserInfo setters (Integral, ConsumeIntegral, Balance, ConsumeMoney) change only
            // the object in memory; this call hands it to Data.User.User_Update, so it must come
            // after all of them.
            return Data.User.User_Update((UserInfo)model);
        }
        //获消费积分
        internal static int UserPayout_getconsumeIntegral(object model)
        {
            // ConsumeIntegral is a separate total from Integral; changing one through its setter
            // leaves the other as it was.
            return ((UserInfo)model).ConsumeIntegral;
        }
        internal static void UserPayout_Set_consumeIntegral(object model, int consumeIntegral)
        {
            ((UserInfo)model).ConsumeIntegral = consumeIntegral;
        }
        #region
        //操作金额
        internal static float UserMoneyToMu_FormFloat(object money, float m)
        {
            // Casts money to string and passes it with m to CMSRequest.GetFormFloat; how m is used
            // for a missing or unparsable value is decided there.
            return CMSRequest.GetFormFloat((string)money, m);
        }
        //时间
        internal static void UserMoneyToMu_addTime(object model, DateTime addTime)
        {
            ((UserConsumeInfo)model).AddTime = addTime;
        }
        //管理员
        internal static void UserMoneyToMu_Admin(object model, object AdminUserName)
        {
            ((UserConsumeInfo)model).AdminuserName = (string)AdminUserName;
        }
        //进出账
        internal static void UserMoneyToMu_IO(object model, int io)
        {
            ((UserConsumeInfo)model).IncomePayout = io;
        }
        //操作的金额
        internal static void UserMoneyToMu_Money(object model, float money)
        {
            ((UserConsumeInfo)model).Money = money;
        }

        //类型
        internal static void UserMoneyToMu_MoneyType(object model, int MoneyType)
        {
            ((UserConsumeInfo)model).MoneyType = MoneyType;
        } 
        //银行
        internal static void UserMoneyToMu_Bank(object model, object Bank)
        {
            ((UserConsumeInfo)model).Bank = (string)Bank;
        }
        //备注
        internal static void UserMoneyToMu_Intro(object model, object intro)
        {
            ((UserConsumeInfo)model).Intro = (string)intro;
        }
        //ip
        internal static void UserMoneyTomu_ip(object model, object ip)
        {
            ((UserConsumeInfo)model).IP = (string)ip;
        }
        //是否消费
        internal static void UserMoneyTomu_isConsume(object model, bool isconsume)
        {
            ((UserConsumeInfo)model).IsConsume = isconsume;
        }
        //语言
        internal static void UserMoneyToMu_Language(object model, int language)
        {
            ((UserConsumeInfo)model).Language_Id = language;
        }
        //该记录对象ID
        internal static void UserMoneyToMu_OrderId(object model, int OrderID)
        {
            ((UserConsumeInfo)model).OrderID = OrderID;
        }
        //会员ID
        internal static void UserMoneyToMu_UserId(object model, int userId)
        {
            ((UserConsumeInfo)model).User_ID = userId;
        }
        //管理组ID
        internal static void UserMoneyToMu_WebGroup_Id(object model, int WebGroup_Id)
        {
            ((UserConsumeInfo)model).WebGroup_Id = WebGroup_Id;
        }
        // 添加
        internal static int UserMoneyTomu_Add(object model)
        {
            // Sends the UserConsumeInfo filled by the UserMoneyToMu setters (time, admin,
            // IncomePayout, Money, MoneyType, Bank, Intro, IP, IsConsume, language, OrderID,
            // User_ID, group) to UserConsume.UserConsume_Add; those setters need to run first.
            return UserConsume.UserConsume_Add((UserConsumeInfo)model);
        }
        //获取可提现金额
        internal static float UserMoneyTomu_Balance(object model)
        {
            // Balance is a float, as is Money on the consume record, so any arithmetic between
            // them carries binary floating-point rounding; amounts such as 0.1 are not held
            // exactly.
            return ((UserInfo)model).Balance;
        }
        //操作金额
        internal static float UserMoneyTomu_gmUMI(object model)
        {
            // Reads Money back from a UserConsumeInfo. With UserMoneyTomu_Balance and
            // UserMoneyTomu_setBalance a caller can adjust the balance by the record amount, for
            // example 500 minus 200 set as 300, which stays in memory until
            // UserPayout_GetModel_UpdateInfo passes the UserInfo on.
            return ((UserConsumeInfo)model).Money;
        }
        //设置可提现金额
        internal static void UserMoneyTomu_setBalance(object model, float balance)
        {
            ((UserInfo)model).Balance = balance;
        }
        //获取已消费金额
        internal static float UserMoneyTomu_ConsumeMoney(object model)
        {
            // ConsumeMoney is tracked apart from Balance; updating one through its setter does not
            // touch the other.
            return ((UserInfo)model).ConsumeMoney;
        }
        //设置已消费消费
        internal static void UserMoneyTomu_SetConsumeMoney(object model, float consume)
        {
            ((UserInfo)model).ConsumeMoney = consume;
        }
        

        #endregion
        #endregion
        #region 订单付款方式
        //删除，可批量删除
        internal static int Order_PayInfo_Delete(int id, int is_all, int WebGroup_Id)
        {
            // Order_PayInfo offers only the id and title delete pair, while Order_PayType below
            // also has Used and NoUsed helpers.
            return Data.Order_PayInfo.Order_PayInfo_Delete(id, is_all, WebGroup_Id);
        }
        internal static int Order_PayInfo_Delete(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayInfo.Order_PayInfo_Delete((string)Title, is_all, WebGroup_Id);
        }
        #endregion

        #region 订单付款信息
        //删除，可批量删除
        internal static int Order_PayType_Delete(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_Delete(id, is_all, WebGroup_Id);
        }
        internal static int Order_PayType_Delete(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_Delete((string)Title, is_all, WebGroup_Id);
        }
        //已用
        internal static int Order_PayType_Used(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_Used(id, is_all, WebGroup_Id);
        }
        internal static int Order_PayType_Used(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_Used((string)Title, is_all, WebGroup_Id);
        }
        //未用
        internal static int Order_PayType_NoUsed(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_NoUsed(id, is_all, WebGroup_Id);
        }
        internal static int Order_PayType_NoUsed(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_PayType.Order_PayType_NoUsed((string)Title, is_all, WebGroup_Id);
        }
        #endregion

        #region 订单快递模板
        #region
        internal static int ExpressTemplate_SearchCount(object search)
        {
            // Casts search to string and returns the count from
            // Data.ExpressTemplate.ExpressTemplate_SearchCount unchanged.
            return Data.ExpressTemplate.ExpressTemplate_SearchCount((string)search);
        }
        #endregion
        #region
        internal static int ExpressTemplate_ID(object model)
        {
            return ((ExpressTemplateInfo)model).ID;
        }
        internal static object ExpressTemplate_Name(object model)
        {
            // Returns TemplateName boxed as object; with ExpressTemplate_ID it gives the id and
            // name of one template.
            return ((ExpressTemplateInfo)model).TemplateName;
        }
        internal static int ExpressTemplateInfo_length(object listInfo)
        {
            // listInfo must implement ICollection<ExpressTemplateInfo>, such as a
            // List<ExpressTemplateInfo> or an ExpressTemplateInfo array; a list of another element
            // type throws InvalidCastException.
            return ((ICollection<ExpressTemplateInfo>)listInfo).Count;
        }
        #endregion
        #endregion
        #region 订单发送方式
        internal static int OrderStyle(object info)
        {
            // Returns the order's WebGroup_Id from an OrderInfo.
            return ((OrderInfo)info).WebGroup_Id;
        }
        internal static object OrderStyle_obj(object info)
        {
            // Returns the order's StatusInfo string as object; StatusInfo_Add below replaces that
            // string outright rather than appending to it.
            return ((OrderInfo)info).StatusInfo;
        }
        internal static int root_count(object node)
        {
            // Valid indexes for next_root run from 0 to this count minus one, for example 0 to 2
            // for a count of 3.
            return ((XmlNodeList)node).Count;
        }
        internal static object next_root(object node, int m)
        {
            // m is zero-based; an index outside the list gives null from the XmlNodeList indexer
            // rather than throwing, so the result should be checked before it is used as a node.
            return ((XmlNodeList)node)[m];
        }
        internal static object oldNode1_parentNode_insertBefore(object node, object soureNode, object targetNode)
        {
            // node is the parent: soureNode is placed just before targetNode, or at the end if
            // targetNode is null, and a soureNode already in the tree is moved rather than copied.
            // A targetNode that is not a child of node throws ArgumentException. The inserted node
            // is returned.
            return ((XmlNode)node).InsertBefore((XmlNode)soureNode, (XmlNode)targetNode);
        }
        internal static void StatusInfo_Add(object info, object text)
        {
            ((OrderInfo)info).StatusInfo = (string)text;
        }
        //删除，可批量删除
        internal static int Order_SendInfo_Delete(int id, int is_all, int WebGroup_Id)
        {
            // Order_SendInfo offers only the delete pair, while Order_SendType below adds Used and
            // NoUsed.
            return Data.Order_SendInfo.Order_SendInfo_Delete(id, is_all, WebGroup_Id);
        }
        internal static int Order_SendInfo_Delete(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendInfo.Order_SendInfo_Delete((string)Title, is_all, WebGroup_Id);
        }
        #endregion

        #region 订单快递方式
        //删除，可批量删除
        internal static int Order_SendType_Delete(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_Delete(id, is_all, WebGroup_Id);
        }
        internal static int Order_SendType_Delete(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_Delete((string)Title, is_all, WebGroup_Id);
        }
        //已用
        internal static int Order_SendType_Used(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_Used(id, is_all, WebGroup_Id);
        }
        internal static int Order_SendType_Used(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_Used((string)Title, is_all, WebGroup_Id);
        }
        //未用
        internal static int Order_SendType_NoUsed(int id, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_NoUsed(id, is_all, WebGroup_Id);
        }
        internal static int Order_SendType_NoUsed(object Title, int is_all, int WebGroup_Id)
        {
            return Data.Order_SendType.Order_SendType_NoUsed((string)Title, is_all, WebGroup_Id);
        }
        #endregion

        #region 广告管理
        //删除，可批量删除
        internal static int Ad_Delete(int id, int is_all, int WebGroup_Id)
        {
            return Data.Ad.Ad_Delete(id, is_all, WebGroup_Id);
        }
        internal static int Ad_GetId(object model)
        {
            return ((AdInfo)model).ID;
        }
        //删除，可批量删除
        internal static int Ad_Delete(object name, int is_all, int WebGroup_Id)
        {
            return Data.Ad.Ad_Delete((string)name, is_all, WebGroup_Id);
        }
        #region
        internal static int Ad_SearchCount(object search)
        {
            // Casts search to string and returns the count from Data.Ad.Ad_SearchCount unchanged.
            return Data.Ad.Ad_SearchCount((string)search);
        }
        #endregion
        #region
        //删除，可批量删除
        internal static int AdPlan_Delete(object name, int is_all, int WebGroup_Id)
        {
            // AdPlan has only a name-keyed delete here, while Show and Hide each have id and title
            // overloads.
            return Data.AdPlan.AdPlan_Delete((string)name, is_all, WebGroup_Id);
        }
        //启用
        internal static int AdPlan_Show(int id, int is_all, int WebGroup_Id)
        {
            // Show and Hide take the same arguments and differ only in which Data.AdPlan method
            // they call.
            return Data.AdPlan.AdPlan_Show(id, is_all, WebGroup_Id);
        }
        internal static int AdPlan_Show(object Title, int is_all, int WebGroup_Id)
        {
            return Data.AdPlan.AdPlan_Show((string)Title, is_all, WebGroup_Id);
        }
        //禁用
        internal static int AdPlan_Hide(int id, int is_all, int WebGroup_Id)
        {
            return Data.AdPlan.AdPlan_Hide(id, is_all, WebGroup_Id);
        }
        internal static int AdPlan_Hide(object Title, int is_all, int WebGroup_Id)
        {
            return Data.AdPlan.AdPlan_Hide((string)Title, is_all, WebGroup_Id);
        }
        #endregion
        #endregion

        #region 附件管理
        internal static object Files_GetModel(int id)
        {
            // Returns a FilesInfo as object; Files_Model_FileName changes its FileName in memory
            // only, and this class has no update helper for files.
            return Data.Files.Files_GetModel(id);
        }
        //文件名
        internal static void Files_Model_FileName(object model, object filename)
        {
            ((FilesInfo)model).FileName = (string)filename;
        }

        //套组权限判断
        internal static int Files_Model_WebGroup_Id(object model)
        {
            // Only reads the file's WebGroup_Id; any group comparison happens in the caller.
            return ((FilesInfo)model).WebGroup_Id;
        }
        //删除
        internal static int Files_Delete(int id)
        {
            // Unlike the name overload below, the id overload takes no WebGroup_Id, so no group
            // value reaches Data.Files on this path.
            return Data.Files.Files_Delete(id);
        }
        //删除
        internal static int Files_Delete(object FileName, int WebGroup_Id)
        {
            return Data.Files.Files_Delete((string)FileName, WebGroup_Id);
        }
        #endregion
        #region 文件管理
        internal static object Folder_GetModel(int id)
        {
            // Returns a FolderInfo as object for the caller to change and then pass to
            // Folder_Update.
            return Data.Folder.Folder_GetModel(id);
        }
        //修改一个实体
        internal static int Folder_Update(object model)
        {
            // Casts back to FolderInfo, so passing the object from Files_GetModel here throws
            // InvalidCastException.
            return Data.Folder.Folder_Update((FolderInfo)model);
        }
        //删除
        internal static int Folder_Delete(object name, int WebGroup_Id)
        {
            // Folders are deleted by name and group only; there is no id overload here.
            return Data.Folder.Folder_Delete((string)name, WebGroup_Id);
        }
        #endregion
    }
}
