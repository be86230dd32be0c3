/*
 * Lists the fields of one language record for the admin area. Page_Init picks a permission check
 * based on the current web group id. On the first request, Page_Load reads the id from the query
 * string and builds a filter from it. It then counts and loads one page of fields, binds them to
 * the repeater, and sets the title and the add-field link. Each repeater row shows its field value
 * with HTML removed.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Entity ;
using Common;

namespace Web.Admin.Sys
{
	/// <summary>
	/// 模板字段列表
	/// </summary>
	public class LanguageFieldList :ManageBasePage
	{
		/// <summary>
		/// True when the current web group id is below 1; decides which permission check Page_Init
		/// runs.
		/// </summary>
		protected bool isset; 
		protected int id;  
		protected string languagestr; 

		protected System.Web.UI.WebControls.Literal litActionName;
		protected System.Web.UI.WebControls.Literal litAdd;
		protected System.Web.UI.WebControls.Literal litPage;
		protected System.Web.UI.WebControls.Repeater replist;
 

		protected void Page_Init(object sender, System.EventArgs e)
		{
			//权限检查
			isset = ManageBasePage.Get_WebGroupId() < 1;
			if (!isset)
			{
				CheckPower( ActionsPager.AT_profield );
			}
			else
			{
				CheckCreatorPower(); 
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// With no sort given, the list falls back to ascending order by ID.
				if (Common.Utils.StrIsNullOrEmpty(GetOrderBy))
				{
					GetOrderBy = "ID";
					GetOrderSort = "asc";
				}

				string strTemp = "" ;
				this.id = Common.CMSRequest.GetQueryInt("id") ;
				Entity.LanguageInfo tsInfo = new Entity.LanguageInfo();
				//绑定数据
				if (this.id > 0)
				{
					strTemp += "Language_ID=" + this.id;
					// Users without creator power only see their own web group, e.g. id 5 in group
					// 3 gives "Language_ID=5 and WebGroup_ID=3".
					if (!ManageBasePage.CheckCreatorPowerBool())
					{ 
						strTemp += " and WebGroup_ID=" + ManageBasePage.Get_WebGroupId(); 
					}
					//加载数据
					tsInfo = Data.Language.Language_GetModel(this.id);
				}
				else
				{
					PrintError("请求出错！", Convert.ToString(this.Request.UrlReferrer), true );
				}
				//按关键字查询
				string GetSearch = strTemp ;

				//绑定列表
				pager.Itemcount = Data.LanguageField.LanguageField_SearchCount(GetSearch);
				// The count is fetched first and passed in, so the pager can work out the page
				// slice.
				IList<Entity.LanguageFieldInfo> listTemplate = Data.LanguageField.LanguageField_Search_IList(pager.Itemcount, pager.Pagesize, pager.Pageno, GetSearch, GetOrderBy, GetOrderSort);
				replist.DataSource = listTemplate;
				replist.DataBind();
				litPage.Text = pager.AdminPageList;

				// If the web group is missing, the title shows the bare language name with no
				// breadcrumb.
				if (tsInfo != null)
				{
					languagestr = tsInfo.LanguageName;
					Entity.WebGroupInfo WGInfo = Data.WebGroup.WebGroup_GetModel(tsInfo.WebGroup_ID);
					if (WGInfo != null)
					{
						languagestr =  "模块管理&nbsp;»&nbsp;多语言栏目管理&nbsp;»&nbsp;" + WGInfo.WebName + "&nbsp;»&nbsp;" + languagestr ;
					}
				}
				//操作名表示
				litActionName.Text = "字段列表 - (" + languagestr + ")";
				//新加字段链接表示
				litAdd.Text = "<a href=LanguageFieldAdd.aspx?LanguageId=" + this.id +">新加字段</a>" ;
			}
		}

		protected string RemoveHtml(string str)
		{
			return Common.Utils.RemoveHtml(str);
		}

		protected void replist_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			//绑定列表 
			if(e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem )
			{
				// Only Item and AlternatingItem rows carry a DataItem; header and footer rows are
				// skipped.
				Entity.LanguageFieldInfo model=(Entity.LanguageFieldInfo)e.Item.DataItem; 
				Literal litValue=(Literal)e.Item.FindControl("litValue");
				litValue.Text=RemoveHtml(model.Values) ;
			} 
		}
	}
}
