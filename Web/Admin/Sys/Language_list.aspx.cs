/*
 * Lists site languages, gated by CheckCreatorPower on every load. The only action it handles is
 * delete, and that action removes nothing: it shows an alert refusing the deletion and reloads the
 * list. Any other action writes a parameter error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web.Admin.Sys
{
    /// <summary>
    /// 语言管理（又分站点管理使用的是相同版本）
    /// </summary>
    public partial class Language_list : ManageBasePage
    {
        //全局变量
        protected int pageSize;//每页数
        protected int pageNumber = 1;//当前页数
        protected int pageCount;//总页数
        
        #region 重载函数
        /// <summary>
        /// 初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The permission check runs before any action is dispatched.
            CheckCreatorPower();
            //定义Request
            if (Request["action"] != null)
            {
                // Convert.ToString keeps the id as text; a missing ID gives null without throwing.
                string ID=Convert.ToString(Request["ID"]);
                switch (Request["action"])
                {
                    
                    case "delete":
                        //删除一个
                        Delete1_WebSite(ID);
                        break;
                    default:
                        Response.Write("参数错误");
                        break;
                }
            }
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 不实现 删除操作
        /// </summary>
        public void Delete1_WebSite(string ID)
        {
            // Deletion is refused outright. The id is ignored, and the script alerts and reloads
            // the list so language-dependent records stay in place.
            Response.Write("<script language='javascript'>alert('不实现 删除 语言的操作,否则网站会出错');window.location='Language_list.aspx';</script>");
            return;
        }
        #endregion
    }
}
