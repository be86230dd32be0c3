/*
 * Imports a template's seed data for a newly added language and web group. It reads a series of
 * XML resource files from a data folder under the template, turns each record element into an
 * entity, and inserts it through the matching BLL class. The sections run in a fixed order because
 * later ones look up Ids made by earlier ones: the module section fills a map from module Unique
 * to new Id, and a map from module Id to fields by name, which forms, channels and content then
 * use. Channels are read twice, and site settings go to ImportSetting last.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Entity;
using BLL;
using Common;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using Plugin.File;
using System.Data.SqlClient;
using Plugin.Excel;
namespace Web.Admin.Sys
{
    public partial class LanguageAdd : ManageBasePage
    {
        #region 添加语言版本初始化数据
        /// <summary>
        /// Takes the template folder name, the data sub-folder name, the language and web group Ids
        /// stamped on every row, and an existing index channel that is edited in place rather than
        /// created. It returns nothing. Results show only as database rows and as WriteLog entries
        /// for records that failed. Each record has its own try/catch, so a bad record is logged
        /// and skipped, and rows already inserted before it stay in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void InsertData(string folder, string datafolder, int language_id, int webgroup_id,ChannelInfo channelindexmodel)
        {
            // folder becomes an application-relative path; for example "blue" turns into
            // "~/Template/blue". This same value is later passed to CopyResource for channel
            // images, so it must keep this form from here on.
            folder = "~/Template/" + folder;
            // An empty data folder name ends the method before anything is imported, site settings
            // included.
            if (datafolder == "")
            {
                return;
            }
            // MapPath turns the virtual path into a physical directory. For example, folder "blue"
            // and datafolder "data" map "~/Template/blue/data/" to the site's directory on disk,
            // and every resource file name below is appended to that result.
            datafolder = Server.MapPath(folder + "/" + datafolder + "/");
            // A missing directory also ends the import with nothing written.
            if (!Directory.Exists(datafolder))
            {
                return;
            }
            // One document object serves every section, and each Load replaces its contents.
            // nodelist is likewise reassigned per section, so the channel section's second pass
            // depends on no Load or reassignment happening between its two loops.
            XmlDocumentExtender xder = new XmlDocumentExtender();
            XmlNodeList nodelist;

            //广告
            if (File.Exists(datafolder + "/cls_wwwtype.resources"))
            {
                // Each section runs only if its file exists; a missing file just skips that kind
                // of entity without a log entry.
                xder.Load(datafolder + "/cls_wwwtype.resources");
                nodelist = xder.SelectNodes("cls_Wwwtype57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        // The ad plan is built from the element's text plus fixed values, and
                        // inserted before its ads are read.
                        AdPlanInfo model = new AdPlanInfo();
                        model.AddTime = DateTime.Now;
                        model.Title = xder.InnerText(node, "cls_Wwwtype3");
                        model.Unique = xder.InnerText(node, "cls_Wwwtype7");
                        // The plan's start and end come from these literal dates, not from the
                        // file, and IsUse is forced to true for every imported plan.
                        model.BeginTime = Convert.ToDateTime("2000-01-01");
                        model.Remark = xder.InnerText(node, "cls_Wwwtype8");
                        model.IsUse = true;
                        model.Language_Id = language_id;
                        model.EndTime = Convert.ToDateTime("2099-12-31");
                        model.WebGroup_Id = webgroup_id;
                        // Insert returns the new row's Id, which each nested ad below receives as
                        // AdPlan_Id. If this insert throws, the outer catch skips the plan and all
                        // its ads.
                        model.Id = AdPlanBLL.Insert(model);
                        //广告内容
                        XmlNodeList xm_nodelist = node.SelectNodes("cls_Wwwtype20");
                        // Ads are child elements of the current plan element, so each belongs only
                        // to the plan read in this iteration.
                        foreach (XmlNode xm_node in xm_nodelist)
                        {
                            // Inner try: one bad ad is logged and skipped while the other ads of
                            // the same plan still go in.
                            try
                            {
                                AdInfo xm_modle = new AdInfo();
                                xm_modle.AddTime = DateTime.Now;
                                xm_modle.Title = xder.InnerText(xm_node, "cls_Wwwtype21");
                                xm_modle.Text = xder.InnerText(xm_node, "cls_Wwwtype22");
                                // Convert.ToInt32 throws on text that is not a plain integer, such
                                // as "" or "120px". That sends the whole ad to the catch below, so
                                // width, height and sort must be whole numbers in the file.
                                xm_modle.Width = Convert.ToInt32(xder.InnerText(xm_node, "cls_Wwwtype24"));
                                // Hits starts at zero for every imported ad.
                                xm_modle.Hits = 0;
                                xm_modle.Image = xder.InnerText(xm_node, "cls_Wwwtype25");
                                xm_modle.Language_Id = language_id;
                                xm_modle.Url = xder.InnerText(xm_node, "cls_Wwwtype26");
                                xm_modle.Javascript = xder.InnerText(xm_node, "cls_Wwwtype23");
                                xm_modle.Height = Convert.ToInt32(xder.InnerText(xm_node, "cls_Wwwtype27"));
                                xm_modle.AdPlan_Id = model.Id;
                                xm_modle.WebGroup_Id = webgroup_id;
                                xm_modle.Sort = Convert.ToInt32(xder.InnerText(xm_node, "cls_Wwwtype28"));
                                AdBLL.Insert(xm_modle);
                            }
                            catch (Exception exp)
                            {
                                // WriteLog gets the page's string form and the full exception
                                // text; the loop then continues with the next ad.
                                this.WriteLog(this.ToString(), exp.ToString());
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //会员组
            if (File.Exists(datafolder + "/cls_usergroup.resources"))
            {
                // Each matching element becomes one user group with no nested records.
                xder.Load(datafolder + "/cls_usergroup.resources");
                nodelist = xder.SelectNodes("cls_UserGroup57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        UserGroupInfo model = new UserGroupInfo();
                        model.AddTime = DateTime.Now;
                        model.Title = xder.InnerText(node, "cls_UserGroup1");
                        model.Remark = xder.InnerText(node, "cls_UserGroup2");
                        // If Integral is not an integer the whole group is skipped; no default is
                        // filled in.
                        model.Integral = Convert.ToInt32(xder.InnerText(node, "cls_UserGroup3"));
                        model.IsUse = true;
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = UserGroupBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //配送方式
            if (File.Exists(datafolder + "/cls_sendtype.resources"))
            {
                // Each matching element becomes one delivery method.
                xder.Load(datafolder + "/cls_sendtype.resources");
                nodelist = xder.SelectNodes("cls_SendType57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        Order_SendTypeInfo model = new Order_SendTypeInfo();
                        model.AddTime = DateTime.Now;
                        model.Title = xder.InnerText(node, "cls_SendType3");
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls_SendType4"));
                        // The second argument to Utils.StrToBool is the fallback for text that is
                        // not a boolean. Both flags here fall back to false.
                        model.IsDefault = Utils.StrToBool(xder.InnerText(node, "cls_SendType5"), false);
                        model.IsUse = true;
                        model.IsCod = Utils.StrToBool(xder.InnerText(node, "cls_SendType6"), false);
                        // Weight and both prices go through Convert.ToInt32, so a value such as
                        // "12.5" throws and drops the whole record. Fee in the payment section is
                        // parsed with Convert.ToDecimal instead.
                        model.FirstWeight = Convert.ToInt32(xder.InnerText(node, "cls_SendType7"));
                        model.FirstPrice = Convert.ToInt32(xder.InnerText(node, "cls_SendType8"));
                        model.AddPrice = Convert.ToInt32(xder.InnerText(node, "cls_SendType9"));
                        model.Remark = xder.InnerText(node, "cls_SendType10");
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = Order_SendTypeBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //支付方式
            if (File.Exists(datafolder + "/cls_paytype.resources"))
            {
                // Each matching element becomes one payment method.
                xder.Load(datafolder + "/cls_paytype.resources");
                nodelist = xder.SelectNodes("cls_PayType57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        Order_PayTypeInfo model = new Order_PayTypeInfo();
                        model.AddTime = DateTime.Now;
                        model.Title = xder.InnerText(node, "cls_PayType3");
                        // Paytype is set to an empty string for every imported payment method. The
                        // file supplies only the title, flags, fee, sort, remark, parameter and
                        // bind.
                        model.Paytype = "";
                        model.IsDefault = Utils.StrToBool(xder.InnerText(node, "cls_PayType4"), false);
                        model.IsUse = true;
                        // Fee accepts fractional values such as "0.5". Convert.ToDecimal reads
                        // them with the current culture's decimal separator.
                        model.Fee = Convert.ToDecimal(xder.InnerText(node, "cls_PayType5"));
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls_PayType8"));
                        model.Remark = xder.InnerText(node, "cls_PayType6");
                        model.Parameter = xder.InnerText(node, "cls_PayType7");
                        model.Bind = xder.InnerText(node, "cls_PayType9");
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = Order_PayTypeBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //友情链接
            if (File.Exists(datafolder + "/cls-5.resources"))
            {
                // Each matching element becomes one link record; IsUse is forced true.
                xder.Load(datafolder + "/cls-5.resources");
                nodelist = xder.SelectNodes("cls-525");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        LinkInfo model = new LinkInfo();
                        model.AddTime = DateTime.Now;
                        model.IsUse = true;
                        model.Title = xder.InnerText(node, "cls-51");
                        model.Url = xder.InnerText(node, "cls-54");
                        // Sort must parse as an integer or the link is skipped.
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls-52"));
                        model.Image = xder.InnerText(node, "cls-53");
                        model.Remark = xder.InnerText(node, "cls-55");
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = LinkBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //在线客服
            if (File.Exists(datafolder + "/cls_icotype.resources"))
            {
                // Each matching element becomes one online-service entry.
                xder.Load(datafolder + "/cls_icotype.resources");
                nodelist = xder.SelectNodes("cls_icotype57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        ImInfo model = new ImInfo();
                        model.AddTime = DateTime.Now;
                        model.IsUse = true;
                        model.Title = xder.InnerText(node, "cls_IcoType1");
                        // Num and Type are kept as text exactly as they appear in the file.
                        model.Num = xder.InnerText(node, "cls_IcoType3");
                        model.Type = xder.InnerText(node, "cls_IcoType2");
                        model.Image = xder.InnerText(node, "cls_IcoType4");
                        model.Url = xder.InnerText(node, "cls_IcoType5");
                        model.Remark = xder.InnerText(node, "cls_IcoType6");
                        // A non-integer sort drops the entry.
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls_IcoType7"));
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = ImBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //标签
            if (File.Exists(datafolder + "/cls_label.resources"))
            {
                // Each matching element becomes one label.
                xder.Load(datafolder + "/cls_label.resources");
                nodelist = xder.SelectNodes("cls_Label57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        // Only the title, link and remark come from the file; no sort or IsUse
                        // value is set here.
                        LabelInfo model = new LabelInfo();
                        model.AddTime = DateTime.Now;
                        model.Title = xder.InnerText(node, "cls_Label1");
                        model.Link = xder.InnerText(node, "cls_Label3");
                        model.Remark = xder.InnerText(node, "cls_Label5");
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = LabelBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //语言字段
            if (File.Exists(datafolder + "/cls_Config.resources"))
            {
                // Each matching element becomes one language field for this language: a FieldName
                // with its Result text and a remark.
                xder.Load(datafolder + "/cls_Config.resources");
                nodelist = xder.SelectNodes("cls_Config57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        LanguageFieldInfo model = new LanguageFieldInfo();
                        model.AddTime = DateTime.Now;
                        model.FieldName = xder.InnerText(node, "cls_Config4");
                        model.Remark = xder.InnerText(node, "cls_Config5");
                        model.Result = xder.InnerText(node, "cls_Config6");
                        model.Language_Id = language_id;
                        model.WebGroup_Id = webgroup_id;
                        model.Id = LanguageFieldBLL.Insert(model);
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            // moduleIds maps a module's Unique string to the Id it got in this import. Modules,
            // forms, channels and content read it to turn text references into Ids. Lookups are
            // exact, case-sensitive key matches, and an unmatched name leaves the reference at 0.
            Dictionary<string, int> moduleIds = new Dictionary<string, int>();
            // moduleFields maps a new module Id to that module's fields keyed by field Name.
            // Content values below use it to find Field_Id. If the module file is missing, both
            // maps stay empty, so every module reference resolves to 0 and no content values are
            // stored.
            Dictionary<int, Dictionary<string, Module_FieldInfo>> moduleFields = new Dictionary<int, Dictionary<string, Module_FieldInfo>>();

            //模块信息
            if (File.Exists(datafolder + "/cls0-1.resources"))
            {
                // Modules must be imported before forms and channels because both resolve module
                // references through the maps above.
                xder.Load(datafolder + "/cls0-1.resources");
                nodelist = xder.SelectNodes("cls0-133");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        ModuleInfo model = new ModuleInfo();
                        model.Title = xder.InnerText(node, "cls0-1");
                        model.Unique = xder.InnerText(node, "cls0-31");
                        model.IsUse = true;
                        model.AddTime = DateTime.Now;
                        model.SpecialId = 0;
                        // A module may reference another module by Unique. The lookup only
                        // succeeds for modules already inserted earlier in this file, so a
                        // reference to one listed later leaves SpecialId at 0.
                        if (!string.IsNullOrEmpty(xder.InnerText(node, "cls2-11")) && moduleIds.ContainsKey(xder.InnerText(node, "cls2-11")))
                        {
                            model.SpecialId = moduleIds[xder.InnerText(node, "cls2-11")];
                        }
                        model.Apply = xder.InnerText(node, "cls0-11");
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls0-12"));
                        model.WebGroup_Id = webgroup_id;
                        model.Language_Id = language_id;
                        model.Keys = xder.InnerText(node, "cls0-13");
                        model.Remark = xder.InnerText(node, "cls0-14");
                        // The module is registered in moduleIds only after its insert succeeds. If
                        // Insert throws, it is absent from the map and anything naming it falls
                        // back to 0.
                        model.Id = ModuleBLL.Insert(model);
                        // On duplicate Unique values the first module keeps the map entry. Later
                        // ones are still inserted but can't be referenced by name.
                        if (!moduleIds.ContainsKey(model.Unique))
                        {
                            moduleIds.Add(model.Unique, model.Id);
                        }
                        // Holds this module's fields by Name so that content values can later be
                        // matched to Field_Id by name.
                        Dictionary<string, Module_FieldInfo> wg_newcolumn_field = new Dictionary<string, Module_FieldInfo>();
                        XmlNodeList wg_nodelist = node.SelectNodes("cls1-1");
                        // Each field has its own try, so one bad field does not drop the rest of
                        // the module.
                        foreach (XmlNode wg_node in wg_nodelist)
                        {
                            try
                            {
                                Module_FieldInfo newcolumn_model = new Module_FieldInfo();
                                newcolumn_model.IsVector = Utils.StrToBool(xder.InnerText(wg_node, "cls1-110"), false);
                                newcolumn_model.AddTime = DateTime.Now;
                                newcolumn_model.Name = xder.InnerText(wg_node, "cls1-12");
                                newcolumn_model.Title = xder.InnerText(wg_node, "cls1-13");
                                newcolumn_model.Type = xder.InnerText(wg_node, "cls1-19");
                                // Sort, Length, Width and Height must all be integers. If any one
                                // fails, the field is skipped, and content values naming it are
                                // later ignored.
                                newcolumn_model.Sort = Convert.ToInt32(xder.InnerText(wg_node, "cls1-14"));
                                newcolumn_model.Length = Convert.ToInt32(xder.InnerText(wg_node, "cls1-16"));
                                newcolumn_model.IsUse = true;
                                newcolumn_model.Default = xder.InnerText(wg_node, "cls1-17");
                                newcolumn_model.Tips = xder.InnerText(wg_node, "cls1-15");
                                newcolumn_model.Remark = xder.InnerText(wg_node, "cls1-18");
                                newcolumn_model.RegularExpress = xder.InnerText(wg_node, "cls1-20");
                                newcolumn_model.IsRequire = Utils.StrToBool(xder.InnerText(wg_node, "cls1-21"), false);
                                newcolumn_model.Options = xder.InnerText(wg_node, "cls1-22");
                                newcolumn_model.IsList = Utils.StrToBool(xder.InnerText(wg_node, "cls1-23"), false);
                                newcolumn_model.Width = Convert.ToInt32(xder.InnerText(wg_node, "cls1-24"));
                                newcolumn_model.Format = xder.InnerText(wg_node, "cls1-25");
                                newcolumn_model.Unit = xder.InnerText(wg_node, "cls1-26");
                                // Module_Id ties the field to the module inserted above, which is
                                // why the module insert has to come first.
                                newcolumn_model.Module_Id = model.Id;
                                newcolumn_model.Height = Convert.ToInt32(xder.InnerText(wg_node, "cls1-27"));
                                newcolumn_model.Language_Id = language_id;
                                newcolumn_model.Id = Module_FieldBLL.Insert(newcolumn_model);
                                // A duplicate Name is still inserted as a row, but the map keeps
                                // the first field. Content values for that name therefore go to
                                // the first field's Id.
                                if (wg_newcolumn_field.ContainsKey(newcolumn_model.Name))
                                {
                                    continue;
                                }
                                wg_newcolumn_field.Add(newcolumn_model.Name, newcolumn_model);
                            }
                            catch (Exception exp)
                            {
                                this.WriteLog(this.ToString(), exp.ToString());
                            }
                        }
                        // The map is stored even when empty, for example for a module with no
                        // field elements. A module whose own insert threw never reaches this
                        // point.
                        if (!moduleFields.ContainsKey(model.Id))
                        {
                            moduleFields.Add(model.Id, wg_newcolumn_field);
                        }
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //表单
            if (File.Exists(datafolder + "/cls_form.resources"))
            {
                xder.Load(datafolder + "/cls_form.resources");
                // Each matching element becomes one form, with its input fields nested inside.
                nodelist = xder.SelectNodes("cls_Form35");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        FormInfo model = new FormInfo();
                        model.AddTime = DateTime.Now;
                        model.FormTitle = xder.InnerText(node, "cls_Form1");
                        model.Unique = true;
                        model.AddTime = DateTime.Now;
                        model.ShowTitle = Utils.StrToBool(xder.InnerText(node, "cls_Form3"), false);
                        model.ShowForm = Utils.StrToBool(xder.InnerText(node, "cls_Form6"), false);
                        model.AutoSendUserContents = xder.InnerText(node, "cls_Form7");
                        model.ExAutoSendUserContents = xder.InnerText(node, "cls_Form8");
                        model.IsMsg = Utils.StrToBool(xder.InnerText(node, "cls_Form10"), false);
                        model.IsMail = Utils.StrToBool(xder.InnerText(node, "cls_Form11"), false);
                        model.Special = 0;
                        // The form's module reference is resolved through moduleIds. Since the
                        // whole module file was processed above, any module in it can be found
                        // here, unlike references between modules. An empty or unknown name leaves
                        // Special at 0.
                        if (!string.IsNullOrEmpty(xder.InnerText(node, "cls_Form29")) && moduleIds.ContainsKey(xder.InnerText(node, "cls_Form29")))
                        {
                            model.Special = moduleIds[xder.InnerText(node, "cls_Form29")];
                        }
                        model.IsValidate = Utils.StrToBool(xder.InnerText(node, "cls_Form16"), false);
                        model.SendEmail = xder.InnerText(node, "cls_Form12");
                        model.SuccessMessage = xder.InnerText(node, "cls_Form14");
                        model.SMS_Register = xder.InnerText(node, "cls_Form18");
                        model.ShowMap = Utils.StrToBool(xder.InnerText(node, "cls_Form22"), false);
                        model.Sort = Convert.ToInt32(xder.InnerText(node, "cls_Form28"));
                        model.UserContent = xder.InnerText(node, "cls_Form25");
                        model.UserMail = xder.InnerText(node, "cls_Form26");
                        model.ModuleBind = xder.InnerText(node, "cls_Form27");
                        model.RelationIndex = Utils.StrToBool(xder.InnerText(node, "cls_Form31"), false);
                        model.OpenCacheCode = xder.InnerText(node, "cls_Form32");
                        model.SuccessUrl = xder.InnerText(node, "cls_Form33");
                        model.Remark = xder.InnerText(node, "cls_Form20");
                        // PostCount starts at zero for every imported form.
                        model.PostCount = 0;
                        model.WebGroup_Id = webgroup_id;
                        model.Language_Id = language_id;
                        // The returned Id is needed as Form_Id for each field below. If this
                        // insert throws, the form's fields are skipped with it.
                        model.Id = FormBLL.Insert(model);
                        //提交来的数据项
                        XmlNodeList wg_nodelist = node.SelectNodes("cls_Form34");
                        // Each field has its own try, so one bad field does not drop its siblings.
                        foreach (XmlNode wg_node in wg_nodelist)
                        {
                            try
                            {
                                Form_FieldInfo xg_modle = new Form_FieldInfo();
                                xg_modle.AddTime = DateTime.Now;
                                xg_modle.InputName = xder.InnerText(wg_node, "cls_Field1");
                                xg_modle.Type = xder.InnerText(wg_node, "cls_Field34");
                                xg_modle.Default = xder.InnerText(wg_node, "cls_Field5");
                                xg_modle.Tips = xder.InnerText(wg_node, "cls_Field4");
                                xg_modle.IsUse = true;
                                xg_modle.Remark = xder.InnerText(wg_node, "cls_Field10");
                                xg_modle.Other = xder.InnerText(wg_node, "cls_Field3");
                                // IsRequire falls back to true when the text is not a boolean,
                                // whereas every other flag in this method falls back to false.
                                xg_modle.IsRequire = Utils.StrToBool(xder.InnerText(wg_node, "cls_Field2"), true);
                                // MinLength, MaxLength and Sort must be integers; a bad value
                                // drops only this field.
                                xg_modle.MinLength = Convert.ToInt32(xder.InnerText(wg_node, "cls_Field35"));
                                xg_modle.MaxLength = Convert.ToInt32(xder.InnerText(wg_node, "cls_Field37"));
                                xg_modle.OtherData = xder.InnerText(wg_node, "cls_Field8");
                                xg_modle.Form_Id = model.Id;
                                xg_modle.Sort = Convert.ToInt32(xder.InnerText(wg_node, "cls_Field39"));
                                xg_modle.WebGroup_Id = webgroup_id;
                                xg_modle.Language_Id = language_id;
                                Form_FieldBLL.Insert(xg_modle);
                            }
                            catch (Exception exp)
                            {
                                this.WriteLog(this.ToString(), exp.ToString());
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            // 栏目分类
            Dictionary<string, ChannelInfo> channels = new Dictionary<string, ChannelInfo>();
            // channels maps a lowercased channel Unique to the saved model. It is filled during
            // the first pass and read for parent lookups in that pass and for all lookups in the
            // second.
            if (File.Exists(datafolder + "/cls_channel.resources"))
            {
                xder.Load(datafolder + "/cls_channel.resources");
                nodelist = xder.SelectNodes("cls_Channel57");
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                    // parent stays null unless the node names a channel already in the map. It is
                    // used both for Path and for raising the parent's ChildCount.
                    ChannelInfo parent = null;
                    ChannelInfo model = new ChannelInfo();
                    // When cls_Channel25 reads "index" in any case, the passed-in
                    // channelindexmodel is edited instead of a new object, and its Text is kept.
                    // That object then gets all the values below and is stored in channels.
                    if (xder.InnerText(node, "cls_Channel25").ToLower() == "index")
                    {
                        model = channelindexmodel;
                    }
                    else
                    {
                        model.Text = xder.InnerText(node, "cls_Channel1");
                    }
                    model.Unique = xder.InnerText(node, "cls_Channel2");
                    // ParentId is -1 for the text "-1" and 0 for anything else, then a parent
                    // found in channels overrides it. Example: if cls_Channel3 is "news" and
                    // "news" was read earlier with Id 12, ParentId becomes 12. If "news" comes
                    // later in the file, it isn't in the map yet and this node becomes a root with
                    // ParentId 0, so parents must precede children.
                    if (xder.InnerText(node, "cls_Channel3").ToLower() == "-1")
                    {
                        model.ParentId = -1;
                    }
                    else
                    {
                        model.ParentId = 0;
                    }
                    // The parent key is lowercased to match how keys are stored at the end of this
                    // loop, so parent references ignore case.
                    if (channels.ContainsKey(xder.InnerText(node, "cls_Channel3").ToLower()))
                    {
                        parent = channels[xder.InnerText(node, "cls_Channel3").ToLower()];
                        model.ParentId = parent.Id;
                    }
                    model.Keys = xder.InnerText(node, "cls_Channel9");
                    model.Remark = xder.InnerText(node, "cls_Channel10");
                    model.Javascript = xder.InnerText(node, "cls_Channel11");
                    model.NavigateUrl = xder.InnerText(node, "cls_Channel15");
                    model.NavigateExp = xder.InnerText(node, "cls_Channel323");
                    model.OutputExp = xder.InnerText(node, "cls_Channel16");
                    // Each image or file is copied out of the template by CopyResource into the
                    // named upload sub-folder, and its return value is stored. Empty source text
                    // stores "" without calling it.
                    model.ChannelIco = string.IsNullOrEmpty(xder.InnerText(node, "cls_Channel7")) ? "" : CopyResource(folder, "upload/image/", xder.InnerText(node, "cls_Channel7"));
                    model.Banner = string.IsNullOrEmpty(xder.InnerText(node, "cls_Channel8")) ? "" : CopyResource(folder, "upload/image/", xder.InnerText(node, "cls_Channel8"));
                    model.Picture = string.IsNullOrEmpty(xder.InnerText(node, "cls_Channel13")) ? "" : CopyResource(folder, "upload/file/", xder.InnerText(node, "cls_Channel13"));
                    model.TitleColor = xder.InnerText(node, "cls_Channel17");
                    model.DefSendEmail = xder.InnerText(node, "cls_Channel26");
                    model.Apply = Utils.StrToBool(xder.InnerText(node, "cls_Channel4"), false);
                    model.Visible = Utils.StrToBool(xder.InnerText(node, "cls_Channel21"), false);
                    model.IsUse = true;
                    model.AddTime = DateTime.Now;
                    model.IsTitleBold = Utils.StrToBool(xder.InnerText(node, "cls_Channel22"), false);
                    model.A_Unique = xder.InnerText(node, "cls_Channel19");
                    model.InitContent = xder.InnerText(node, "cls_Channel31");
                    model.Act = xder.InnerText(node, "cls_Channel20");
                    model.UpdateTime = DateTime.Now;
                    model.Special = 0;
                    // Special resolves the channel's module by Unique. The second pass uses it to
                    // choose which field map applies to the channel's content values.
                    if (!string.IsNullOrEmpty(xder.InnerText(node, "cls_Channel14")) && moduleIds.ContainsKey(xder.InnerText(node, "cls_Channel14")))
                    {
                        model.Special = moduleIds[xder.InnerText(node, "cls_Channel14")];
                    }
                    model.CssClass = xder.InnerText(node, "cls_Channel18");
                    // ShowType, Sort and PageSize must be integers. One bad value skips the whole
                    // channel; its children then fall back to roots and its contents aren't
                    // imported.
                    model.ShowType = Convert.ToInt32(xder.InnerText(node, "cls_Channel23"));
                    // Sets a provisional Path before the Id is known: "0" for roots, "-1" for
                    // ParentId -1, or the parent's Path for a child. It is completed after the
                    // insert.
                    model.Path = "";
                    if (model.ParentId == 0)
                    {
                        model.Path = "0";
                    }
                    else if (model.ParentId == -1)
                    {
                        model.Path = "-1";
                    }
                    else if (parent != null)
                    {
                        model.Path = parent.Path;
                    }
                    model.ChildCount = 0;
                    model.WebGroup_Id = webgroup_id;
                    model.Language_Id = language_id;
                    model.IsVector = Utils.StrToBool(xder.InnerText(node, "cls_Channel27"), false);
                    model.IsHelp = Utils.StrToBool(xder.InnerText(node, "cls_Channel28"), false);
                    model.IsBlank = Utils.StrToBool(xder.InnerText(node, "cls_Channel29"), false);
                    model.Sort = Convert.ToInt32(xder.InnerText(node, "cls_Channel30"));
                    model.PageSize = Convert.ToInt32(xder.InnerText(node, "cls_Channel32"));
                    // The update-or-insert choice compares Unique, the cls_Channel2 text,
                    // case-sensitively with "index". An update keeps the existing Id of the
                    // passed-in channel; an insert takes the new Id.
                    if (model.Unique == "index")
                    {
                        ChannelBLL.Update(model);
                    }
                    else
                    {
                        model.Id = ChannelBLL.Insert(model);
                    }
                    // For a root or a real parent, the channel's own Id is appended to Path and
                    // saved with a second Update. Example: parent Path "0,12" and new Id 15 give
                    // "0,12,15"; a root with Id 15 gives "0,15". Channels with ParentId -1 keep
                    // "-1" and get no second update.
                    if (model.ParentId > -1)
                    {
                        if (model.ParentId == 0)
                        {
                            model.Path = "0," + model.Id;
                        }
                        else if (model.ParentId > 0)
                        {
                            model.Path = model.Path + "," + model.Id;
                        }
                        // The parent's ChildCount is raised only when the path update reports
                        // changed rows and a parent exists. parent is the same object held in
                        // channels, so later siblings build on the raised count.
                        if (ChannelBLL.Update(model) > 0 && parent != null)
                        {
                            parent.ChildCount = parent.ChildCount + 1;
                            ChannelBLL.Update(parent);
                        }
                    }
                    // Keys are lowercased and the first occurrence wins. A later channel with the
                    // same Unique is still inserted, but the second pass puts its contents under
                    // the first one.
                    if (!channels.ContainsKey(model.Unique.ToLower()))
                    {
                        channels.Add(model.Unique.ToLower(), model);
                    }
                    }
                    catch (Exception exp)
                    {
                        // A failed channel is logged and left out of the map, so its children and
                        // contents are affected as described above.
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }

                //栏目内容
                foreach (XmlNode node in nodelist)
                {
                    try
                    {
                        // Channels missing from the map, such as ones whose first pass threw, have
                        // their contents skipped.
                        if (!channels.ContainsKey(xder.InnerText(node, "cls_Channel2").ToLower()))
                        {
                            continue;
                        }
                        ChannelInfo channel = channels[xder.InnerText(node, "cls_Channel2").ToLower()];
                        if (channel == null)
                        {
                            continue;
                        }
                        // Values can only be stored for fields of the module the channel points at
                        // through Special. If that module has no entry, the empty map causes every
                        // value below to be skipped.
                        Dictionary<string, Module_FieldInfo> wg_newcolumn_field = new Dictionary<string, Module_FieldInfo>();
                        if (moduleFields.ContainsKey(channel.Special))
                        {
                            wg_newcolumn_field = moduleFields[channel.Special];
                        }
                        XmlNodeList dle_nodelist = node.SelectNodes("cls_Channel24");
                        // Each element is one top-level content item, under its own try so that
                        // one bad item does not stop the rest of the channel.
                        foreach (XmlNode dle_node in dle_nodelist)
                        {
                            try
                            {
                                Module_ContentInfo dle_model = new Module_ContentInfo();
                                dle_model.IsTop = Utils.StrToBool(xder.InnerText(dle_node, "cls_Content1"), false);
                                dle_model.Title = xder.InnerText(dle_node, "cls_Content2");
                                dle_model.TitleColor = xder.InnerText(dle_node, "cls_Content3");
                                dle_model.Keys = xder.InnerText(dle_node, "cls_Content4");
                                // Price is parsed as a decimal, and Sort further down as an
                                // integer; a bad value drops the item and everything nested in it.
                                dle_model.Price = Convert.ToDecimal(xder.InnerText(dle_node, "cls_Content5"));
                                dle_model.Source = xder.InnerText(dle_node, "cls_Content6");
                                dle_model.Author = xder.InnerText(dle_node, "cls_Content7");
                                dle_model.Picture = xder.InnerText(dle_node, "cls_Content8");
                                dle_model.Remark = xder.InnerText(dle_node, "cls_Content9");
                                dle_model.IsHot = Utils.StrToBool(xder.InnerText(dle_node, "cls_Content10"), false);
                                dle_model.IsRecommend = Utils.StrToBool(xder.InnerText(dle_node, "cls_Content11"), false);
                                dle_model.Content = xder.InnerText(dle_node, "cls_Content12");
                                dle_model.Visible = Utils.StrToBool(xder.InnerText(dle_node, "cls_Content13"), false);
                                dle_model.LinkValue = xder.InnerText(dle_node, "cls_Content14");
                                dle_model.AddTime = DateTime.Now;
                                dle_model.PageHead = xder.InnerText(dle_node, "cls_Content15");
                                dle_model.PageFoot = xder.InnerText(dle_node, "cls_Content16");
                                dle_model.A_Unique = xder.InnerText(dle_node, "cls_Content17");
                                // channel.Id is the Id assigned in the first pass, or the existing
                                // Id when the channel is the index channel.
                                dle_model.Channel_Id = channel.Id;
                                ArrayList linkColumns = new ArrayList();
                                // The listed channel Unique names are split on commas, lowercased
                                // and mapped to their new Ids; unknown names are dropped. Example:
                                // "News,about,gone" with news→12 and about→15 gives "12,15".
                                string[] linkColumnIds = Utils.SplitString(xder.InnerText(dle_node, "cls_Content18"), ",");
                                foreach (string id in linkColumnIds)
                                {
                                    if (channels.ContainsKey(id.ToLower()))
                                    {
                                        linkColumns.Add(channels[id.ToLower()].Id);
                                    }
                                }
                                dle_model.LinkColumnIds = Utils.JoinString(linkColumns.ToArray(), ",");
                                dle_model.Attachment = xder.InnerText(dle_node, "cls_Content19");
                                dle_model.AlbumInfo = xder.InnerText(dle_node, "cls_Content20");
                                dle_model.Tags = xder.InnerText(dle_node, "cls_Content21");
                                dle_model.IsUse = true;
                                // Top-level items get ParentId 0; child items below point at this
                                // item's Id instead.
                                dle_model.ParentId = 0;
                                dle_model.Module_Id = 0;
                                // Module_Id stays 0 when cls_Content22 names no imported module.
                                if (moduleIds.ContainsKey(xder.InnerText(dle_node, "cls_Content22")))
                                {
                                    dle_model.Module_Id = moduleIds[xder.InnerText(dle_node, "cls_Content22")];
                                }
                                dle_model.Language_Id = language_id;
                                dle_model.WebGroup_Id = webgroup_id;
                                dle_model.IsComment = Utils.StrToBool(xder.InnerText(dle_node, "cls_Content23"), false);
                                dle_model.Click = 0;
                                dle_model.UpTime = DateTime.Now;
                                dle_model.Sort = Convert.ToInt32(xder.InnerText(dle_node, "cls_Content24"));
                                dle_model.Ext1 = xder.InnerText(dle_node, "cls_Content25");
                                // The item is inserted before its values and children because both
                                // need its Id.
                                dle_model.Id = Module_ContentBLL.Insert(dle_model);
                                //内容字段值
                                XmlNodeList dle_item_nodelist = dle_node.SelectNodes("cls_Channel0");
                                // Values have no try of their own. An exception here is caught by
                                // the item's try after the item row already exists, so the
                                // remaining values and all child items of that item are skipped.
                                foreach (XmlNode dle_item_node in dle_item_nodelist)
                                {
                                    // A value whose field name is not in the channel module's map
                                    // is skipped without a log entry.
                                    if (!wg_newcolumn_field.ContainsKey(xder.InnerText(dle_item_node, "cls_Channel12")))
                                    {
                                        continue;
                                    }
                                    Module_ValueInfo dle_value_model = new Module_ValueInfo();
                                    // The value's Module_Id comes from the content item, while its
                                    // Field_Id comes from the channel's module map. The two can
                                    // point at different modules when cls_Content22 names another
                                    // one.
                                    dle_value_model.Module_Id = dle_model.Module_Id;
                                    dle_value_model.Content_Id = dle_model.Id;
                                    dle_value_model.Field_Id = wg_newcolumn_field[xder.InnerText(dle_item_node, "cls_Channel12")].Id;
                                    dle_value_model.Value = xder.InnerText(dle_item_node, "cls_Channel3");
                                    Module_ValueBLL.Insert(dle_value_model);
                                }
                                //子内容
                                XmlNodeList odn_wg_nodelist = dle_node.SelectNodes("cls_Channel5");
                                // Child items nested under the content item, each under its own
                                // try so a bad child does not stop its siblings.
                                foreach (XmlNode odn_wg_node in odn_wg_nodelist)
                                {
                                    try
                                    {
                                        Module_ContentInfo odnw_value_model = new Module_ContentInfo();
                                        odnw_value_model.IsTop = Utils.StrToBool(xder.InnerText(odn_wg_node, "cls_Content1"), false);
                                        odnw_value_model.Title = xder.InnerText(odn_wg_node, "cls_Content2");
                                        odnw_value_model.TitleColor = xder.InnerText(odn_wg_node, "cls_Content3");
                                        odnw_value_model.Keys = xder.InnerText(odn_wg_node, "cls_Content4");
                                        odnw_value_model.Price = Convert.ToDecimal(xder.InnerText(odn_wg_node, "cls_Content5"));
                                        odnw_value_model.Source = xder.InnerText(odn_wg_node, "cls_Content6");
                                        odnw_value_model.Author = xder.InnerText(odn_wg_node, "cls_Content7");
                                        odnw_value_model.Picture = xder.InnerText(odn_wg_node, "cls_Content8");
                                        odnw_value_model.Remark = xder.InnerText(odn_wg_node, "cls_Content9");
                                        odnw_value_model.IsHot = Utils.StrToBool(xder.InnerText(odn_wg_node, "cls_Content10"), false);
                                        odnw_value_model.IsRecommend = Utils.StrToBool(xder.InnerText(odn_wg_node, "cls_Content11"), false);
                                        odnw_value_model.Content = xder.InnerText(odn_wg_node, "cls_Content12");
                                        odnw_value_model.Visible = Utils.StrToBool(xder.InnerText(odn_wg_node, "cls_Content13"), false);
                                        odnw_value_model.LinkValue = xder.InnerText(odn_wg_node, "cls_Content14");
                                        odnw_value_model.AddTime = DateTime.Now;
                                        odnw_value_model.PageHead = xder.InnerText(odn_wg_node, "cls_Content15");
                                        odnw_value_model.PageFoot = xder.InnerText(odn_wg_node, "cls_Content16");
                                        odnw_value_model.A_Unique = xder.InnerText(odn_wg_node, "cls_Content17");
                                        // Child items get Channel_Id 0 and are tied to the channel
                                        // only through ParentId.
                                        odnw_value_model.Channel_Id = 0;
                                        ArrayList odn_linkColumns = new ArrayList();
                                        string[] odn_linkColumnIds = Utils.SplitString(xder.InnerText(odn_wg_node, "cls_Content18"), ",");
                                        foreach (string id in odn_linkColumnIds)
                                        {
                                            if (channels.ContainsKey(id.ToLower()))
                                            {
                                                odn_linkColumns.Add(channels[id.ToLower()].Id);
                                            }
                                        }
                                        odnw_value_model.LinkColumnIds = Utils.JoinString(odn_linkColumns.ToArray(), ",");
                                        odnw_value_model.Attachment = xder.InnerText(odn_wg_node, "cls_Content19");
                                        odnw_value_model.AlbumInfo = xder.InnerText(odn_wg_node, "cls_Content20");
                                        odnw_value_model.Tags = xder.InnerText(odn_wg_node, "cls_Content21");
                                        odnw_value_model.IsUse = true;
                                        // ParentId links the child to the content item inserted
                                        // above.
                                        odnw_value_model.ParentId = dle_model.Id;
                                        odnw_value_model.Module_Id = 0;
                                        if (moduleIds.ContainsKey(xder.InnerText(odn_wg_node, "cls_Content22")))
                                        {
                                            odnw_value_model.Module_Id = moduleIds[xder.InnerText(odn_wg_node, "cls_Content22")];
                                        }
                                        odnw_value_model.Language_Id = language_id;
                                        odnw_value_model.WebGroup_Id = webgroup_id;
                                        odnw_value_model.IsComment = Utils.StrToBool(xder.InnerText(odn_wg_node, "cls_Content23"), false);
                                        odnw_value_model.Click = 0;
                                        odnw_value_model.UpTime = DateTime.Now;
                                        odnw_value_model.Sort = Convert.ToInt32(xder.InnerText(odn_wg_node, "cls_Content24"));
                                        odnw_value_model.Ext1 = xder.InnerText(odn_wg_node, "cls_Content25");
                                        // The child is inserted first so its values can carry
                                        // Content_Id. Its values follow the same field-name rule
                                        // as the parent's and also use the channel's field map.
                                        odnw_value_model.Id = Module_ContentBLL.Insert(odnw_value_model);
                                        XmlNodeList odn_wg_item_nodelist = odn_wg_node.SelectNodes("cls_Channel0");
                                        foreach (XmlNode odn_wg_item_node in odn_wg_item_nodelist)
                                        {
                                            if (!wg_newcolumn_field.ContainsKey(xder.InnerText(odn_wg_item_node, "cls_Channel12")))
                                            {
                                                continue;
                                            }
                                            Module_ValueInfo odnw_wg_value_model = new Module_ValueInfo();
                                            odnw_wg_value_model.Module_Id = odnw_value_model.Module_Id;
                                            odnw_wg_value_model.Content_Id = odnw_value_model.Id;
                                            odnw_wg_value_model.Field_Id = wg_newcolumn_field[xder.InnerText(odn_wg_item_node, "cls_Channel12")].Id;
                                            odnw_wg_value_model.Value = xder.InnerText(odn_wg_item_node, "cls_Channel3");
                                            Module_ValueBLL.Insert(odnw_wg_value_model);
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        // A failed child is logged; the loop goes on with its
                                        // siblings and then the next value-free step of the
                                        // parent.
                                        this.WriteLog(this.ToString(), exp.ToString());
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                this.WriteLog(this.ToString(), exp.ToString());
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(this.ToString(), exp.ToString());
                    }
                }
            }

            //网站设置
            ImportSetting(datafolder + "/cls_webini.resources", "", webgroup_id);
        }
        #endregion
    }
}
