/*
 * Handles admin requests that delete forms, items and entries. Each handler checks a named power,
 * reads a single id or a comma-separated ids list, deletes only records tied to the current member
 * and role id, and writes an ok result. Form deletion keeps only forms that pass a per-id role
 * check. It removes content files when the DeleteFile setting is positive, then removes contents,
 * fields, tables and forms.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using Entity;
using Data;
using Config;
using Common;
using WebSite;



using ICSharpCode.SharpZipLib.Zip;

using JRO;
using System.Data.OleDb;


namespace Web.Admin
{
  /// <summary>
  /// Action 的摘要说明
  /// </summary>
  public partial class Action : IHttpHandler, IRequiresSessionState
  {

    private void DeleteForm(HttpContext e)
    {
CheckPower("Form");
int id = RequestInt("id");
string ids = RequestString("ids");

ManageBasePage IsChece=new ManageBasePage();
bool allowed=false;
if(id>0){
	allowed=IsChece.CheckAdminRole(id.ToString(),"Powers",true);
	if(!allowed){
		WriteResult("nopower");
	}
	ids=id.ToString();
}
// An unusable ids list ends the request as ok without touching any data.
if(!IsValidIds(ids)){
	WriteResult("ok");
	return;
}

string[] idArr = Regex.Split(ids, ",");

// Using the requested count as both count and page size returns every matching form in a single
// page.
IList<FormInfo>  formList=  Data.FormDiy.Form_Search_IList(idArr.Length,idArr.Length,1,"FormId in("+ids+") and Member='"+Pub.ShowMember()+"' and RoleId='"+Pub.ShowMemberRoleId()+"'","FormId","desc");

// The leading "0" keeps the IN list non-empty, so "0" alone means no form passed the check;
// allowed forms 5 and 9 give "0,5,9".
string formIds="0";

foreach (FormInfo form in formList)
{
	allowed=IsChece.CheckAdminRole(form.FormId.ToString(),"Powers",true);
	if(allowed){
		formIds=formIds+","+form.FormId;
	}
}

bool deleteFiles=GetSettingInt("DeleteFile")>0;

if(formIds=="0"){
	WriteResult("ok");
	return;
}

if(deleteFiles){
  int contentCount=Data.Form_Content.Form_Content_SearchCount("FormId in("+formIds+")");
  // Math.Max keeps the page size at least 1 when no content rows exist.
  IList<Form_ContentInfo>  contentList=  Data.Form_Content.Form_Content_Search_IList(contentCount,Math.Max(contentCount,1),1,"FormId in("+formIds+")","ContentID","desc");

  string contentKeys="";
  string contentIds="";
foreach (Form_ContentInfo content in contentList)
{
	if(contentKeys!=""){
		contentKeys=contentKeys+",";
		contentIds=contentIds+",";
	}
	contentIds=contentIds+content.ContentID;
	// Keys are quoted for the file lookup, while ids stay bare.
	contentKeys=contentKeys+"'"+content.ContentID+"'";
}

DeleteContentFiles(contentKeys);

if(contentIds!=""){
	DeleteFormContents(formIds,Pub.ShowMember(),Pub.ShowMemberRoleId());
}
}else{
	DeleteFormContents(formIds,Pub.ShowMember(),Pub.ShowMemberRoleId());
}

// Fields and tables go before the form rows themselves.
DeleteFormFields(formIds);
DeleteFormTables(formIds);
DeleteForms(formIds,Pub.ShowMember(),Pub.ShowMemberRoleId());
WriteResult("ok");
    }

    private void DeleteItem(HttpContext e)
    {
CheckPower("Item");
int id = RequestInt("id");
string ids = RequestString("ids");

// A positive single id takes precedence, and the ids list is then ignored.
if(id>0)
{
	DeleteItemById(id,Pub.ShowMember(),Pub.ShowMemberRoleId());
}else if(IsValidIds(ids))
{
	DeleteItemsByIds(ids,Pub.ShowMember(),Pub.ShowMemberRoleId());
}

WriteResult("ok");
    }

    private void DeleteEntry(HttpContext e)
    {
CheckPower("Entry");
int id = RequestInt("id");
string ids = RequestString("ids");

if(id>0)
{
	DeleteEntryById(id,Pub.ShowMember(),Pub.ShowMemberRoleId());
}else if(IsValidIds(ids))
{
	DeleteEntriesByIds(ids,Pub.ShowMember(),Pub.ShowMemberRoleId());
}

WriteResult("ok");
    }
  }
}
