/*
 * Serves the admin panel's AJAX actions. ProcessRequest reads the "action" request value and calls
 * one private method of the same or a related name. That method reads further request fields
 * through Request, calls static data-layer methods such as KeywordGroup, Link, Tag,
 * SendMailHistory, ParamManager or Module_Content, and writes one small JSON string through Out or
 * Response.Write. In that string "type" 1 marks success and 2 marks failure, and "info" carries a
 * message. The methods share the session-bound Manager_ID, Language_ID, Manager_Name and Page of
 * this class, so each change is scoped to the signed-in manager and the current language.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Common;
using Config;
using Entity;
using Data;
using WebSite;
using Plugin;
using Plugin.Mail;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        ///# 模块信息部分开始 #///

        /// <summary>
        /// 关键词组信息删除
        /// </summary>
        void KeywordGroup_Delete()
        {
            // Holds the number returned by the delete call, which decides success below. The ID is
            // resolved in two steps. If Request("ID") converts to a positive number, the int
            // overload is used. Otherwise any value that is present goes unchanged to the string
            // overload, for example "3,5", where Sugar.ToInt falls back to 0. A missing ID ends
            // the request with a type 2 message and no data call.
            int KeywordGroup_ID;
            if ((Sugar.ToInt(Request("ID"), 0) > 0))
            {
                KeywordGroup_ID = KeywordGroup.KeywordGroup_Delete(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if ((Request("ID") != null))
            {
                KeywordGroup_ID = KeywordGroup.KeywordGroup_Delete(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            // Only a positive result counts as success, and that number is put at the front of the
            // info text. For example, 7 gives "7_删除关键词信息成功". Zero or less reports that nothing
            // matching was found.
            if (KeywordGroup_ID > 0)
            {
                this.Out(("{\"type\":\"1\",\"info\":\"" + (KeywordGroup_ID + "_删除关键词信息成功\"}")));
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"未找到相关账户信息\"}");
            }

        }

        ///##链接管理开始##///
        /// <summary>
        /// 删除链接
        /// </summary>
        void Link_Delete()
        {
            // Uses the same ID resolution as KeywordGroup_Delete: a positive number goes to the
            // int overload, any other present text goes to the string overload, and a missing ID
            // gives a type 2 reply. Link_Show and Link_NoShow repeat this shape exactly, so a
            // change to how IDs are parsed should be made in all three.
            int Link_ID;
            if ((Sugar.ToInt(Request("ID"), 0) > 0))
            {
                Link_ID = Link.Link_Delete(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if ((Request("ID") != null))
            {
                Link_ID = Link.Link_Delete(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            // A positive return is echoed as "<id>_删除链接成功". The early return keeps the failure
            // message from also being written.
            if ((Link_ID > 0))
            {
                this.Out("{\"type\":\"1\",\"info\":\"" + Link_ID + "_删除链接成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关账户信息\"}");
        }
        /// <summary>
        /// 显示链接
        /// </summary>
        void Link_Show()
        {
            // Sets a link visible through Link.Link_Show and resolves the ID with the same
            // numeric-then-string order as Link_Delete. Only the data call and the success text
            // differ.
            int Link_ID;
            if ((Sugar.ToInt(Request("ID"), 0) > 0))
            {
                Link_ID = Link.Link_Show(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if ((Request("ID") != null))
            {
                Link_ID = Link.Link_Show(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            if ((Link_ID > 0))
            {
                this.Out("{\"type\":\"1\",\"info\":\"" + Link_ID + "_显示链接成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关账户信息\"}");
        }
        /// <summary>
        /// 隐藏链接
        /// </summary>
        void Link_NoShow()
        {
            // Hides a link through Link.Link_NoShow and follows the same ID rules and
            // positive-result test as Link_Show.
            int Link_ID;
            if ((Sugar.ToInt(Request("ID"), 0) > 0))
            {
                Link_ID = Link.Link_NoShow(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if ((Request("ID") != null))
            {
                Link_ID = Link.Link_NoShow(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            if ((Link_ID > 0))
            {
                this.Out(("{\"type\":\"1\",\"info\":\"" + (Link_ID + "_隐藏链接成功\"}")));
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关账户信息\"}");
        }
        ///##链接管理结束##///

        ///##邮件模块开始##///
        /// <summary>
        /// 删除邮件
        /// </summary>
        void E_SendMailHistory_Delete()
        {
            // Deletes a mail task history entry through SendMailHistory_Delete_Email. A positive
            // single ID takes the int overload, and any other present text takes the string
            // overload. The result must be positive for a type 1 reply.
            int SendMailHistory_ID;
            if (Sugar.ToInt(Request("ID"), 0) > 0)
            {
                SendMailHistory_ID = SendMailHistory.SendMailHistory_Delete_Email(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if (Request("ID") != null)
            {
                SendMailHistory_ID = SendMailHistory.SendMailHistory_Delete_Email(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            if (SendMailHistory_ID > 0)
            {
                this.Out("{\"type\":\"1\",\"info\":\"" + SendMailHistory_ID + "_删除成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关邮件任务\"}");

        }
        /// <summary>
        /// 删除邮件退信地址
        /// </summary>
        void E_SendMailReturn_Delete()
        {
            // Deletes a bounce-address record with the same two-overload ID handling. A zero or
            // negative return is reported as not found.
            int SendMailReturn_ID;
            if (Sugar.ToInt(Request("ID"), 0) > 0)
            {
                SendMailReturn_ID = SendMailReturn.SendMailReturn_Delete_Email(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if (Request("ID") != null)
            {
                SendMailReturn_ID = SendMailReturn.SendMailReturn_Delete_Email(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            if (SendMailReturn_ID > 0)
            {
                this.Out("{\"type\":\"1\",\"info\":\"" + SendMailReturn_ID + "_删除邮件退信地址成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关邮件退信地址\"}");

        }
        /// <summary>
        /// 删除邮件内容
        /// </summary>
        void E_SendMail_Delete()
        {
            // Deletes stored mail content through SendMail.SendMail_Delete. The ID handling and
            // the positive-result check match the other mail deletes.
            int SendMail_ID;
            if (Sugar.ToInt(Request("ID"), 0) > 0)
            {
                SendMail_ID = SendMail.SendMail_Delete(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);
            }
            else if (Request("ID") != null)
            {
                SendMail_ID = SendMail.SendMail_Delete(Request("ID"), this.Manager_ID, this.Language_ID);
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"缺少必要参数无法完成此操作_[ID]\"}");
                return;
            }
            if (SendMail_ID > 0)
            {
                this.Out("{\"type\":\"1\",\"info\":\"" + SendMail_ID + "_删除成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关邮件信息\"}");

        }

        #region 个人标签设定接口
        /// <summary>
        /// 删除标签
        /// </summary>
        void E_Tag_Delete()
        {

            // Deletes one tag, identified by its numeric ID.
            int Manager_Tag_ID;
            TagInfo ModelClass = new TagInfo();

            // The model is loaded before the delete so that TagName is still available afterwards.
            // The in-memory dictionary removal and the reply text both need the name, and the row
            // is gone once Tag_Delete runs. A missing ID becomes 0 through Sugar.ToInt.
            ModelClass = Data.Tag.Tag_GetModel(Sugar.ToInt(Request("ID"), 0));
            //删除错词库对应数据

            Manager_Tag_ID = Tag.Tag_Delete(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID);

            // WebSiteDictionary.Remove_Tag runs only when the delete returned a positive value, so
            // the cached tag list is changed only after the stored row was removed.
            if (Manager_Tag_ID > 0)
            {
                //替换新列表
                WebSiteDictionary.Remove_Tag(this.Manager_ID, ModelClass.TagName);
                this.Out("{\"type\":\"1\",\"info\":\"" + Manager_Tag_ID + "_删除管理员_[" + ModelClass.TagName + "]_成功\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关管理员账户信息\"}");

        }
        /// <summary>
        /// 批量删除标签
        /// </summary>
        void E_Tag_Delete_PL()
        {
            // Deletes several tags. The List_ID request value is split into an array by
            // Utils.JoinToArray.
            string[] List_ID;
            TagInfo ModelClass = new TagInfo();
            String TagID;
            List_ID = Utils.JoinToArray(Request("List_ID"));
            // Each entry is converted with Sugar.ToInt, where an unparsable entry becomes 0, and
            // deleted one at a time. The return values of Tag_Delete are not checked.
            for (int i = 0; i < List_ID.Length; i++)
            {

                ModelClass = Data.Tag.Tag_GetModel(Sugar.ToInt(List_ID[i], 0));
                Tag.Tag_Delete(Sugar.ToInt(List_ID[i], 0), this.Manager_ID, this.Language_ID);

            }

            //替换新列表
            WebSiteDictionary.Remove_Tag(this.Manager_ID, List_ID);

            // After the loop, the whole array goes to Remove_Tag in one call. The same array is
            // rejoined for the reply, so the message lists the requested IDs whether or not each
            // delete matched a row.
            TagID = Utils.ConvertArrayToString(List_ID);

            // Always answers type 1 once the loop finishes.
            this.Out("{\"type\":\"1\",\"info\":\"[" + TagID + "]_批量删除标签_成功\"}");

        }
        #endregion

        ///##邮件面板是否开启任务开始

        /// <summary>
        /// 邮件面板是否开启任务
        /// </summary>
        void E_Work()
        {
            // Moves a mail task through its IsStart/IsOver flags. (IsOver true, IsStart false)
            // starts it. (true, true) sets IsOver to false. (false, true) sets IsOver to true. Any
            // other combination, a null model, or a WebGroup_Id or Language_Id that differs from
            // the current Language_ID gives a type 2 reply.
            SendMailHistoryInfo ModelClass = Data.SendMailHistory.SendMailHistory_GetModel(Sugar.ToInt(Request("ID"), 0));

            // Starting branch. It records the start time, resets the error count and saves the
            // record. Only then does it hand the same model to WebAction.StopThreadSendEmail.
            if ((ModelClass != null && ModelClass.WebGroup_Id == this.Language_ID && ModelClass.Language_Id == this.Language_ID && ModelClass.IsOver == true && ModelClass.IsStart == false))
            {
                //记录信息开始
                ModelClass.IsStart = true;
                ModelClass.IsOver = false;
                ModelClass.StartTime = System.DateTime.Now;
                // An unset DateTime equals DateTime.MinValue, so OverTime is filled in only when
                // it was never set. An earlier end time is kept.
                if (ModelClass.OverTime == DateTime.MinValue)
                {
                    ModelClass.OverTime = System.DateTime.Now;
                }
                // Resetting Errornum lets a fresh run count its errors from zero.
                ModelClass.Errornum = 0;
                int back = Data.SendMailHistory.SendMailHistory_Update(ModelClass);
                //记录信息结束

                WebAction.StopThreadSendEmail(ModelClass);

                this.Out("{\"type\":\"1\",\"info\":\"" + ModelClass.ID + "_邮件任务“" + ModelClass.Title + "”成功!\"}");
                return;
            }
            // Branch for a task that is started and flagged over. Clearing IsOver is saved first,
            // and then the model is passed to StopThreadSendEmail as in the starting branch.
            if ((ModelClass != null && ModelClass.WebGroup_Id == this.Language_ID && ModelClass.Language_Id == this.Language_ID && ModelClass.IsOver == true && ModelClass.IsStart == true))
            {
                //记录信息开始
                ModelClass.IsOver = false;
                int back = Data.SendMailHistory.SendMailHistory_Update(ModelClass);
                //记录信息结束

                WebAction.StopThreadSendEmail(ModelClass);

                this.Out("{\"type\":\"1\",\"info\":\"" + ModelClass.ID + "_邮件任务“" + ModelClass.Title + "”成功!\"}");
                return;
            }
            // Branch for a running task. Only IsOver is set to true and saved. No thread call is
            // made here, and the reply text is the same as in the other two branches.
            if ((ModelClass != null && ModelClass.WebGroup_Id == this.Language_ID && ModelClass.Language_Id == this.Language_ID && ModelClass.IsOver == false && ModelClass.IsStart == true))
            {
                //记录信息开始
                ModelClass.IsOver = true;
                int back = Data.SendMailHistory.SendMailHistory_Update(ModelClass);
                //记录信息结束
                this.Out("{\"type\":\"1\",\"info\":\"" + ModelClass.ID + "_邮件任务“" + ModelClass.Title + "”成功!\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关邮件任务\"}");
        }



        #region 错误日志接口
        /// <summary>
        /// 删除错误日志
        /// </summary>
        void ErrorLog_Delete()
        {
            // Deletes one error log entry. No presence check is made: a missing ID is passed as 0.
            // The reply is always type 1 and carries whatever number ErrorLog_Delete returns.
            int ErrorLog_ID;
            ErrorLog_ID = ErrorLog.ErrorLog_Delete(Sugar.ToInt(Request("ID"), 0));
            this.Out("{\"type\":\"1\",\"info\":\"" + ErrorLog_ID + "_错误日志删除成功!\"}");
        }
        /// <summary>
        /// 批量删除错误日志
        /// </summary>
        void ErrorLog_Delete_PL()
        {
            int ErrorLog_ID;
            // Only a null List_ID is rejected. Any other text, even an empty one, goes unchanged
            // to the string overload of ErrorLog_Delete, and its return value is echoed with type
            // 1.
            if ((Request("List_ID") != null))
            {
                ErrorLog_ID = ErrorLog.ErrorLog_Delete(Request("List_ID"));
                this.Out(("{\"type\":\"1\",\"info\":\"" + (ErrorLog_ID + "_批量删除错误日志_成功\"}")));
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"未找到相关错误日志账户信息\"}");
            }

        }
        /// <summary>
        /// 清空错误日志
        /// </summary>
        void ErrorLog_Delete_All()
        {
            int ErrorLog_ID;
            // Clears the whole error log. The returned number is shown in square brackets, and the
            // reply is type 1 regardless of that number.
            ErrorLog_ID = ErrorLog.ErrorLog_Delete_All();
            this.Out("{\"type\":\"1\",\"info\":\"[" + ErrorLog_ID + "]_清空错误日志_成功\"}");
        }
        #endregion

        #region 系统日志接口
        /// <summary>
        /// 删除系统日志
        /// </summary>
        void SysLog_Delete()
        {
            int SysLog_ID;
            // Mirrors ErrorLog_Delete for the system log. The ID falls back to 0, and the reply is
            // always type 1.
            SysLog_ID = SysLog.SysLog_Delete(Sugar.ToInt(Request("ID"), 0));
            this.Out("{\"type\":\"1\",\"info\":\"" + SysLog_ID + "_系统日志删除成功!\"}");
        }
        /// <summary>
        /// 批量删除系统日志
        /// </summary>
        void SysLog_Delete_PL()
        {
            int SysLog_ID;
            // As with the error log batch, only null is refused, and the raw List_ID text is
            // passed to the string overload of SysLog_Delete.
            if ((Request("List_ID") != null))
            {
                SysLog_ID = SysLog.SysLog_Delete(Request("List_ID"));
                this.Out(("{\"type\":\"1\",\"info\":\"" + (SysLog_ID + "_批量删除系统日志_成功\"}")));
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"未找到相关系统日志账户信息\"}");
            }

        }
        /// <summary>
        /// 清空系统日志
        /// </summary>
        void SysLog_Delete_All()
        {
            int SysLog_ID;
            // Removes every system log entry and reports the returned number in brackets as type
            // 1.
            SysLog_ID = SysLog.SysLog_Delete_All();
            this.Out("{\"type\":\"1\",\"info\":\"[" + SysLog_ID + "]_清空系统日志_成功\"}");
        }
        #endregion

        #region 邮箱配置接口
        /// <summary>
        /// 删除邮箱配置
        /// </summary>
        void E_EmailConfig_Delete()
        {

            int Email_ID;
            // Deletes one mail account configuration by numeric ID. A missing ID becomes 0. The
            // reply is type 1 whatever Email_Delete returns.
            Email_ID = Email.Email_Delete(Sugar.ToInt(Request("ID"), 0));

            this.Out("{\"type\":\"1\",\"info\":\"" + Email_ID + "_删除邮箱_成功\"}");
            return;

        }
        /// <summary>
        /// 批量删除邮箱配置
        /// </summary>
        void E_EmailConfig_Delete_PL()
        {
            string EmailID;
            EmailID = Request("List_ID");
            // The guard compares with the empty string only. When it passes, the list goes to
            // Email_Delete, but the reply echoes the raw List_ID text rather than the delete's
            // return value.
            if ((EmailID != ""))
            {
                int Email_ID = Email.Email_Delete(Request("List_ID"));
                this.Out(("{\"type\":\"1\",\"info\":\"" + (EmailID + "_批量删除邮箱_成功\"}")));
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"未找到相关邮箱账户信息\"}");
            }
        }
        /// <summary>
        /// 验证邮箱配置
        /// </summary>
        void E_EmailConfig_Ver()
        {
            // Builds a temporary EmailInfo from the posted form fields and tries one test message
            // through EmailTo.SmtpMailToUser. Nothing is saved here; saving happens in
            // I_Update_EmailConfig.
            EmailInfo ModelClass = new EmailInfo();
            ModelClass.UserName = Request("UserName");
            ModelClass.Emailname = Request("Emailname");
            ModelClass.Password = Request("Password");
            // Port falls back to 25 when it is missing or not a number.
            ModelClass.Port = Sugar.ToInt(Request("Port"), 25);
            ModelClass.Smtp = Request("Smtp");

            // The boolean result of the SMTP call alone picks the reply. True gives type 1
            // "邮件发送成功", and anything else gives type 2.
            if ((EmailTo.SmtpMailToUser(ModelClass, "tester@mail.example", "test title", "test msg") == true))
            {
                this.Out("{\"type\":\"1\",\"info\":\"邮件发送成功\"}");
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"邮件发送失败\"}");
            }
        }
        #endregion
        ///##邮件模块结束##///

        ///# 模块信息部分结束 #///

        /// <summary>
        /// 授权码
        /// </summary>
        void A_AuthorizeCode()
        {
            // Reads the stored authorization code setting for the current language and returns its
            // Authorize value in the "data" field.
            System.Type ObjectType = typeof(AuthorizeCodeInfo);

            string ParamName;
            ParamName = WebSiteDictionary.Param_AuthorizeCode;

            // The log entry is written before the value is read.
            LogInfo.Log(this.Manager_Name, this.Manager_ID, this.Language_ID, "修改授权码描述", "修改授权码", "修改授权码", this.Page);
            // ParamManager holds the setting as serialized text under the key
            // WebSiteDictionary.Param_AuthorizeCode. SerializationHelper.DeSerialize turns it back
            // into an AuthorizeCodeInfo.
            AuthorizeCodeInfo ModelClass = (AuthorizeCodeInfo)SerializationHelper.DeSerialize(ObjectType, ParamManager.GetValue(this.Language_ID, ParamName));

            this.Out("{\"type\":\"1\",\"info\":\"修改授权码描述_成功\",\"data\":\"" + ModelClass.Authorize + "\"}");

        }
        /// <summary>
        /// 授权码Form
        /// </summary>
        void A_Form_AuthorizeCode()
        {
            System.Type ObjectType = typeof(AuthorizeConfigInfo);

            string ParamName;
            ParamName = WebSiteDictionary.Param_AuthorizeConfig;


            // Rebuilds an AuthorizeConfigInfo by deserializing WebAuthorize.D. The ParamName set
            // above is not used by the rest of this method.
            AuthorizeConfigInfo ModelClass = (AuthorizeConfigInfo)SerializationHelper.DeSerialize(ObjectType, WebAuthorize.D);

            // When a configuration already exists, its Key is copied into the new object, so
            // saving does not replace the key that is in place.
            if (AuthorizeConfig.GetConfig() != null)
            {
                ModelClass.Key = AuthorizeConfig.GetConfig().Key;
            }
            // ResetRealConfig is called only after SaveConfig reports success. A failed save
            // leaves the earlier state untouched and answers type 2.
            bool saveValue = AuthorizeConfig.SaveConfig(ModelClass);
            if (saveValue == true)
            {
                AuthorizeConfig.ResetRealConfig();

                this.Out("{\"type\":\"1\",\"info\":\"修改授权配置内容_成功!\"}");
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"未找到相关信息_修改授权配置内容_失败!\"}");
            }
        }
        /// <summary>
        /// Auth
        /// </summary>
        void A_Auth()
        {
            // Makes no check itself and only answers with a fixed type 1 message.
            this.Out("{\"type\":\"1\",\"info\":\"开始检测注册信息_！\"}");
        }
        /// <summary>
        /// 模块管理开始
        /// </summary>
        void J_Module_Update()
        {
            // Updates one module content record from the posted form. A blank Message_MessageTitle
            // stops the whole update and answers type 2 with the "system default content" message.
            if (Utils.StrIsNullOrEmptyNoSpace(Request("Message_MessageTitle")) == false)
            {
                Module_FieldInfo IOFieldClass = null;
                Module_ContentInfo IOClass = new Module_ContentInfo();
                string FieldValue;
                string[] TagList;

                // The plain fields are copied from the request as they are. The boolean flags
                // default to false when missing, and the record is tagged with the session's
                // language and manager.
                IOClass.Module_ID = Sugar.ToInt(Request("Module_ID"), 0);
                IOClass.M_HtmlUrl = Request("M_HtmlUrl");
                IOClass.M_IsTop = Sugar.ToBoolean(Request("M_IsTop"), false);
                IOClass.M_IsRecommend = Sugar.ToBoolean(Request("M_IsRecommend"), false);
                IOClass.M_Tag = Request("M_Tag");
                IOClass.M_Images = Request("M_Images");
                IOClass.M_Image = Request("M_Image");
                IOClass.M_Link = Request("M_Link");
                IOClass.M_Content = Request("M_Content");
                IOClass.M_Language_ID = this.Language_ID;
                IOClass.M_Manager_ID = this.Manager_ID;
                //URL默认值
                if (Utils.StrIsNullOrEmptyNoSpace(Request("Message_MessageTitle")) == false)
                {
                    IOClass.Message_MessageTitle = WebSiteUtils.Replace_HTML_PostAll(Request("Message_MessageTitle"));
                }
                else
                {
                    IOClass.Message_MessageTitle = WebSiteUtils.Replace_HTML_PostAll(WebSiteConvert.CreateBigDirName());
                }
                // When no URL is posted, a name is generated with WebSiteConvert.CreateBigDirName.
                // It is written to the record at once through Module_Content_UpdateUrl, before the
                // main update below.
                if (Utils.StrIsNullOrEmptyNoSpace(Request("Message_MessageUrl")) == false)
                {
                    IOClass.Message_MessageUrl = WebSiteUtils.Replace_HTML_PostAll(Request("Message_MessageUrl"));
                }
                else
                {
                    IOClass.Message_MessageUrl = WebSiteUtils.Replace_HTML_PostAll(WebSiteConvert.CreateBigDirName());
                    Module_Content.Module_Content_UpdateUrl(Sugar.ToInt(Request("ID"), 0), this.Manager_ID, this.Language_ID, IOClass.Message_MessageUrl);

                }
                // Content and image text pass through WebSiteUtils.Replace_HTML_PostAll, as the
                // title and URL do.
                IOClass.Message_MessageContent = WebSiteUtils.Replace_HTML_PostAll(Request("Message_MessageContent"));
                IOClass.Message_MessageImage = WebSiteUtils.Replace_HTML_PostAll(Request("Message_MessageImage"));


                Module_FieldInfo M_FieldMols;
                // Message_MessageField lists field IDs. For each ID the field definition is
                // loaded, and the request value named "P_" + Col_Name + "_Field" is read, trimmed
                // and lower-cased. For example, Col_Name "price" reads P_price_Field.
                if (Request("Message_MessageField") != null)
                {
                    TagList = Utils.JoinToArray(Request("Message_MessageField"));
                    if (TagList.Length > 0)
                    {
                        for (int i = 0; (i <= (TagList.Length - 1)); i++)
                        {
                            M_FieldMols = Module_Field.Module_Field_GetModel(Sugar.ToInt(TagList[i], 0));
                            IOFieldClass = M_FieldMols;
                            if (Utils.StrIsNullOrEmptyNoSpace(Request(("P_" + (IOFieldClass.Col_Name + "_Field")))) == false)
                            {
                                //强制变回小写
                                FieldValue = WebSiteUtils.Replace_HTML_PostAll(Request(("P_" + (IOFieldClass.Col_Name + "_Field"))).ToLower().Trim());
                            }
                            else
                            {
                                FieldValue = "";
                            }
                        }
                    }
                }
                // The comma-separated shuangXuan value is split and joined again by
                // Utils.ConvertArrayToString.
                IOClass.shuangXuan = Utils.ConvertArrayToString((Array)Request("shuangXuan").Split(','));
                IOClass.Start_Time = Request("Start_Time");
                IOClass.End_Time = Request("End_Time");
                // Audit_Status defaults to 2 when missing or not numeric. Comment count and
                // IsReverted default to 0 and false.
                IOClass.Audit_Status = Sugar.ToInt(Request("Audit_Status"), 2);
                IOClass.Message_CommentCount = Sugar.ToInt(Request("CommentCount"), 0);
                IOClass.IsReverted = Sugar.ToBoolean(Request("IsReverted"), false);

                int code;
                Module_Content IO = new Module_Content();
                // Module_Content_Update decides the outcome. A negative code is an error code and
                // is shown in square brackets with type 2. Any other code is echoed with type 1.
                code = IO.Module_Content_Update(Sugar.ToInt(Request("ID"), 0), IOClass);

                if ((code < 0))
                {
                    this.Out(("{\"type\":\"2\",\"info\":\"修改信息_出现错误代码[" + (code + "]_更新失败!\"}")));
                    return;
                }
                this.Out(("{\"type\":\"1\",\"info\":\"" + (code + "_修改信息_更新成功!\"}")));
            }
            else
            {
                this.Out("{\"type\":\"2\",\"info\":\"系统默认内容无法修改_请联系系统管理员!\"}");
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        void A_Edit()
        {
            String jsonText;
            Int32 ID;
            // Loads one module content record for editing and returns it as JSON together with its
            // custom field values.
            ID = Sugar.ToInt((Request("ID").ToString()), 0);

            Module_ContentInfo ModelClass = Module_Content.Module_Content_GetModel(ID);
            if ((ModelClass != null))
            {
                //获取自定义字段值
                String[] FieldList;
                String[] KeyList;
                String[] ValueList;

                // Module_Value_GetHashtable gives the IDs of the fields that hold values for this
                // record. Each entry is later converted to a number to load its definition and
                // stored value.
                FieldList = Module_Value.Module_Value_GetHashtable(ModelClass.Module_ID, ModelClass.ID);

                //查询值并输出
                if ((FieldList != null && FieldList.Length > 0))
                {
                    // Length - 1 + 1 is simply FieldList.Length. KeyList and ValueList are
                    // parallel arrays, one slot per field.
                    KeyList = new String[(FieldList.Length - 1 + 1)];
                    ValueList = new String[(FieldList.Length - 1 + 1)];
                    for (int i = 0; (i <= (FieldList.Length - 1)); i++)
                    {
                        Module_FieldInfo csModel = Module_Field.Module_Field_GetModel(Sugar.ToInt(FieldList[i], 0));

                        // The key takes the form Value_<Col_Name>_Field. The value is the stored
                        // Col_Value wrapped in double quotes, so it is already a JSON string
                        // literal when JoinKeyValue joins it. For example, Col_Name "price" with
                        // value 12 gives the key Value_price_Field and the value "12" in quotes.
                        KeyList[i] = ("Value_" + (csModel.Col_Name + "_Field"));
                        ValueList[i] = ("\"" + ((Module_Value.Module_Value_GetModel(
                                        ModelClass.ID, ModelClass.Module_ID, Sugar.ToInt(FieldList[i], 0))).Col_Value + "\""));
                    }
                }
                else
                {
                    // With no custom fields, one empty key and an empty quoted value are used. The
                    // "namevalue" object then becomes {"":""} instead of being left empty.
                    KeyList = new string[1];
                    ValueList = new string[1];
                    KeyList[0] = "";
                    ValueList[0] = "\"\"";
                }
                //替换URL
                ModelClass.Message_MessageUrl = WebSiteConvert.FormateFullPath(ModelClass.Message_MessageUrl);
                //替换纤细
                ModelClass.Message_MessageContent = WebSiteConvert.FormateFullPath(ModelClass.Message_MessageContent);


                //缩略图片_filename
                ModelClass.Image_FileName = WebSiteConvert.FormateFullPath(ModelClass.Image_FileName);

                //多图
                ModelClass.Message_MessageImages01 = WebSiteConvert.ConvertImageToFullJson(ModelClass.Message_MessageImages);

                //附件信息
                ModelClass.Attach_SaveFileName = WebSiteConvert.FormateFullPath(ModelClass.Attach_SaveFileName);

                // "info" holds the model serialized by Json.GetJson, which takes the value built
                // by the call shown as its second argument. "namevalue" holds the joined pairs,
                // for example {"Value_price_Field":"12"}.
                jsonText = "{\"type\":\"1\",\"info\":" + Json.GetJson(ModelClass, ObVUIuXxcvAMXMcTKC.Se7fAaabSGUMJjSkChz.sXWY8iAAaLheEJhjkpN(0x00,0x07,0x04,0x0A,0x0F,0x17)) + ",\"namevalue\":{" + JoinKeyValue(KeyList, ValueList) + "}}";

                string Message_MessageTitle = ModelClass.Message_MessageTitle;//标题
                string Message_MessageUrl = ModelClass.Message_MessageUrl;//URL

                // The log records the title and the URL after the URL has been expanded to a full
                // path.
                LogInfo.Log(this.Manager_Name, this.Manager_ID, this.Language_ID, "修改信息_编辑", "成功", "修改信息:" + Message_MessageTitle + "|" + Message_MessageUrl + "", this.Page);
                this.Out(jsonText);
                return;
            }
            // Reached only when no record exists for the ID.
            this.Out("{\"type\":\"2\",\"info\":\"未找到符合条件的数据_修改信息_失败!\"}");

        }
        /// <summary>
        /// Pairs keys[i] with values[i] as "key":value and joins the pairs with commas. Only the
        /// keys are quoted here, so every value must already be valid JSON text. values needs at
        /// least as many entries as keys. For example, keys {"a","b"} with values {"\"1\"","\"2\""}
        /// give "a":"1","b":"2".
        /// </summary>
        private static string JoinKeyValue(string[] keys, string[] values)
        {
            string[] pairs = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                pairs[i] = "\"" + keys[i] + "\":" + values[i];
            }
            return string.Join(",", pairs);
        }
        /// <summary>
        /// 更改是否显示
        /// </summary>
        void A_ContentIsShow()
        {
            // Writes straight to Response.Write instead of Out. The "type" field is the raw code
            // from Module_Content_Show. Code 1 reads "成功", and any other code is passed through as
            // the type with "失败". The ID is added as an extra "id" field.
            int id = Sugar.ToInt(Request("ID"), 0);
            int code = Module_Content.Module_Content_Show(id, Manager_ID, Language_ID);
            string reurl = "{\"type\":\"" + code + "\",\"info\":\"ID:[" + id + "]_更改显示状态_";
            if (code == 1) reurl += "成功\",\"id\":\"" + id + "\"}";
            else reurl += "失败\",\"id\":\"" + id + "\"}";
            Response.Write(reurl);
        }
        /// <summary>
        /// 更改是否显示
        /// </summary>
        void A_ContentIsHide()
        {
            // Same reply format as A_ContentIsShow, built from the code returned by
            // Module_Content_Hide.
            int id = Sugar.ToInt(Request("ID"), 0);
            int code = Module_Content.Module_Content_Hide(id, Manager_ID, Language_ID);
            string reurl = "{\"type\":\"" + code + "\",\"info\":\"ID:[" + id + "]_更改显示状态_";
            if (code == 1) reurl += "成功\",\"id\":\"" + id + "\"}";
            else reurl += "失败\",\"id\":\"" + id + "\"}";
            Response.Write(reurl);
        }
        /// <summary>
        /// 文章内容移动
        /// </summary>
        void A_ContentMove()
        {
            // Moves the contents listed in List_ID, passed as raw text, into the channel given by
            // Channel_ID. Only the boolean result of Module_Content_MoveToChannel picks the reply.
            String List_ID;
            Int32 Channel_ID;
            List_ID = (Request("List_ID"));
            Channel_ID = Sugar.ToInt(Request("Channel_ID"), 0);

            Boolean back;
            back = Module_Content.Module_Content_MoveToChannel(Manager_ID, List_ID, Channel_ID);
            if ((back == true))
            {
                this.Out("{\"type\":\"1\",\"info\":\"文章内容移动至栏目成功!\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"文章内容移动至栏目失败!\"}");
        }
        /// <summary>
        /// 栏目排序
        /// </summary>
        void A_ChannelOrder()
        {
            int back;
            Channel ChannelClass = new Channel();
            ChannelInfo ChannelMols = new ChannelInfo();
            ChannelMols.P_ID = Sugar.ToInt(Request("Parent_ID"), 0);
            Boolean code;

            // Reads the highest order value for the current language, passed as a string. The
            // "start" position must be below it.
            back = Channel.Channel_GetMaxOrderID(Language_ID.ToString());

            // A start of back or more is refused as already last. With back 10, start 9 passes and
            // start 10 is refused. Convert.ToInt32 returns 0 for a missing value and throws
            // FormatException for non-numeric text.
            if ((Convert.ToInt32((Request("start"))) > back - 1))
            {
                this.Out(("{\"type\":\"2\",\"info\":\"该栏目排序已经为最后一个。无法完成本次操作!\"}"));
                return;
            }
            // Only a true result from Channel_UpdateOrder gives type 1. False means nothing
            // matched or the order did not change.
            code = Channel.Channel_UpdateOrder(Manager_ID, Language_ID, Sugar.ToInt(Request("start"), 0), Sugar.ToInt(Request("end"), 0));
            if ((code == true))
            {
                this.Out("{\"type\":\"1\",\"info\":\"修改栏目排序值_成功!\"}");
                return;
            }
            this.Out("{\"type\":\"2\",\"info\":\"未找到相关栏目内容或未更改排序_修改栏目排序值_失败!\"}");

        }
        /// <summary>
        /// 文章排序
        /// </summary>
        void A_ContentOrder()
        {
            int back;
            bool Code;


            // Here the maximum order comes from the Parent_ID request text, not from the language.
            back = Module_Content.Module_Content_GetMaxOrderID(Request("Parent_ID"));

            // Applies the same bound as A_ChannelOrder: a start of back or more is refused.
            if ((Convert.ToInt32((Request("start"))) > back - 1))
            {
                this.Out(("{\"type\":\"2\",\"info\":\"该文章排序已经为最后一个。无法完成本次操作!\"}"));
                return;
            }

            // The boolean result of the update is not looked at. The reply below is type 1
            // whenever the bound check passes.
            Code = Module_Content.Module_Content_UpdateOrder(Manager_ID, Language_ID, Sugar.ToInt(Request("start"), 0), Sugar.ToInt(Request("end"), 0));



            this.Out("{\"type\":\"1\",\"info\":\"修改文章排序值_成功!\"}");


        }
        /// <summary>
        /// 批量排序
        /// </summary>
        void A_ContentOrderList()
        {

            int back;
            // Only reads the maximum order value for Parent_ID. The fixed type 1 message follows
            // with no other call.
            back = Module_Content.Module_Content_GetMaxOrderID(Request("Parent_ID"));



            this.Out("{\"type\":\"1\",\"info\":\"文章批量排序_成功!\"}");


        }
        /// <summary>
        /// 修改
        /// </summary>
        void I_Update()
        {
            ///公共信息开始
            string Url_Name = WebSiteDictionary.Param_SendTestEmail + "," + WebSiteDictionary.Param_AuthorizeCode + "," + WebSiteDictionary.Param_SendTestEmailAdress;
            // Saves one panel settings section. Url_Name above is the comma-joined list of three
            // parameter names. The posted Url_Name has that exact list and all commas removed, and
            // what is left is parsed as the section number.
            string Url_Name_ok;
            string PanelTagHtml;
            PanelTagHtml = "";
            if (Request("Url_Name") != null)
            {
                ///开始
                Url_Name_ok = Request("Url_Name");
                //强制设定的
                string Url_Name_Num = Url_Name_ok.Replace(Url_Name, "");
                // For example, a posted value made of the joined list followed by ",4" leaves "4"
                // and selects case 4. Leftover text that is not a number gives 0 through
                // Utils.StrToInt.
                Url_Name_Num = Url_Name_Num.Replace(",", "");
                //意外的数值
                string Url_Name_Num_Out = "";
                int Url_Name_Num_Ok = Utils.StrToInt(Url_Name_Num, 0);
                bool Param_ContentIs = false;
                String[] TagList;
                // Cases 0 and 1 only mark success. Case 2 saves the authorization config, case 3
                // deletes tags, and case 4 builds the panel tag text. Any other number leaves
                // Param_ContentIs false and answers type 2.
                switch (Url_Name_Num_Ok)
                {
                    case 0:
                        Url_Name_Num_Out = "";
                        //不做任何验证
                        Param_ContentIs = true;
                        break;
                    case 1:
                        Url_Name_Num_Out = "邮件";
                        //不做任何验证
                        Param_ContentIs = true;
                        break;
                    case 2:
                        Url_Name_Num_Out = "授权码";
                        //检测是模块还是授权码
                        if (Utils.StrIsNullOrEmptyNoSpace(Request("Authorize")) == false)
                        {
                            // The posted Authorize text is deserialized into an
                            // AuthorizeConfigInfo. When both it and the current config exist, the
                            // current Key is kept, as in A_Form_AuthorizeCode.
                            AuthorizeConfigInfo ModelClass = (AuthorizeConfigInfo)SerializationHelper.DeSerialize(typeof(AuthorizeConfigInfo), Request("Authorize"));

                            if (ModelClass != null && AuthorizeConfig.GetConfig() != null)
                            {
                                ModelClass.Key = AuthorizeConfig.GetConfig().Key;
                            }

                            // A failed save returns at once with type 2, so the score settings
                            // below are not written. A successful save calls ResetRealConfig
                            // before going on.
                            bool saveValue = AuthorizeConfig.SaveConfig(ModelClass);
                            if (saveValue == true)
                            {
                                AuthorizeConfig.ResetRealConfig();
                                Param_ContentIs = true;
                            }
                            else
                            {
                                this.Out("{\"type\":\"2\",\"info\":\"未找到相关信息_修改授权配置内容_失败!\"}");
                                return;
                            }
                        }
                        else
                        {
                            // An empty Authorize value ends the request here with a type 1 prompt,
                            // and nothing is saved.
                            this.Out("{\"type\":\"1\",\"info\":\"授权码没有_选择验证并保存!\"}");
                            return;
                        }

                        break;
                    case 3:
                        Url_Name_Num_Out = "标签替换设置";
                        Param_ContentIs = true;

                        //先记录
                        String[] List_ID;
                        TagInfo ModelClass_Tag = new TagInfo();
                        // Deletes the tags listed in List_ID one by one and then removes them from
                        // the in-memory dictionary in one call, the same steps as E_Tag_Delete_PL.
                        List_ID = Utils.JoinToArray(Request("List_ID"));

                        for (int i = 0; i < List_ID.Length; i++)
                        {
                            ModelClass_Tag = Data.Tag.Tag_GetModel(Sugar.ToInt(List_ID[i], 0));
                            Tag.Tag_Delete(Sugar.ToInt(List_ID[i], 0), this.Manager_ID, this.Language_ID);
                        }

                        //替换新列表
                        WebSiteDictionary.Remove_Tag(this.Manager_ID, List_ID);

                        break;
                    case 4:
                        Url_Name_Num_Out = "面板常用设置";
                        // Each tagExternal field (4, then 3, 2, 1) becomes one labelled group. Its
                        // comma-separated items are trimmed and lower-cased as one string, split,
                        // and written as they are, one per line, inside "[ ... ]". For example,
                        // "a,b" gives the first label, then [, a, b and ] on separate lines.
                        if (Utils.StrIsNullOrEmptyNoSpace(Request("tagExternal4")) == false)
                        {
                            TagList = Utils.JoinToArray(Request("tagExternal4").Trim().ToLower());
                            PanelTagHtml = "\"第一组设置\":\n       [\n";
                            for (int i = 0; (i <= (TagList.Length - 1)); i++)
                            {
                                PanelTagHtml = PanelTagHtml + TagList[i];
                                if (i != TagList.Length - 1) PanelTagHtml = PanelTagHtml + ",\n";
                                else PanelTagHtml = PanelTagHtml + "\n";
                            }
                            PanelTagHtml = PanelTagHtml + "       ]";
                        }
                        if (Utils.StrIsNullOrEmptyNoSpace(Request("tagExternal3")) == false)
                        {
                            TagList = Utils.JoinToArray(Request("tagExternal3").Trim().ToLower());
                            // Each later group is opened with ",\n" whether or not an earlier
                            // group was written.
                            PanelTagHtml += ",\n  \"第二组设置\":\n       [\n";
                            for (int i = 0; (i <= (TagList.Length - 1)); i++)
                            {
                                PanelTagHtml = PanelTagHtml + TagList[i];
                                if (i != TagList.Length - 1) PanelTagHtml = PanelTagHtml + ",\n";
                                else PanelTagHtml = PanelTagHtml + "\n";
                            }
                            PanelTagHtml = PanelTagHtml + "       ]";
                        }
                        if (Utils.StrIsNullOrEmptyNoSpace(Request("tagExternal2")) == false)
                        {
                            TagList = Utils.JoinToArray(Request("tagExternal2").Trim().ToLower());
                            PanelTagHtml += ",\n  \"第三组设置\":\n       [\n";
                            for (int i = 0; (i <= (TagList.Length - 1)); i++)
                            {
                                PanelTagHtml = PanelTagHtml + TagList[i];
                                if (i != TagList.Length - 1) PanelTagHtml = PanelTagHtml + ",\n";
                                else PanelTagHtml = PanelTagHtml + "\n";
                            }
                            PanelTagHtml = PanelTagHtml + "       ]";
                        }
                        if (Utils.StrIsNullOrEmptyNoSpace(Request("tagExternal1")) == false)
                        {
                            TagList = Utils.JoinToArray(Request("tagExternal1").Trim().ToLower());
                            PanelTagHtml += ",\n  \"第四组设置\":\n       [\n";
                            for (int i = 0; (i <= (TagList.Length - 1)); i++)
                            {
                                PanelTagHtml = PanelTagHtml + TagList[i];
                                if (i != TagList.Length - 1) PanelTagHtml = PanelTagHtml + ",\n";
                                else PanelTagHtml = PanelTagHtml + "\n";
                            }
                            PanelTagHtml = PanelTagHtml + "       ]";
                        }
                        Param_ContentIs = true;
                        break;
                }
                if (Param_ContentIs == true)
                {
                    // Every section except 4 saves the four score values and logs the posted
                    // fields. Section 4 stores only the built PanelTagHtml under
                    // Param_PanelTagHtml.
                    if (Url_Name_Num_Ok != 4)
                    {
                        //成功保存之后更新数据修改权限积分
                        P_Manager_Base managerObj = new P_Manager_Base();
                        //以前设定的积分
                        int Manager_Score_Old = ParamManager.GetValue(Language_ID, WebSiteDictionary.Param_ManagerSetScore, 0);
                        // The scores come from the request, with each missing value treated as 0.
                        Manager_Score P_ManagerMols = new Manager_Score();
                        P_ManagerMols.Set_TCScore = Sugar.ToInt(Request("Set_TCScore"), 0);
                        P_ManagerMols.Edit_TCScore = Sugar.ToInt(Request("Edit_TCScore"), 0);
                        P_ManagerMols.Del_TCScore = Sugar.ToInt(Request("Del_TCScore"), 0);
                        P_ManagerMols.Check_TCScore = Sugar.ToInt(Request("Check_TCScore"), 0);
                        //新设定的默认设置的编辑档案权限分值
                        int Manager_Score_New = P_ManagerMols.Edit_TCScore;
                        // The new settings are stored in both branches. Only when the edit score
                        // differs from the stored one is Manager_Update_ResetAllScore also called
                        // with the old and new values.
                        if (Manager_Score_Old == Manager_Score_New)
                        {
                            ParamManager.SetValue(Language_ID, WebSiteDictionary.Param_ManagerSetScore, P_ManagerMols.toString());
                        }
                        else
                        {

                            ParamManager.SetValue(Language_ID, WebSiteDictionary.Param_ManagerSetScore, P_ManagerMols.toString());
                            //更改了数据权限
                            managerObj.Manager_Update_ResetAllScore(Manager_Score_Old, Manager_Score_New, 0);

                        }

                        // The registration switch is written only when isOpenRegister was posted.
                        if (Request("isOpenRegister") != null)
                        {
                            ParamManager.SetValue(Language_ID, WebSiteDictionary.Param_Register, Request("isOpenRegister").ToString());
                        }
                        //记录信息开始
                        string paramtext = "首页广告：" + Request("indexImg") + "<br>" +
                                "代理费用：" + Request("attesMoney") + "<br>" +
                                "授权等级：" + Request("attesGrade") + "<br>" +
                                "免责声明：" + Request("disclaimer") + "<br>" +
                                "授权类型：" + Request("attesPower") + "<br>" +
                                "最大授权域名数：" + Request("domainNumber") + "<br>"
                        ;
                        // The advertisement, fee, grade, disclaimer, type and domain-count fields
                        // are only written into the log text here. This method does not save them.
                        LogInfo.Log(this.Manager_Name, this.Manager_ID, this.Language_ID, "修改面板配置_“" + Url_Name_Num_Out + "”_成功", paramtext, "更新配置成功", this.Page);
                    }
                    else
                    {
                        //面板常用设置
                        ParamManager.SetValue(Language_ID, WebSiteDictionary.Param_PanelTagHtml, PanelTagHtml);
                    }

                    // Reached for every section that set Param_ContentIs, including cases 0 and 1,
                    // which change nothing before the save steps above.
                    this.Out("{\"type\":\"1\",\"info\":\"成功修改面板配置_“" + Url_Name_Num_Out + "”!\"}");
                    return;
                }
                this.Out("{\"type\":\"2\",\"info\":\"未找到面板配置_“" + Url_Name_Num_Out + "”!\"}");
                return;
            }

            this.Out("{\"type\":\"2\",\"info\":\"参数错误无法修改面板配置!\"}");

        }
        /// <summary>
        /// 修改二级域名
        /// </summary>
        void I_Update_Domain()
        {
            ///公共信息开始
            string Url_Name = WebSiteDictionary.Param_Domain2ID;
            // Same Url_Name stripping as I_Update, but based on Param_Domain2ID alone. Unlike
            // I_Update, a leftover of 0 does not count as success, and only 1 does.
            string Url_Name_ok;

            if (Request("Url_Name") != null)
            {
                ///开始
                Url_Name_ok = Request("Url_Name");
                //强制设定的
                string Url_Name_Num = Url_Name_ok.Replace(Url_Name, "");
                Url_Name_Num = Url_Name_Num.Replace(",", "");
                //意外的数值
                string Url_Name_Num_Out = "";
                int Url_Name_Num_Ok = Utils.StrToInt(Url_Name_Num, 0);
                bool Param_ContentIs = false;
                switch (Url_Name_Num_Ok)
                {
                    case 0:
                        Url_Name_Num_Out = "";
                        break;
                    case 1:
                        Url_Name_Num_Out = "域名设置";
                        //不做任何验证
                        Param_ContentIs = true;
                        break;
                }
                if ((Param_ContentIs == true))
                {
                    P_Manager_Base managerObj = new P_Manager_Base();
                    // The value saved is the request field whose name is Param_Domain2ID itself.
                    // The log wraps the same value in "=" signs.
                    ParamManager.SetValue(Language_ID, WebSiteDictionary.Param_Domain2ID, Request(WebSiteDictionary.Param_Domain2ID).ToString());

                    /// 记录信息开始
                    LogInfo.Log(this.Manager_Name, this.Manager_ID, this.Language_ID, "修改面板配置_“" + Url_Name_Num_Out + "”_成功", "=" + Request(WebSiteDictionary.Param_Domain2ID) + "=", "更新配置成功", this.Page);
                    this.Out("{\"type\":\"1\",\"info\":\"成功修改面板配置_“" + Url_Name_Num_Out + "”!\"}");
                    return;
                }
                this.Out("{\"type\":\"2\",\"info\":\"未找到面板配置_“" + Url_Name_Num_Out + "”!\"}");
                return;
            }

            this.Out("{\"type\":\"2\",\"info\":\"参数错误无法修改面板配置!\"}");

        }
        /// <summary>
        /// 修改邮箱配置
        /// </summary>
        void I_Update_EmailConfig()
        {
            // 公共信息开始
            string Url_Name = WebSiteDictionary.Param_EmailConfig;
            // Saves the mail account settings. The section number is found by removing
            // Param_EmailConfig and commas from the posted Url_Name.
            string Url_Name_ok;

            if ((Request("Url_Name") != null))
            {
                /// 开始
                Url_Name_ok = Request("Url_Name");
                //强制设定的
                string Url_Name_Num = Url_Name_ok.Replace(Url_Name, "");
                Url_Name_Num = Url_Name_Num.Replace(",", "");
                //意外的数值
                string Url_Name_Num_Out = "";
                int Url_Name_Num_Ok = Sugar.ToInt(Url_Name_Num, 0);
                bool Param_ContentIs = false;

                EmailInfo ModelClass = new EmailInfo();

                string ParamName;
                ParamName = WebSiteDictionary.Param_EmailConfig;

                switch (Url_Name_Num_Ok)
                {
                    // Section 0 counts as success without saving anything, so the reply is type 1
                    // while ModelClass stays empty.
                    case 0:
                        Url_Name_Num_Out = "";
                        //不做任何验证
                        Param_ContentIs = true;
                        break;
                    case 1:
                        Url_Name_Num_Out = "邮箱配置";
                        ModelClass.UserName = Request("UserName");
                        ModelClass.Emailname = Request("Emailname");
                        ModelClass.Password = Request("Password");
                        // As in E_EmailConfig_Ver, Port falls back to 25. Reply_Email is also
                        // taken here.
                        ModelClass.Port = Sugar.ToInt(Request("Port"), 25);
                        ModelClass.Smtp = Request("Smtp");
                        ModelClass.Reply_Email = Request("Reply_Email");


                        // The settings are serialized into one text value and stored under
                        // Param_EmailConfig for the current language. Success depends only on the
                        // boolean returned by ParamManager.SetValue.
                        string ObjectJson = SerializationHelper.Serialize(ModelClass);

                        //不做任何验证
                        Param_ContentIs = ParamManager.SetValue(
                                                          this.Language_ID, ParamName, ObjectJson);
                        break;
                }
                if (Param_ContentIs == true)
                {
                    P_Manager_Base managerObj = new P_Manager_Base();


                    /// 记录信息开始
                    LogInfo.Log(this.Manager_Name, this.Manager_ID, this.Language_ID, "修改面板配置_“" + Url_Name_Num_Out + "”_成功", "=" + ModelClass.UserName + ":" + ModelClass.Emailname + "=", "更新配置成功", this.Page);
                    // The log entry records only the user name and mail name.
                    this.Out("{\"type\":\"1\",\"info\":\"成功修改面板配置_“" + Url_Name_Num_Out + "”!\"}");
                    return;
                }
                this.Out("{\"type\":\"2\",\"info\":\"未找到面板配置_“" + Url_Name_Num_Out + "”!\"}");
                return;
            }

            this.Out("{\"type\":\"2\",\"info\":\"参数错误无法修改面板配置!\"}");

        }

        /// <summary>
        /// Reads "action" through the class's Request helper and ignores the context argument. The
        /// switch matches the exact, case-sensitive action name. A missing or unknown action writes
        /// no response at all.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            string action = Request("action");
            if ((action != null))
            {
                switch (action)
                {
                    // Each case calls one handler and breaks. The handler writes its own reply,
                    // and nothing more is written here.
                    case "KeywordGroup_Delete":
                        ///关键词组删除
                        KeywordGroup_Delete();
                        break;
                    #region 链接管理开始
                    case "Link_Delete":
                        ///删除
                        Link_Delete();
                        break;
                    case "Link_Show":
                        ///显示
                        Link_Show();
                        break;
                    case "Link_NoShow":
                        ///隐藏
                        Link_NoShow();
                        break;
                    #endregion
                    #region 邮件管理开始
                    // E_Work starts, marks or resumes a mail task according to its stored flags.
                    case "E_Work":
                        ///启动或者停止邮件
                        E_Work();
                        break;
                    case "E_SendMailHistory_Delete":
                        ///删除邮件历史
                        E_SendMailHistory_Delete();
                        break;
                    case "E_SendMailReturn_Delete":
                        ///删除邮件退信地址
                        E_SendMailReturn_Delete();
                        break;
                    case "E_SendMail_Delete":
                        ///删除邮件内容
                        E_SendMail_Delete();
                        break;
                    case "E_Tag_Delete":
                        ///删除标签
                        E_Tag_Delete();
                        break;
                    case "E_Tag_Delete_PL":
                        ///批量删除标签
                        E_Tag_Delete_PL();
                        break;
                    #endregion
                    #region 系统管理授权项
                    case "A_AuthorizeCode":
                        //系统管理授权码
                        A_AuthorizeCode();
                        break;
                    case "A_Form_AuthorizeCode":
                        //系统管理授权码Form
                        A_Form_AuthorizeCode();
                        break;
                    case "A_Auth":
                        //检测注册信息
                        A_Auth();
                        break;
                    #endregion
                    #region 模块管理开始
                    case "J_Module_Update":
                        /// 更改模块内容
                        J_Module_Update();
                        break;
                    #endregion
                    #region 模块类容开始
                    case "A_Edit":
                        ///编辑
                        A_Edit();
                        break;
                    case "A_ContentIsShow":
                        ///更改是否显示
                        A_ContentIsShow();
                        break;
                    case "A_ContentIsHide":
                        ///更改是否显示
                        A_ContentIsHide();
                        break;
                    case "A_ContentMove":
                        ///文章内容移动
                        A_ContentMove();
                        break;
                    case "A_ChannelOrder":
                        ///栏目排序
                        A_ChannelOrder();
                        break;
                    case "A_ContentOrder":
                        ///文章排序
                        A_ContentOrder();
                        break;
                    case "A_ContentOrderList":
                        ///批量排序
                        A_ContentOrderList();
                        break;
                    // The action name S_Update_Domain does not match the handler's name. Clients
                    // must send S_Update_Domain to reach I_Update_Domain.
                    case "S_Update_Domain":
                        ///二级域名修改
                        I_Update_Domain();
                        break;
                    #endregion
                    #region 错误管理
                    case "ErrorLog_Delete":
                        ///删除单个错误日志
                        ErrorLog_Delete();
                        break;
                    case "ErrorLog_Delete_PL":
                        ///批量删除错误日志
                        ErrorLog_Delete_PL();
                        break;
                    case "ErrorLog_Delete_All":
                        ///清空错误日志
                        ErrorLog_Delete_All();
                        break;
                    #endregion
                    #region 系统日志
                    case "SysLog_Delete":
                        ///删除单个系统日志
                        SysLog_Delete();
                        break;
                    case "SysLog_Delete_PL":
                        ///批量删除系统日志
                        SysLog_Delete_PL();
                        break;
                    case "SysLog_Delete_All":
                        ///清空系统日志
                        SysLog_Delete_All();
                        break;
                    #endregion
                    #region 邮箱配置
                    case "E_EmailConfig_Delete":
                        ///删除邮箱配置
                        E_EmailConfig_Delete();
                        break;
                    case "E_EmailConfig_Delete_PL":
                        ///批量删除邮箱配置
                        E_EmailConfig_Delete_PL();
                        break;
                    case "E_EmailConfig_Ver":
                        ///验证邮箱配置
                        E_EmailConfig_Ver();
                        break;
                    // Saving the mail configuration and testing it (E_EmailConfig_Ver) are
                    // separate actions, so a test does not store the posted settings.
                    case "I_Update_EmailConfig":
                        ///修改邮箱配置
                        I_Update_EmailConfig();
                        break;
                    #endregion
                    #region 面板管理开始
                    // I_Update covers the general panel sections. The number left over in Url_Name
                    // chooses among them.
                    case "I_Update":
                        ///修改面板配置
                        I_Update();
                        break;
                    #endregion
                }
            }
        }
    }
}
