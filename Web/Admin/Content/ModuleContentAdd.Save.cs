/*
 * Saves a content item's custom field values and its member-type prices from the posted form.
 * SaveValue reads the item's old field values and then deletes them. It rebuilds one value row per
 * module field from the request field named "Module_Field_" plus the field name. Along the way it
 * compares old and new file references to fill the caller's add and delete lists, sets the picture
 * flag, and gives the saved name/value pairs to the content object. SavePrice runs only for
 * "product" modules.
 */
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
            // When channelmodel_v is null, nothing is saved and modulecontent.Valuelist is left as
            // it was.
            if (channelmodel_v != null)
            {
                int fieldcount = GetFieldCount("Module_ID=" + channelmodel_v.Module_ID);
                // The field count is used as the page size so that one page can hold a row for
                // every field. The old values are read before DeleteContentValue removes them, so
                // the file comparisons below still see them.
                IList<Entity.Module_ValueInfo> valuelist = Data.Module_Value.Module_Value_Search_IList(fieldcount, fieldcount, 1, "Content_ID=" + content_id, "ID", "ASC");
                Dictionary<int, string> exfield = new Dictionary<int, string>();
                foreach (Entity.Module_ValueInfo valmodel in valuelist)
                {
                    // If several old rows share a Field_ID, only the first in ascending ID order
                    // is kept.
                    if (!exfield.ContainsKey(valmodel.Field_ID))
                    {
                        exfield.Add(valmodel.Field_ID, valmodel.Field_Value);
                    }
                }
                IList<Entity.Module_ValueFieldNameInfo> ValueFieldNameList = new List<Entity.Module_ValueFieldNameInfo>();//需要保存的数据
                DeleteContentValue(content_id);

                IList<Entity.Module_FieldInfo> Fieldlist = WebSite.WebSiteDictionary.GetModuleFieldsList(channelmodel_v.Module_ID);
                foreach (Entity.Module_FieldInfo fieldmodel in Fieldlist)
                {
                    // Fields with an ID above 1000000 get no value row and no Valuelist entry.
                    if (fieldmodel.ID > 1000000)
                    {
                        continue;
                    }
                    Entity.Module_ValueInfo valuemodel = new Entity.Module_ValueInfo();
                    valuemodel.Channel_ID = channelmodel_v.ID;
                    valuemodel.Content_ID = content_id;
                    valuemodel.Field_ID = fieldmodel.ID;

                    if (fieldmodel.FieldType == "Unit")
                    {
                        // Unit values have their commas removed, so a posted "1,200" is stored as
                        // "1200".
                        valuemodel.Field_Value = CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName).Replace(",", "");
                    }
                    else
                    {
                        valuemodel.Field_Value = CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName);
                    }

                    if (fieldmodel.FieldType == "File" || fieldmodel.FieldType == "Image" || fieldmodel.FieldType == "Flash" || fieldmodel.FieldType == "Media")
                    {
                        //file check
                        if (exfield.ContainsKey(fieldmodel.ID))
                        {
                            // The file paths in the old and new values are compared, and the added
                            // and removed files are recorded in the caller's lists.
                            CheckFilesAddOrDel(GetFilePathList(exfield[fieldmodel.ID]), GetFilePathList(valuemodel.Field_Value), ref files_add_list, ref files_del_list);
                        }
                        else
                        {
                            // There is no earlier value, so an empty string stands as the old side
                            // and every new path counts as added.
                            CheckFilesAddOrDel("", GetFilePathList(valuemodel.Field_Value), ref files_add_list, ref files_del_list);
                        }
                    }
                    if (fieldmodel.FieldType == "Option")
                    {
                        valuemodel.Field_Value = Filter_Attachment(valuemodel.Field_Value);
                    }
                    if (fieldmodel.FieldType == "Image")//图片
                    {
                        if (!string.IsNullOrEmpty(valuemodel.Field_Value))
                        {
                            // ispic is only ever set to true here and never reset, so when no
                            // image is found the caller's starting value stays.
                            ispic = true;
                        }
                    }
                    if (fieldmodel.FieldType == "Content")
                    {
                        // Remote images are processed only when the companion field "_RemotImg" is
                        // posted as "1". This happens before the file comparison, so the
                        // comparison sees the processed text.
                        if (CMSRequest.GetString("Module_Field_" + fieldmodel.FieldName + "_RemotImg") == "1")
                        {
                            valuemodel.Field_Value = RemotImg(valuemodel.Field_Value);
                        }
                        if (exfield.ContainsKey(fieldmodel.ID))
                        {
                            CheckContentFilesAddOrDel(exfield[fieldmodel.ID], valuemodel.Field_Value, ref files_add_list, ref files_del_list);
                        }
                        else
                        {
                            CheckContentFilesAddOrDel("", valuemodel.Field_Value, ref files_add_list, ref files_del_list);
                        }
                        if (HasImage(valuemodel.Field_Value))
                        {
                            ispic = true;
                        }
                        // FilterDownFiles runs after the file comparison and the image check, so
                        // those use the unfiltered text while the stored value is the filtered
                        // one.
                        valuemodel.Field_Value = FilterDownFiles(valuemodel.Field_Value);
                    }
                    Data.Module_Value.Module_Value_Add(valuemodel);

                    // Valuelist gets the value exactly as it was stored, after all the filtering
                    // above.
                    ValueFieldNameList.Add(new Entity.Module_ValueFieldNameInfo { Content_ID = content_id, Module_ID = channelmodel_v.Module_ID, Language_Id = channelmodel_v.Language_Id, FieldName = fieldmodel.FieldName, FieldValue = valuemodel.Field_Value });
                }
                modulecontent.Valuelist = ValueFieldNameList;
            }
        }

        /// <summary>
        /// 保存会员 价格组付费价格
        /// </summary>
        protected void SavePrice(Entity.Module_ContentInfo modulecontent, int module_id, bool isedit)
        {
            Entity.ModuleInfo modulemodel = Data.Module.Module_GetModel(module_id);
            //如果启用价格时
            if (modulemodel.ModuleType == "product")
            {
                if (isedit)
                {
                    // On edit, the existing prices are removed first so the rows re-added below do
                    // not pile up beside the old ones.
                    DeleteContentPrice(modulecontent.ID);
                }
                // Reads up to 100 user types of the current web group.
                IList<Entity.UserTypeInfo> usertypelist = Data.UserType.UserType_Search_IList(100, 100, 1, "WebGroup_Id=" + ManageBasePage.Get_WebGroupId(), "ID", "DESC");
                // An extra entry with ID 0 reads "Module_Price_0". That is a price row not tied to
                // any listed user type.
                Entity.UserTypeInfo usertypemodelall = new Entity.UserTypeInfo();
                usertypemodelall.ID = 0;
                usertypelist.Add(usertypemodelall);
                foreach (Entity.UserTypeInfo usertypemodel in usertypelist)
                {
                    Entity.Module_PriceInfo pricemodel = new Entity.Module_PriceInfo();
                    pricemodel.Channel_ID = modulecontent.Channel_ID;
                    pricemodel.Content_ID = modulecontent.ID;
                    pricemodel.Price = CMSRequest.GetFloat("Module_Price_" + usertypemodel.ID, 0f);
                    pricemodel.UserType_ID = usertypemodel.ID;
                    // Missing prices default to 0f and are skipped like any price at or below
                    // zero. So on edit, clearing a price removes its row.
                    if (pricemodel.Price > 0)
                    {
                        Data.Module_Price.Module_Price_Add(pricemodel);
                    }
                }
            }
        }
    }
}
