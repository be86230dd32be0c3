/*
 * Holds the protected state and control fields that the admin content list page's markup can bind
 * to. During Init it calls CheckPower from the ManageBasePage base, so that call runs before the
 * page's Load stage.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Entity;
using Config;


namespace Web.Admin.Content
{
    public partial class ModuleContentList : ManageBasePage
    {
        protected int channelid; 
        protected int contentid;
        protected ChannelInfo channelmodel; 
        protected Dictionary<string, ChannelInfo> channellist; 
        protected Dictionary<int, List<ModuleInfo>> modulelist; 
        protected Dictionary<int, List<FormInfo>> formlist; 
        protected VisitWebInfo webmodel; 
        protected Dictionary<string, string> fieldlist; 
        protected Dictionary<string, string> filesfield; 
        /// <summary>
        /// Ordering starts switched off and stays off until other code sets it.
        /// </summary>
        protected bool canorder = false;
        protected int lblassociatecount;
        protected string canordertips = ""; 
        protected string pageorderstr; 
        /// <summary>
        /// ASP.NET assigns these control fields from matching IDs in the page markup, so renaming a
        /// field requires renaming its markup ID too.
        /// </summary>
        protected Literal litModuleId;
        protected Literal litActionName;
        protected Literal litAdd;
        protected Literal litReturnContentList;
        protected Literal litFormIsSearch;
        protected HtmlForm Form1;
        protected Literal LitCol;
        protected Literal LitTh;
        protected Literal litPage;
        protected Repeater replist;
        protected Literal litJs;
        protected void Page_Init(object sender, EventArgs e) 
        {
            // The argument is a string fetched from AdminStrings by numeric key.
            CheckPower(Resources.AdminStrings.Get(425696));
        }
    }
}
