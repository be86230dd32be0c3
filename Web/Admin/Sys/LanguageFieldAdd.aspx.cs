using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Data;
using Entity;
using WebSite;

namespace Web.Admin.Sys
{
    public partial class LanguageFieldAdd : ManageBasePage
    {
        protected bool isset = false;
        protected int languageid = 0;
        protected string languagestr = "";
        protected void Page_Init(object sender, EventArgs e)
        {
			//权限检查
			isset = (Get_WebGroupId() < 1);
			if (isset)
			{
				CheckCreatorPower();
				return;
			}
			if (CMSRequest.GetQueryInt("cid") >= 1)
			{
				CheckPower("ketang_languagefield_edit");
			}
			else
			{
				CheckPower("ketang_languagefield_add");
			}
        }

        protected void Page_Load(object sender, EventArgs e)
        {
			if (!Page.IsPostBack)
            {
				languageid = CMSRequest.GetQueryInt("LanguageId");
				if (!isset)
				{
					languageid = Get_LanguageId();
				}
				int LanguageId = CMSRequest.GetInt("hid_id");
				LanguageFieldInfo cinfo = null;
				if (LanguageId != 0)
				{
					cinfo = Data.LanguageField.LanguageField_GetModel(LanguageId);
					if (cinfo == null)
					{
						PrintError("访问的页面参数错误！", Convert.ToString(Page.Request.UrlReferrer), true);
					}
					txbMark.Text = cinfo.Mark;
					txbTip.Text = cinfo.Tip;
					txbValues.Text = cinfo.Values;
					languageid = cinfo.Language_ID;
					txbMark.Enabled = false;
					BtnName = "修改";
				}
				else if (languageid <= 0)
				{
					PrintError("指定的语言版本ID不存在！", Convert.ToString(Page.Request.UrlReferrer), true);
				}
				LanguageInfo Language_model = Data.Language.Language_GetModel(languageid);
				if (Language_model != null)
				{
					languagestr = Language_model.LanguageName;
					if (!CheckCreatorPowerBool() && Language_model.WebGroup_ID != Get_WebGroupId())
					{
						PrintError("无权操作该语言版本！", Convert.ToString(Page.Request.UrlReferrer), true);
					}
					WebGroupInfo gmodel = Data.WebGroup.WebGroup_GetModel(Language_model.WebGroup_ID);
					if(gmodel!=null)
					languagestr = "应用网站组版本[<font color=\"red\">" + gmodel.WebName + "</font>]语言包组，"+ languagestr + " <font color=\"red\">当前操作只对应用网站组有效，若要对网站组有效，请勿指定语言版本</font>";
				}
                litActionName.Text = BtnName + "语言版本常量";
                lnbBtn.Text = "<span>" + BtnName + "</span>";//设置按钮名
				litTopReturn.Text = "<a href=\"LanguageFieldList.aspx?id=" + languageid + "\">返回上一级</a>";
				litReturn.Text = "<a href=\"LanguageFieldList.aspx?id=" + languageid + "\">语言项目</a>";
			}
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
			if (txbMark.Text.Trim() == "") 
			{PrintErrorGoBack("常量项不能为空！", false); }
			if (txbTip.Text.Trim() == "") 
			{PrintErrorGoBack("说明不能为空！", false); }
			int LanguageId = CMSRequest.GetQueryInt("hid_id");
			//增加操作
			LanguageFieldInfo cinfo = new LanguageFieldInfo();
			if (LanguageId != 0)
			{
				cinfo = Data.LanguageField.LanguageField_GetModel(LanguageId);
				if (cinfo == null)
				{
					PrintErrorGoBack("访问的页面参数错误！", false);
				}
				if (cinfo != null && !CheckCreatorPowerBool() && cinfo.WebGroup_ID != Get_WebGroupId())
				{
					PrintError("无权操作该语言版本！", Convert.ToString(Page.Request.UrlReferrer), true);
				}
			}
			languageid = CMSRequest.GetInt("LanguageId");
			cinfo.Mark = txbMark.Text.Trim().ToLower(); 
			cinfo.Tip = txbTip.Text; 
			cinfo.Values = txbValues.Text;
			cinfo.Addtime = DateTime.Now;
			if (LanguageId != 0)
			{
				if (Data.LanguageField.LanguageField_Update(cinfo) > 0)
				{
					WebSiteDictionary.Update_LanguageField(cinfo.Mark, cinfo.Language_ID, cinfo.Values);
					PrintOk("版本<span style=\"font-weight:bold;color:red\">" + cinfo.Language_ID + "</span>常量修改成功，请继续操作",
                        "LanguageFieldList.aspx?id=" + cinfo.Language_ID, false);
					return;
				}
				PrintErrorGoBack("修改失败！", false);
				return;
			}
			LanguageInfo Language_model = Data.Language.Language_GetModel(languageid);
			if (Language_model == null)
			{
				PrintErrorGoBack("指定的语言版本ID不存在！", false);
			}
			else
			{
				//新增特有
				cinfo.Language_ID = languageid;
				cinfo.WebGroup_ID = Language_model.WebGroup_ID;
				if (!CheckCreatorPowerBool() && Language_model.WebGroup_ID != Get_WebGroupId())
				{
					PrintError("无权操作该语言版本！", Convert.ToString(Page.Request.UrlReferrer), true);
				}
			}
			bool Repeat_Mark = (Data.LanguageField.LanguageField_SearchCount("Mark='" + cinfo.Mark.Replace("'", "''") + "' and Language_ID=" + cinfo.Language_ID) > 0);
			if (Repeat_Mark)
			{
				PrintErrorGoBack("常量已包含在语言版本中！", false);
			}
			cinfo.ID = Data.LanguageField.LanguageField_Add(cinfo);
			if (cinfo.ID <= 0)
			{
				PrintErrorGoBack("增加失败！", false);
				return;
			}
			WebSiteDictionary.Update_LanguageField(cinfo.Mark, cinfo.Language_ID, cinfo.Values);
			PrintOk("语言版本<span style=\"font-weight:bold;color:red\">" + cinfo.Language_ID + "</span>常量增加成功，请继续操作",
                "LanguageFieldList.aspx?id=" + cinfo.Language_ID, false);
        }
    }
}
