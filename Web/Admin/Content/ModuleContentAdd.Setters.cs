using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Config;
using Data;
using Entity;
using Plugin;

namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
	{
        internal static void SetContentDescription(Entity.Module_ContentInfo content, string value)
        {
            content.Description = value;
        }

        internal static void SetContentChannelId(Entity.Module_ContentInfo content, int value)
        {
            content.Channel_ID = value;
        }

        internal static void SetContentAboutChannelId(Entity.Module_ContentInfo content, string value)
        {
            content.AboutChannel_ID = value;
        }

        internal static void SetContentAttachment(Entity.Module_ContentInfo content, string value)
        {
            content.Attachment = value;
        }

        internal static bool IsBoxChecked(CheckBox box)
        {
            return box.Checked;
        }

        internal static void SetContentOutUrl(Entity.Module_ContentInfo content, string value)
        {
            content.OutUrl = value;
        }

        internal static void SetContentPageName(Entity.Module_ContentInfo content, string value)
        {
            content.PageName = value;
        }

        internal static void SetContentTemplate(Entity.Module_ContentInfo content, string value)
        {
            content.Template = value;
        }

        internal static void SetContentIsShow(Entity.Module_ContentInfo content, bool value)
        {
            content.IsShow = value;
        }

        internal static bool CheckNormalChar(string value)
        {
            return Common.Utils.IsNormalChar(value);
        }

        internal static string ToUpperText(string value)
        {
            return value.ToUpper();
        }

        internal static bool IsInArray(string value, string[] items)
        {
            return Common.Utils.InArray(value, items);
        }

        internal static int ChannelSearchCount(string where)
        {
            return Data.Channel.Channel_SearchCount(where);
        }

        internal static void SetChannelName(Entity.ChannelInfo channel, string value)
        {
            channel.ChannelName = value;
        }

        internal static void SetChannelIndex(Entity.ChannelInfo channel, string value)
        {
            channel.Index = value;
        }

        internal static void SetChannelParentId(Entity.ChannelInfo channel, int value)
        {
            channel.P_ID = value;
        }

        internal static void SetChannelModuleId(Entity.ChannelInfo channel, int value)
        {
            channel.Module_ID = value;
        }

        internal static void SetChannelDirName(Entity.ChannelInfo channel, string value)
        {
            channel.DirName = value;
        }

        internal static void SetChannelPic(Entity.ChannelInfo channel, string value)
        {
            channel.Pic = value;
        }

        internal static void SetChannelIntro(Entity.ChannelInfo channel, string value)
        {
            channel.Intro = value;
        }

        internal static void SetChannelPageTitle(Entity.ChannelInfo channel, string value)
        {
            channel.PageTitle = value;
        }

        internal static void SetChannelKeywords(Entity.ChannelInfo channel, string value)
        {
            channel.Keywords = value;
        }

        internal static void SetChannelDescription(Entity.ChannelInfo channel, string value)
        {
            channel.Description = value;
        }

        internal static void SetChannelPageType(Entity.ChannelInfo channel, string value)
        {
            channel.PageType = value;
        }

        internal static void SetChannelPageHomeTemplate(Entity.ChannelInfo channel, string value)
        {
            channel.PageHomeTemplate = value;
        }

        internal static void SetChannelPageListTemplate(Entity.ChannelInfo channel, string value)
        {
            channel.PageListTemplate = value;
        }

        internal static void SetChannelPageDetailTemplate(Entity.ChannelInfo channel, string value)
        {
            channel.PageDetailTemplate = value;
        }

        internal static void SetChannelRewriteList(Entity.ChannelInfo channel, string value)
        {
            channel.RewriteList = value;
        }

        internal static void SetChannelRewriteDetail(Entity.ChannelInfo channel, string value)
        {
            channel.RewriteDetail = value;
        }

        internal static void SetChannelHtmlPageCount(Entity.ChannelInfo channel, int value)
        {
            channel.HtmlPageCount = value;
        }

        internal static void SetChannelShowIndex(Entity.ChannelInfo channel, bool value)
        {
            channel.ShowIndex = value;
        }

        internal static void SetChannelShowAbout(Entity.ChannelInfo channel, bool value)
        {
            channel.ShowAbout = value;
        }

        internal static void SetChannelIsShow(Entity.ChannelInfo channel, bool value)
        {
            channel.IsShow = value;
        }

        internal static void SetChannelAddtime(Entity.ChannelInfo channel, DateTime value)
        {
            channel.Addtime = value;
        }

        internal static void SetChannelShowChildren(Entity.ChannelInfo channel, bool value)
        {
            channel.ShowChildren = value;
        }

        internal static void SetChannelAspxHomeFileName(Entity.ChannelInfo channel, string value)
        {
            channel.AspxHomeFileName = value;
        }

        internal static void SetChannelAspxListFileName(Entity.ChannelInfo channel, string value)
        {
            channel.AspxListFileName = value;
        }

        internal static void SetChannelAspxDetailFileName(Entity.ChannelInfo channel, string value)
        {
            channel.AspxDetailFileName = value;
        }

        internal static int ChannelGetMaxOrderId(string where)
        {
            return Data.Channel.Channel_GetMaxOrderID(where);
        }

        internal static void SetChannelOrderId(Entity.ChannelInfo channel, int value)
        {
            channel.Order_ID = value;
        }

        internal static void SetChannelNodePath(Entity.ChannelInfo channel, string value)
        {
            channel.NodePath = value;
        }

        internal static void SetChannelChildCount(Entity.ChannelInfo channel, int value)
        {
            channel.ChildCount = value;
        }

        internal static void SetChannelWebGroupId(Entity.ChannelInfo channel, int value)
        {
            channel.WebGroup_Id = value;
        }

        internal static void SetChannelLanguageId(Entity.ChannelInfo channel, int value)
        {
            channel.Language_Id = value;
        }

        internal static void SetChannelIsSinglePage(Entity.ChannelInfo channel, bool value)
        {
            channel.IsSinglePage = value;
        }

        internal static void SetChannelIsSingleChannel(Entity.ChannelInfo channel, bool value)
        {
            channel.IsSingleChannel = value;
        }

        internal static void SetChannelLastEditTime(Entity.ChannelInfo channel, DateTime value)
        {
            channel.LastEditTime = value;
        }

        internal static int ChannelAdd(Entity.ChannelInfo channel)
        {
            return Data.Channel.Channel_Add(channel);
        }

        internal static void SetChannelId(Entity.ChannelInfo channel, int value)
        {
            channel.ID = value;
        }

        internal static int ChannelUpdate(Entity.ChannelInfo channel)
        {
            return Data.Channel.Channel_Update(channel);
        }

        internal static int GetChannelChildCount(Entity.ChannelInfo channel)
        {
            return channel.ChildCount;
        }

        internal static void UpdateChannelPath(Entity.ChannelInfo channel)
        {
            WebSite.WebSiteDictionary.Update_ChannelPath(channel);
        }

        internal static void UpdateLanguageChannelTree(string language)
        {
            WebSite.WebSiteDictionary.Update_Language_ChannelTree(language);
        }

        internal static void SetContentContentId(Entity.Module_ContentInfo content, int value)
        {
            content.Content_ID = value;
        }

        internal static void SetContentModuleId(Entity.Module_ContentInfo content, int value)
        {
            content.Module_ID = value;
        }

        internal static void SetContentLanguageId(Entity.Module_ContentInfo content, int value)
        {
            content.Language_Id = value;
        }

        internal static void SetContentWebGroupId(Entity.Module_ContentInfo content, int value)
        {
            content.WebGroup_Id = value;
        }

        internal static void SetContentIsSinglePage(Entity.Module_ContentInfo content, bool value)
        {
            content.IsSinglePage = value;
        }

        internal static void SetContentHits(Entity.Module_ContentInfo content, int value)
        {
            content.Hits = value;
        }

        internal static void SetContentAddTime(Entity.Module_ContentInfo content, DateTime value)
        {
            content.AddTime = value;
        }

        internal static int GetChannelOrderId(Entity.ChannelInfo channel)
        {
            return channel.Order_ID;
        }

        internal static void SetContentOrderId(Entity.Module_ContentInfo content, int value)
        {
            content.Order_ID = value;
        }

        internal static int ContentAdd(Entity.Module_ContentInfo content)
        {
            return Data.Module_Content.Module_Content_Add(content);
        }

        internal static void SetContentId(Entity.Module_ContentInfo content, int value)
        {
            content.ID = value;
        }

        internal static bool GetContentIsPic(Entity.Module_ContentInfo content)
        {
            return content.IsPic;
        }

        internal static int ContentUpdate(Entity.Module_ContentInfo content)
        {
            return Data.Module_Content.Module_Content_Update(content);
        }

        internal static bool GetChannelIsSingleChannel(Entity.ChannelInfo channel)
        {
            return channel.IsSingleChannel;
        }

        internal static object GetConfiguredDbType()
        {
            return Config.BaseConfig.GetDbType;
        }

        internal static int ContentSearchCount(string where)
        {
            return Data.Module_Content.Module_Content_SearchCount(where);
        }

        internal static int ContentGetMaxOrderId(string where)
        {
            return Data.Module_Content.Module_Content_GetMaxOrderID(where);
        }

        internal static int ChannelAddItemCount(int channelId)
        {
            return Data.Channel.Channel_AddItemCount(channelId);
        }

        internal static int FieldSearchCount(string where)
        {
            return Data.Module_Field.Module_Field_SearchCount(where);
        }

        internal static bool CheckNumericList(string value)
        {
            return Common.Utils.IsNumericList(value);
        }

        internal static object GetConfiguredTablePrefix()
        {
            return Config.BaseConfig.GetTablePrefix;
        }

        internal static string FormatText(string format, object arg)
        {
            return string.Format(format, arg);
        }

        internal static int ExecuteSql(string sql)
        {
            return Data.DbHelper.ExecuteNonQuery(sql);
        }

        internal static int ContentDelete(string ids, int moduleId, int channelId)
        {
            return Data.Module_Content.Module_Content_Delete(ids, moduleId, channelId);
        }

        internal static int GetValueFieldId(Entity.Module_ValueInfo value)
        {
            return value.Field_ID;
        }

        internal static string GetValueFieldValue(Entity.Module_ValueInfo value)
        {
            return value.Field_Value;
        }

        internal static int ValueDelete(int contentId)
        {
            return Data.Module_Value.Module_Value_Delete(contentId);
        }

        internal static int GetFieldId(Entity.Module_FieldInfo field)
        {
            return field.ID;
        }

        internal static void SetValueChannelId(Entity.Module_ValueInfo value, int channelId)
        {
            value.Channel_ID = channelId;
        }

        internal static void SetValueContentId(Entity.Module_ValueInfo value, int contentId)
        {
            value.Content_ID = contentId;
        }

        internal static void SetValueFieldId(Entity.Module_ValueInfo value, int fieldId)
        {
            value.Field_ID = fieldId;
        }

        internal static void SetValueFieldValue(Entity.Module_ValueInfo value, string fieldValue)
        {
            value.Field_Value = fieldValue;
        }

        internal static object GetFieldFileType(Entity.Module_FieldInfo field)
        {
            return field.FileType;
        }

        internal static int ValueAdd(Entity.Module_ValueInfo value)
        {
            return Data.Module_Value.Module_Value_Add(value);
        }

        internal static int GetValueContentId(Entity.Module_ValueInfo value)
        {
            return value.Content_ID;
        }

        internal static void SetFieldNameContentId(Entity.Module_ValueFieldNameInfo info, int value)
        {
            info.Content_ID = value;
        }

        internal static void SetFieldNameFieldName(Entity.Module_ValueFieldNameInfo info, string value)
        {
            info.FieldName = value;
        }

        internal static void SetFieldNameFieldValue(Entity.Module_ValueFieldNameInfo info, string value)
        {
            info.FieldValue = value;
        }

        internal static int GetFieldLanguageId(Entity.Module_FieldInfo field)
        {
            return field.Language_ID;
        }

        internal static void SetFieldNameLanguageId(Entity.Module_ValueFieldNameInfo info, int value)
        {
            info.Language_Id = value;
        }

        internal static int GetFieldModuleId(Entity.Module_FieldInfo field)
        {
            return field.Module_ID;
        }

        internal static void SetFieldNameModuleId(Entity.Module_ValueFieldNameInfo info, int value)
        {
            info.Module_ID = value;
        }

        internal static int PriceDelete(int contentId)
        {
            return Data.Module_Price.Module_Price_Delete(contentId);
        }

        internal static void SetUserTypeId(Entity.UserTypeInfo userType, int value)
        {
            userType.ID = value;
        }

        internal static void SetPriceChannelId(Entity.Module_PriceInfo price, int value)
        {
            price.Channel_ID = value;
        }

        internal static void SetPriceContentId(Entity.Module_PriceInfo price, int value)
        {
            price.Content_ID = value;
        }

        internal static void SetPriceValue(Entity.Module_PriceInfo price, float value)
        {
            price.Price = value;
        }

        internal static void SetPriceUserTypeId(Entity.Module_PriceInfo price, int value)
        {
            price.UserType_ID = value;
        }

        internal static int PriceAdd(Entity.Module_PriceInfo price)
        {
            return Data.Module_Price.Module_Price_Add(price);
        }
    }
}
