/*
 * Builds the link shown for one content row in the admin content list. GetPageUrl finds the row's
 * channel and makes a relative base path from the channel's ExternalAccess attribute, or from its
 * directory when that attribute is absent. Single-page channels then get just their directory
 * appended. Other channels get a show page and query string chosen by the channel's module name.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;
using WebSite;

namespace Web.Admin.Content
{
    public partial class ModuleContentList : ManageBasePage
    {

        #region 获取网页URL =========================
        /// <summary>
        /// 获取网页URL
        /// </summary> 
        protected string GetPageUrl(Entity.Module_ContentInfo model)
        {
            string strUrl = "";
            Entity.ChannelInfo ch = WebSiteDictionary.GetChannelPath(model.Channel_ID) as Entity.ChannelInfo;

            #region 获取栏目路径
            // A content row whose channel cannot be found gets the placeholder link "##" rather
            // than a path.
            if (ch != null)
            {
                object o = ch.GetAttributeValue("ExternalAccess");
                string path = "";

                if (o != null)
                    path = o as string;
                else
                    path = ch.ChannelDir;


                // A root path of "/" becomes empty so that the channel segment is not repeated.
                if (path == "/")
                    path = "";
                // The base climbs two folders out of the admin area, so a path of "news" gives
                // "./../../news/".
                strUrl = "./../../" + path + "/";
            }
            else
                return "##";
            #endregion

            #region 如果栏目是单页,则直接添加栏目目录
            // Single-page channels skip the module lookup and carry no query string.
            if (ch.IsSinglePage)
            {
                strUrl += ch.ChannelDir;

                return strUrl;
            }
            #endregion

            #region 获取模型名称
            Entity.ModuleInfo module = Data.Module.Module_GetModel(ch.Module_ID) as Entity.ModuleInfo;
            // When no module is found, "#" stays as the name, matches no case, and so falls to the
            // default list link.
            string modulename = "#";

            if (module != null)
            {
                modulename = module.ModuleName;
            }
            #endregion

            #region 根据模型类型返回Url
            // Cases match the module's stored display name exactly, so a renamed module falls to
            // the default branch.
            switch (modulename)
            {
                case "新闻信息":
                    {
                        // The add time is formatted as year and month (yyyyMM) and sent as
                        // AddTime.
                        string[] urlset = {strUrl, "ContentShow_News.aspx?id=",
						RowConvert.ObjToStr(model.ID),
						"&ch=",  model.Channel_ID.ToString(),
						"&ChDir=" + ch.ChannelDir,
						"&ChPage=" + ch.ChannelPageNo,
						"&AddTime=" + RowConvert.ToTimeString(model.AddTime,"yyyyMM")
						};
                        strUrl = StringHelper.StrLinkAdd(urlset);
                        return strUrl;
                    }
                case "资料中心":
                    {
                        // Only the download link also passes ModuleName.
                        string[] urlset = {strUrl, "ContentShow_Download.aspx?id=",
						RowConvert.ObjToStr(model.ID),
						"&ch=",  model.Channel_ID.ToString(),
						"&ChDir=" + ch.ChannelDir,
						"&ChPage=" + ch.ChannelPageNo,
						"&ModuleName=" + modulename,
						"&AddTime=" + RowConvert.ToTimeString(model.AddTime,"yyyyMM")
						};
                        strUrl = StringHelper.StrLinkAdd(urlset);
                        return strUrl;
                    }
                case "产品模型":
                    {
                        string[] urlset = {strUrl, "ContentShow_Product.aspx?id=", 
						RowConvert.ObjToStr(model.ID), 
						"&ch=",  model.Channel_ID.ToString(), 
						"&ChDir=" + ch.ChannelDir, 
						"&ChPage=" + ch.ChannelPageNo, 
						"&AddTime=" + RowConvert.ToTimeString(model.AddTime,"yyyyMM")
						};
                        strUrl = StringHelper.StrLinkAdd(urlset);
                        return strUrl;
                    }
                case "招聘信息":
                    {
                        string[] urlset = {strUrl, "ContentShow_Employment.aspx?id=",
						RowConvert.ObjToStr(model.ID),
						"&ch=",  model.Channel_ID.ToString(),
						"&ChDir=" + ch.ChannelDir,
						"&ChPage=" + ch.ChannelPageNo,
						"&AddTime=" + RowConvert.ToTimeString(model.AddTime,"yyyyMM")
						};
                        strUrl = StringHelper.StrLinkAdd(urlset);
                        return strUrl;
                    }
                default:
                    {
                        // The default branch links to the channel's list page, so id carries the
                        // channel ID rather than the content ID, and no AddTime is sent.
                        string[] urlset = {strUrl, "ContentList.aspx?id=",
						RowConvert.ObjToStr(model.Channel_ID),
						"&ch=",  model.Channel_ID.ToString(),
						"&ChDir=" + ch.ChannelDir,
						"&ChPage=" + ch.ChannelPageNo,
						};
                        strUrl = StringHelper.StrLinkAdd(urlset);
                        return strUrl;
                    }
            }
            #endregion
        }
        #endregion
    }
}
