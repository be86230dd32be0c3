using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Common;
using Config;
using Data;
using Entity;
using Plugin.Orders;
using WebSite;

namespace Web.Admin
{
    public partial class Action : IRequiresSessionState, IHttpHandler
    {
        internal static void SetPayInfoOrderPrice(object e, float n) =>
            ((Order_PayInfoInfo)e).Order_Price = n;
        internal static void SetPayInfoPayBrank(object e, object n) =>
            ((Order_PayInfoInfo)e).PayBrank = (string)n;
        internal static void SetPayInfoPayCardNo(object e, object n) =>
            ((Order_PayInfoInfo)e).PayCardNo = (string)n;
        internal static void SetPayInfoPayContent(object e, object n) =>
            ((Order_PayInfoInfo)e).PayContent = (string)n;
        internal static void SetPayInfoPaySn(object e, object n) =>
            ((Order_PayInfoInfo)e).PaySn = (string)n;
        internal static void SetPayInfoPayTime(object e, DateTime n) =>
            ((Order_PayInfoInfo)e).PayTime = n;
        internal static void SetPayInfoPayType(object e, object n) =>
            ((Order_PayInfoInfo)e).PayType = (string)n;
        internal static int GetOrderUserId(object e) =>
            ((OrderInfo)e).User_Id;
        internal static void SetPayInfoUserId(object e, int n) =>
            ((Order_PayInfoInfo)e).User_Id = n;
        internal static void SetPayInfoWebGroupId(object e, int n) =>
            ((Order_PayInfoInfo)e).WebGroup_Id = n;
        internal static int AddPayInfo(object e) =>
            Order_PayInfo.Order_PayInfo_Add((Order_PayInfoInfo)e);
        internal static void SetOrderStatus(object e, int n) =>
            ((OrderInfo)e).Status = n;
        internal static void SetOrderIsPay(object e, bool n) =>
            ((OrderInfo)e).IsPay = n;
        internal static int UpdateOrder(object e) =>
            Data.Order.Order_Update((OrderInfo)e);
        internal static bool GetOrderIsPay(object e) =>
            ((OrderInfo)e).IsPay;
        internal static void SetSendInfoAddtime(object e, DateTime n) =>
            ((Order_SendInfoInfo)e).Addtime = n;
        internal static void SetSendInfoAdminUserName(object e, object n) =>
            ((Order_SendInfoInfo)e).AdminUserName = (string)n;
        internal static void SetSendInfoLanguageId(object e, int n) =>
            ((Order_SendInfoInfo)e).Language_Id = n;
        internal static void SetSendInfoOrderId(object e, int n) =>
            ((Order_SendInfoInfo)e).Order_Id = n;
        internal static void SetSendInfoOrderNo(object e, object n) =>
            ((Order_SendInfoInfo)e).Order_No = (string)n;
        internal static int GetOrderExpressPrice(object e) =>
            ((OrderInfo)e).ExpressPrice;
        internal static void SetSendInfoExpressPrice(object e, int n) =>
            ((Order_SendInfoInfo)e).Express_Price = n;
        internal static void SetSendInfoExpressCompany(object e, object n) =>
            ((Order_SendInfoInfo)e).ExpressCompany = (string)n;
        internal static void SetSendInfoSendContent(object e, object n) =>
            ((Order_SendInfoInfo)e).SendContent = (string)n;
        internal static void SetSendInfoSendNo(object e, object n) =>
            ((Order_SendInfoInfo)e).SendNo = (string)n;
        internal static void SetSendInfoSendTime(object e, DateTime n) =>
            ((Order_SendInfoInfo)e).SendTime = n;
        internal static void SetSendInfoSendType(object e, object n) =>
            ((Order_SendInfoInfo)e).SendType = (string)n;
        internal static void SetSendInfoUserId(object e, int n) =>
            ((Order_SendInfoInfo)e).User_Id = n;
        internal static void SetSendInfoWebGroupId(object e, int n) =>
            ((Order_SendInfoInfo)e).WebGroup_Id = n;
        internal static int AddSendInfo(object e) =>
            Order_SendInfo.Order_SendInfo_Add((Order_SendInfoInfo)e);
        internal static int GetOrderPayTypeId(object e) =>
            ((OrderInfo)e).PayTypeID;
        internal static object GetPayTypeModel(int e) =>
            Order_PayType.Order_PayType_GetModel(e);
        internal static object GetPayTypeVersion(object e) =>
            ((Order_PayTypeInfo)e).PayVersion;
        internal static object GetBinDirectory() =>
            HttpRuntime.BinDirectory;
        internal static object LoadAssemblyFrom(object e) =>
            Assembly.LoadFrom((string)e);
        internal static Type GetAssemblyType(object e, object n, bool o, bool t) =>
            ((Assembly)e).GetType((string)n, o, t);
        internal static object CreateTypeInstance(Type e) =>
            Activator.CreateInstance(e);
        internal static bool SendOrderGoods(object e, object n, object o, object t, object x) =>
            ((IOrderOperate)e).SendGoods((OrderInfo)n, (VisitWebInfo)o, (Order_SendInfoInfo)t, (Order_PayTypeInfo)x);
        internal static void SetOrderIsSend(object e, bool n) =>
            ((OrderInfo)e).IsSend = n;
        internal static bool GetOrderIsSend(object e) =>
            ((OrderInfo)e).IsSend;
        internal static object GetAdminDiyHeadMain(object e) =>
            ((AdminUserInfo)e).DiyHeadMain;
        internal static void SetAdminDiyHeadMain(object e, object n) =>
            ((AdminUserInfo)e).DiyHeadMain = (string)n;
        internal static int UpdateAdminUser(object e) =>
            AdminUser.AdminUser_Update((AdminUserInfo)e);
        internal static object GetContentModel(int e) =>
            Module_Content.Module_Content_GetModel(e);
        internal static int GetContentWebGroupId(object e) =>
            ((Module_ContentInfo)e).WebGroup_Id;
        internal static int GetContentLanguageId(object e) =>
            ((Module_ContentInfo)e).Language_Id;
        internal static void DeleteDetailHtml(int e, object n) =>
            WebAction.DelDetailHtml(e, (Module_ContentInfo)n);
        internal static int DeleteValueById(int e) =>
            Module_Value.Module_Value_Delete(e);
        internal static bool GetContentIsSinglePage(object e) =>
            ((Module_ContentInfo)e).IsSinglePage;
        internal static int GetContentChannelId(object e) =>
            ((Module_ContentInfo)e).Channel_ID;
        internal static int DeleteContentById(int e) =>
            Module_Content.Module_Content_Delete(e);
        internal static int DecreaseChannelItemCount(int e) =>
            Data.Channel.Channel_DelItemCount(e);
        internal static int DeleteValues(object e) =>
            Module_Value.Module_Value_Delete((string)e);
        internal static int DeleteContents(object e, int n, int o) =>
            Module_Content.Module_Content_Delete((string)e, n, o);
        internal static int DeleteChannels(object e, int n, int o) =>
            Data.Channel.Channel_Delete((string)e, n, o);
        internal static void StartThread(object e, object n) =>
            ((System.Threading.Thread)e).Start(n);
        internal static object GetFileCidList(object e) =>
            ((FilesInfo)e).CIDList;
        internal static object RegReplace(object e, object n, object o) =>
            Utils.RegReplaceString((string)e, (string)n, (string)o);
        internal static void SetFileCidList(object e, object n) =>
            ((FilesInfo)e).CIDList = (string)n;
        internal static int UpdateFile(object e) =>
            Files.Files_Update((FilesInfo)e);
        internal static int CountModules(object e) =>
            Data.Module.Module_SearchCount((string)e);
        internal static int GetModuleId(object e) =>
            ((ModuleInfo)e).ID;
        internal static void ClearList(object e) =>
            ((ArrayList)e).Clear();
        internal static int GetFieldId(object e) =>
            ((Module_FieldInfo)e).ID;
        internal static int GetFieldModuleId(object e) =>
            ((Module_FieldInfo)e).Module_ID;
        internal static int DeleteFields(object e) =>
            Module_Field.Module_Field_Delete((string)e);
        internal static int DeleteFieldValues(object e) =>
            Module_Value.Module_Value_Delete_Field((string)e);
        internal static bool ResetModuleFields(int e) =>
            WebSiteDictionary.ResetModuleFieldsList(e);
        internal static object GetFieldName(object e) =>
            ((Module_FieldInfo)e).FieldName;
        internal static object GetModuleShowField(object e) =>
            ((ModuleInfo)e).ShowField;
        internal static void SetModuleShowField(object e, object n) =>
            ((ModuleInfo)e).ShowField = (string)n;
        internal static int UpdateModule(object e) =>
            Data.Module.Module_Update((ModuleInfo)e);
        internal static bool IsInteger(object e) =>
            Utils.IsInt((string)e);
        internal static int ShowFields(object e, int n, int o) =>
            Module_Field.Module_Field_Show((string)e, n, o);
        internal static int HideFields(object e, int n, int o) =>
            Module_Field.Module_Field_NoShow((string)e, n, o);
        internal static int SetFieldsUsedTag(object e, int n, int o) =>
            Module_Field.Module_Field_UsedTag((string)e, n, o);
        internal static object GetListEnumerator(object e) =>
            ((ArrayList)e).GetEnumerator();
        internal static object GetModuleContentXml(object e) =>
            ((ModuleInfo)e).ContentXml;
        internal static void LoadXml(object e, object n) =>
           ((XmlDocument)e).LoadXml((string)n);
        internal static object SelectNodes(object e, object n) =>
            ((XmlNode)e).SelectNodes((string)n);
        internal static object GetNodeEnumerator(object e) =>
            ((XmlNodeList)e).GetEnumerator();
        internal static object GetSingleNodeValue(object e, object n, object o) =>
            ((XmlDocumentExtender)e).GetSingleNodeValue((XmlNode)n, (string)o);
        internal static object SelectSingleNode(object e, object n) =>
            ((XmlNode)e).SelectSingleNode((string)n);
        internal static void SetInnerText(object e, object n) =>
            ((XmlNode)e).InnerText = (string)n;
        internal static object CreateElement(object e, object n) =>
            ((XmlDocument)e).CreateElement((string)n);
        internal static object AppendChild(object e, object n) =>
            ((XmlNode)e).AppendChild((XmlNode)n);
        internal static object GetOuterXml(object e) =>
            ((XmlNode)e).OuterXml;
        internal static void SetModuleContentXml(object e, object n) =>
            ((ModuleInfo)e).ContentXml = (string)n;
        internal static object GetModuleModel(int e) =>
            Data.Module.Module_GetModel(e);
        internal static int GetModuleWebGroupId(object e) =>
            ((ModuleInfo)e).WebGroup_Id;
        internal static int GetModuleLanguageId(object e) =>
            ((ModuleInfo)e).Language_Id;
        internal static int CountFields(object e) =>
            Module_Field.Module_Field_SearchCount((string)e);
        internal static int GetStringListCount(object e) =>
            ((List<string>)e).Count;
        internal static int DeleteModule(int e) =>
            Data.Module.Module_Delete(e);
        internal static int OpenModule(int e, int n, int o) =>
            Data.Module.Module_Open(e, n, o);
        internal static int OpenModules(object e, int n, int o) =>
            Data.Module.Module_Open((string)e, n, o);
        internal static int CloseModule(int e, int n, int o) =>
            Data.Module.Module_NoOpen(e, n, o);
        internal static int CloseModules(object e, int n, int o) =>
            Data.Module.Module_NoOpen((string)e, n, o);
        internal static object GetModuleName(object e) =>
            ((ModuleInfo)e).Module_Name;
        internal static bool IsIntegerArray(object e) =>
            Utils.IsIntArray((string[])e);
        internal static DateTime ToDateTime(object e) =>
            Utils.ObjectToDateTime(e);
        internal static bool ToBool(object e, bool n) =>
            Utils.ObjectToBool(e, n);
        internal static object GetChannelRewriteDetail(object e) =>
            ((ChannelInfo)e).RewriteDetail;
        internal static object GetChannelAspxHomeFileName(object e) =>
            ((ChannelInfo)e).AspxHomeFileName;
        internal static object GetChannelPageType(object e) =>
            ((ChannelInfo)e).PageType;
        internal static int CloseUser(int e, int n) =>
            Data.User.User_Close(e, n);
        internal static int CloseUsers(object e, int n) =>
            Data.User.User_Close((string)e, n);
        internal static int OpenUser(int e, int n) =>
            Data.User.User_Open(e, n);
        internal static int OpenUsers(object e, int n) =>
            Data.User.User_Open((string)e, n);
        internal static int GagUser(int e, int n) =>
            Data.User.User_Gag(e, n);
        internal static int GagUsers(object e, int n) =>
            Data.User.User_Gag((string)e, n);
        internal static int UngagUser(int e, int n) =>
            Data.User.User_NoGag(e, n);
        internal static int UngagUsers(object e, int n) =>
            Data.User.User_NoGag((string)e, n);
        internal static int ActivateUser(int e, int n) =>
            Data.User.User_Act(e, n);
    }
}
