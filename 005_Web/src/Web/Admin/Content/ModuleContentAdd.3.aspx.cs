using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Text;
using Entity;
using Common;

namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {
        /// <param name="files_add_list">新增文件</param>
        /// <param name="files_del_list">删除文件</param>
        protected void SaveValue(int content_id, ChannelInfo channelmodel_v, ref ArrayList files_add_list, ref ArrayList files_del_list, ref bool ispic, ref Entity.Module_ContentInfo modulecontent)
        {
            if (channelmodel_v != null)
            {
                int fieldcount = GetFieldCount("Module_Id=" + channelmodel_v.Module_Id);
                IList<Entity.Module_ValueInfo> valuelist = Data.Module_Value.Module_Value_Search_IList(fieldcount, fieldcount, 1, "ContentId=" + content_id, "*", "order by id ASC");
                Dictionary<int, string> exfield = new Dictionary<int, string>();
                foreach (Entity.Module_ValueInfo valmodel in valuelist)
                {
                    if (!exfield.ContainsKey(valmodel.ExField))
                    {
                        exfield.Add(valmodel.ExField, valmodel.FieldValue);
                    }
                }
                IList<Entity.Module_ValueFieldNameInfo> ValueFieldNameList = new List<Entity.Module_ValueFieldNameInfo>();//需要保存的数据
                DeleteContentValue(content_id);

                IList<Entity.Module_FieldInfo> Fieldlist = WebSite.WebSiteDictionary.GetModuleFieldsList(channelmodel_v.Module_Id);
                foreach (Entity.Module_FieldInfo fieldmodel in Fieldlist)
                {
                    if (fieldmodel.ID > 1000000)
                    {
                        continue;
                    }
                    Entity.Module_ValueInfo valuemodel = new Entity.Module_ValueInfo();
                    valuemodel.ChannelId = channelmodel_v.ID;
                    valuemodel.ContentId = content_id;
                    valuemodel.ExField = fieldmodel.ID;

                    if (fieldmodel.FieldType == "Unit")
                    {
                        valuemodel.FieldValue = CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName).Replace(",", "");
                    }
                    else
                    {
                        valuemodel.FieldValue = CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName);
                    }

                    if (fieldmodel.FieldType == "File" || fieldmodel.FieldType == "Picture" || fieldmodel.FieldType == "MultipleAssets")
                    {
                        //file check
                        if (exfield.ContainsKey(fieldmodel.ID))
                        {
                            CheckFilesAddOrDel(GetFilePathList(exfield[fieldmodel.ID]), GetFilePathList(valuemodel.FieldValue), ref files_add_list, ref files_del_list);
                        }
                        else
                        {
                            CheckFilesAddOrDel("", GetFilePathList(valuemodel.FieldValue), ref files_add_list, ref files_del_list);
                        }
                    }
                    if (fieldmodel.FieldType == "Option")
                    {
                        valuemodel.FieldValue = Filter_Attachment(valuemodel.FieldValue);
                    }
                    if (fieldmodel.FieldType == "Assets")//资源库
                    {
                        if (!string.IsNullOrEmpty(valuemodel.FieldValue))
                        {
                            ispic = true;
                        }
                    }
                    if (fieldmodel.FieldType == "Content")
                    {
                        if (CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName + "_RemotImg") == "1")
                        {
                            valuemodel.FieldValue = RemotImg(valuemodel.FieldValue);
                        }
                        if (exfield.ContainsKey(fieldmodel.ID))
                        {
                            CheckContentFilesAddOrDel(exfield[fieldmodel.ID], valuemodel.FieldValue, ref files_add_list, ref files_del_list);
                        }
                        if (HasImage(valuemodel.FieldValue))
                        {
                            ispic = true;
                        }
                        valuemodel.FieldValue = FilterDownFiles(valuemodel.FieldValue);
                    }
                    valuemodel.Save();

                    ValueFieldNameList.Add(new Entity.Module_ValueFieldNameInfo { Id = valuemodel.Id, FieldName = fieldmodel.FieldName, FieldValue = valuemodel.FieldValue, FieldExplain = fieldmodel.FieldExplain, FieldType = fieldmodel.FieldType });
                }
                modulecontent.Valuelist = ValueFieldNameList;
            }
        }

        /// <summary>
        /// 保存会员 价格组付费价格
        /// </summary>
        protected void SavePrice(Entity.Module_ContentInfo modulecontent, int module_id, bool isedit)
        {
            Entity.ModuleInfo modulemodel = ((Entity.ModuleInfo)Data.Module.Module_GetModel(module_id));
            //如果启用价格时
            if (modulemodel.IsPrice != "0")
            {
                if (isedit)
                {
                    DeleteContentPrice(modulecontent.Id);
                }
                IList<Entity.UserTypeInfo> usertypelist = Data.UserType.UserType_Search_IList(100, 100, 1, "WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "*", "ORDER BY TYPE_ID DESC");
                Entity.UserTypeInfo usertypemodelall = new Entity.UserTypeInfo();
                usertypemodelall.ID = 0;
                usertypelist.Add(usertypemodelall);
                foreach (Entity.UserTypeInfo usertypemodel in usertypelist)
                {
                    Entity.Module_PriceInfo pricemodel = new Entity.Module_PriceInfo();
                    pricemodel.Channel_ID = modulecontent.Channel_ID;
                    pricemodel.Id = modulecontent.Id;
                    pricemodel.Price = CMSRequest.GetFloat("Module_Price_" + usertypemodel.ID, 0f);
                    pricemodel.UserType_Id = usertypemodel.ID;
                    if (pricemodel.Price > 0)
                    {
                        pricemodel.Save();
                    }
                }
            }
        }
    }
}
