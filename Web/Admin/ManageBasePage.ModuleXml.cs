/*
 * Builds one tag-like text of comma-separated Key=Value settings for a module record and returns
 * it. The record's EnName picks a content type key, a display name and the T value that opens the
 * text. Its ID fills the class, key and parent settings. Most other values come from
 * CC.GetResource with that content type key and a number. The site's relative root path fills
 * SourceUrl. Settings are appended strictly in order, and only the last one lacks a trailing comma
 * before the closing "/>".
 */
using System.Web;
using WebSite;
using Entity;
using Common;
using Config;
using Cache;
using Data;
using System.Text;
using System.Web.SessionState;
using System.IO;

namespace Web.Admin
{
    /// <summary>
    /// 基本页面如：添加、修改、删除。
    /// </summary>
    public partial class ManageBasePage : WebSite.RewritePage
    {
        /// <summary>
        /// Reads only EnName and ID from the record, plus site configuration, and writes nothing
        /// back.
        /// </summary>
        protected string ResetModule_ContentXml(Entity.ModuleInfo m_model)
        {
            // A null record yields an empty string, not a partial tag.
            if (m_model == null) return "";
            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
            string strContentType = "";
            //简单配置开始
            string TypeName = "";
            // Maps EnName to the key passed to CC.GetResource and to a display name. Any EnName
            // outside these eight cases leaves both empty.
            switch (m_model.EnName)
            {
                case "news":
                    strContentType = "News";
                    TypeName = "新闻";
                    break;
                case "product":
                    strContentType = "Product";
                    TypeName = "产品";
                    break;
                case "photo":
                    strContentType = "Photo";
                    TypeName = "图片";
                    break;
                case "media":
                    strContentType = "Media";
                    TypeName = "视频";
                    break;
                case "down":
                    strContentType = "Down";
                    TypeName = "下载";
                    break;
                case "article":
                    strContentType = "Article";
                    TypeName = "文章";
                    break;
                case "letter":
                    strContentType = "Letter";
                    TypeName = "留言";
                    break;
                case "super":
                    strContentType = "Super";
                    TypeName = "黄页";
                    break;
            }

            // Writes the opening and the T value. Only "news" uses TypeName, so its T becomes the
            // display name 新闻. The other cases use fixed names, and an unknown EnName falls back
            // to T=News.
            switch (m_model.EnName)
            {
                case "news":
                    strTemp.AppendFormat("<...,T={0},K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,", TypeName);
                    break;
                case "product":
                    strTemp.Append("<...,T=MeatType,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "media":
                    strTemp.Append("<...,T=Video,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "photo":
                    strTemp.Append("<...,  T=Picture,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "down":
                    strTemp.Append("<...,  T=Soft,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "article":
                    strTemp.Append("<...,T=Article,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "super":
                    strTemp.Append("<...,T=Super,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                case "letter":
                    strTemp.Append("<...,T=Letter,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
                default:
                    strTemp.Append("<...,T=News,K=Frm,MaxNum=20,OrderBy=AddDate,Source=1,");
                    break;
            }

            // Every setting from here on ends with a comma so that the next one stays separate.
            strTemp.Append("IsCommend");
            strTemp.Append("=0,");
            strTemp.Append("Immediately=true,");

            strTemp.Append("Year=1,");
            strTemp.Append("Month=1,");
            strTemp.Append("Day=1,");
            strTemp.Append("DateToFormat=%m-%d,");
            // ClassID, Key and ParentID all take the same ID. For ID 5 they append
            // "ClassID=5,Key=5,ParentID=5,".
            strTemp.Append("ClassID=" + m_model.ID + ",");
            strTemp.Append("ClassSearchRange=1,");
            strTemp.Append("Key=" + m_model.ID + ",");
            strTemp.Append("ParentID=" + m_model.ID + ",");
            // Each value is the result of CC.GetResource for this module's content type key and
            // the given number. Settings that pass the same number get the same value.
            strTemp.Append("ShowAd=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("NotCommend=" + CC.GetResource(strContentType, 9002) + ",");
            
            strTemp.Append("Num=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("Page=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("Top=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("FromUrl=" + CC.GetResource(strContentType, 9003) + ",");
            strTemp.Append("RecordNum=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("SearchRange=" + CC.GetResource(strContentType, 9001) + ",");
            strTemp.Append("Top=" + CC.GetResource(strContentType, 9005) + ",");
            strTemp.Append("NoTop=" + CC.GetResource(strContentType, 9006) + ",");
            strTemp.Append("Title=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("StyleID=" + CC.GetResource(strContentType, 9007) + ",");
            strTemp.Append("TemplateName=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("TemplateID=" + CC.GetResource(strContentType, 9008) + ",");
            strTemp.Append("DateFormat=" + CC.GetResource(strContentType, 9009) + ",");
            strTemp.Append("ImgWidth=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("ImgHeight=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("ListStyle=" + CC.GetResource(strContentType, 9002) + ",");
            strTemp.Append("NewImg=" + CC.GetResource(strContentType, 9002) + ",");
            //简单配置结束

            SiteRootPathFile SiteRootPathFileM = (SiteRootPathFile)SiteConfig.GetModuleConfigData(WebSite.SiteKeys.SiteRootPath);
            // SourceUrl below takes the relative root path from the site root configuration.
            string pathImg = SiteRootPathFileM.SiteRootRelative;

            // Down, product, photo and media modules get an extra bare SourceStyle entry before
            // SourceUrl. The others get SourceUrl alone.
            switch (m_model.EnName)
            {
                case "down":
                case "product":
                case "photo":
                case "media":
                    strTemp.Append("SourceStyle,SourceUrl=" + pathImg + ",");
                    break;
                default:
                    strTemp.Append("SourceUrl=" + pathImg + ",");
                    break;
            }

            strTemp.Append("SearchOption=1,");
            strTemp.Append("IsPage=0,");
            strTemp.Append("Tagitem=3,");
            // Inherit is the final setting, so it has no trailing comma before the tag is closed.
            strTemp.Append("Inherit=0");
            strTemp.Append("/>");

            return strTemp.ToString();
        }
    }
}
