/*
 * Builds an admin list of every folder under /Plugins and binds it to a repeater, after calling
 * CheckCreatorPower in Page_Init. Page_Load merges each folder's install and language state from
 * the plugin configuration with metadata read from its plugin.xml, and notes the first assembly
 * file the XML names in dlldic. During DataBind, repList_ItemDataBound reads each item and dlldic
 * to choose which action links to show. It may load the plugin's assembly to compare versions.
 * dlldic must therefore be filled before binding, which Page_Load does.
 */
namespace Web.Admin.Sys
{
    using Common;
    using Config;
    using Entity;
    using Plugin;
    using System;
    using System.Reflection;
    using System.Web.UI.WebControls;
    using System.Xml;

    public class PluginList : ManageBasePage
    {
        /// <summary>
        /// Maps a lower-cased folder name to the file attribute of its first non-empty Assembly
        /// element; folders without one have no entry.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> dlldic;
        protected Repeater repList;

        protected void Page_Init(object sender, EventArgs e)
        {
            this.CheckCreatorPower();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PluginConfigInfoDic configInfo = PluginConfig.GetConfigDic();
            Utils.BaseBusinessObjectList<PluginInfo> entityList = new Utils.BaseBusinessObjectList<PluginInfo>();
            PluginInfo item = null;
            // Folder names are lower-cased here, and the config lookup, file paths and dlldic keys
            // below all use these lower-cased names.
            string[] plist = Utils.GetAllFolder(Utils.GetMapPath("/Plugins")).ToString().ToLower().Split(new char[] { '|' });
            XmlDocumentExtender xml = new XmlDocumentExtender();
            XmlNodeList pluginList = null;
            this.dlldic = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i < plist.Length; i++)
            {
                item = new PluginInfo();
                // A folder counts as installed only if the configuration has an entry for it. It
                // counts as used only if the current language id is in that entry's Languageid
                // list.
                if (configInfo.PluginDic.ContainsKey(plist[i]))
                {
                    item.IsInstall = true;
                    if (Utils.InArray(ManageBasePage.Get_LanguageId().ToString(), configInfo.PluginDic[plist[i]].Languageid))
                    {
                        item.IsUsed = true;
                    }
                    else
                    {
                        item.IsUsed = false;
                    }
                }
                else
                {
                    item.IsInstall = false;
                    item.IsUsed = false;
                }
                string filePath = Utils.GetMapPath("/Plugins/" + plist[i] + "/plugin.xml");
                // The plugin.xml at the folder root wins; config/plugin.xml is tried only when the
                // root file is absent.
                if (!Utils.FileExists(filePath))
                {
                    filePath = Utils.GetMapPath("/Plugins/" + plist[i] + "/config/plugin.xml");
                }
                if (Utils.FileExists(filePath))
                {
                    xml.Load(filePath);
                    pluginList = xml.SelectNodes("/plugin");
                    // Any element missing from the node becomes an empty string. If several
                    // /plugin nodes exist, the last one's values stay on the item.
                    foreach (XmlNode node in pluginList)
                    {
                        item.Author = (xml.GetSingleNodeValue(node, "Author") != null) ? xml.GetSingleNodeValue(node, "Author") : "";
                        item.Copyright = (xml.GetSingleNodeValue(node, "Copyright") != null) ? xml.GetSingleNodeValue(node, "Copyright") : "";
                        item.CreatDate = (xml.GetSingleNodeValue(node, "CreatDate") != null) ? xml.GetSingleNodeValue(node, "CreatDate") : "";
                        item.Forcmsversion = (xml.GetSingleNodeValue(node, "Forcmsversion") != null) ? xml.GetSingleNodeValue(node, "Forcmsversion") : "";
                        item.Name = (xml.GetSingleNodeValue(node, "Name") != null) ? xml.GetSingleNodeValue(node, "Name") : "";
                        item.Description = (xml.GetSingleNodeValue(node, "Description") != null) ? xml.GetSingleNodeValue(node, "Description") : "";
                        // A missing or unconvertible IsSys value falls back to false.
                        item.IsSys = Utils.StrToBool(xml.GetSingleNodeValue(node, "IsSys"), false);
                        item.ThumbPic = (xml.GetSingleNodeValue(node, "ThumbPic") != null) ? xml.GetSingleNodeValue(node, "ThumbPic") : "";
                        // A relative thumbnail name is made app-relative to the plugin folder; for
                        // example, "thumb.jpg" in folder "blog" becomes
                        // "~/Plugins/blog/thumb.jpg". URLs and paths starting with "/" are kept as
                        // they are.
                        if (!Utils.StrIsNullOrEmpty(item.ThumbPic) && !Utils.IsUrl(item.ThumbPic) && !item.ThumbPic.StartsWith("/"))
                        {
                            item.ThumbPic = "~/Plugins/" + plist[i] + "/" + item.ThumbPic;
                        }
                        // Lower-cased so ItemDataBound can compare it with "all" and with the
                        // lower-cased configured database type.
                        item.Database = (xml.GetSingleNodeValue(node, "Database") != null) ? xml.GetSingleNodeValue(node, "Database").ToLower() : "";
                        PluginVersionInfo pluginVersion = new PluginVersionInfo();
                        pluginVersion.FileMajorPart = Utils.ObjectToInt(xml.GetSingleNodeValue(node, "FileMajorPart"));
                        pluginVersion.FileMinorPart = Utils.ObjectToInt(xml.GetSingleNodeValue(node, "FileMinorPart"));
                        pluginVersion.FileBuildPart = Utils.ObjectToInt(xml.GetSingleNodeValue(node, "FileBuildPart"));
                        item.Version = pluginVersion;
                    }
                    // Only the first Assembly element with a non-empty file attribute is recorded,
                    // and the break keeps Add from seeing the same folder twice.
                    XmlNodeList dllList = xml.SelectNodes("/plugin/Assembly");
                    foreach (XmlNode dllNode in dllList)
                    {
                        if ((dllNode.Attributes["file"] != null) && (dllNode.Attributes["file"].Value != ""))
                        {
                            this.dlldic.Add(plist[i], dllNode.Attributes["file"].Value);
                            break;
                        }
                    }
                }
                else
                {
                    // Without a plugin.xml the item gets placeholder text and an empty Database.
                    // ItemDataBound then writes no links for it.
                    item.Author = "Unknown";
                    item.Copyright = "Unknown";
                    item.CreatDate = "Unknown";
                    item.Forcmsversion = "Unknown";
                    item.Name = "Unknown";
                    item.IsSys = false;
                    item.ThumbPic = "";
                    item.Database = "";
                    item.Version = new PluginVersionInfo();
                }
                // System plugins are shown as installed and used whatever the configuration says,
                // and ItemDataBound gives them no links.
                if (item.IsSys)
                {
                    item.IsInstall = true;
                    item.IsUsed = true;
                }
                item.Folder = plist[i];
                entityList.Add(item);
            }
            entityList.Sort("Name", false);
            this.repList.DataSource = entityList;
            this.repList.DataBind();
        }

        /// <summary>
        /// Header and footer rows are skipped. For data rows the checks run in order: system
        /// plugins and those with no Database get nothing, and an unsupported database gets a
        /// message. A plugin that is not installed gets an Install link; an installed one may get
        /// an Update link and always gets an Uninstall link.
        /// </summary>
        protected void repList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                PluginInfo plugin = (PluginInfo)e.Item.DataItem;
                if (plugin.IsSys)
                {
                    return;
                }
                Literal NewVersionLabel = (Literal)e.Item.FindControl("NewVersionLabel");
                if (plugin.Database == "")
                {
                    return;
                }
                if ((plugin.Database != "all") && (plugin.Database != BaseConfig.GetDbType.ToLower()))
                {
                    NewVersionLabel.Text = "Database not supported";
                    return;
                }
                if (!plugin.IsInstall)
                {
                    NewVersionLabel.Text = "<a href='PluginAction.aspx?action=install&folder=" + Utils.UrlEncode(plugin.Folder) + "'>Install</a>";
                    return;
                }
                if (this.dlldic.ContainsKey(plugin.Folder))
                {
                    try
                    {
                        // The type is looked up as "Plugin." plus the file value,
                        // case-insensitively and without throwing when it is absent. Any failure
                        // here, including a null type reaching CreateInstance, is caught, so the
                        // Update check is skipped.
                        Assembly dll = Assembly.LoadFrom(Utils.GetMapPath("~/Plugins/" + this.dlldic[plugin.Folder]));
                        IPluginVersion pluginVersion = (IPluginVersion)Activator.CreateInstance(dll.GetType("Plugin." + this.dlldic[plugin.Folder], false, true));
                        PluginVersionInfo serverVersion = (PluginVersionInfo)pluginVersion.GetVersion();
                        bool isUpdateLinkShow = false;
                        // The XML version is compared with the version the assembly reports, part
                        // by part: major first, then minor, then build. For example, XML 2.1.0
                        // against assembly 2.0.5 shows Update because minor 1 > 0, while equal
                        // versions show nothing.
                        if (plugin.Version.FileMajorPart > serverVersion.FileMajorPart)
                        {
                            isUpdateLinkShow = true;
                        }
                        else if (plugin.Version.FileMajorPart == serverVersion.FileMajorPart)
                        {
                            if (plugin.Version.FileMinorPart > serverVersion.FileMinorPart)
                            {
                                isUpdateLinkShow = true;
                            }
                            else if ((plugin.Version.FileMinorPart == serverVersion.FileMinorPart) && (plugin.Version.FileBuildPart > serverVersion.FileBuildPart))
                            {
                                isUpdateLinkShow = true;
                            }
                        }
                        if (isUpdateLinkShow)
                        {
                            NewVersionLabel.Text = NewVersionLabel.Text + " <a href='PluginAction.aspx?action=upgrade&folder=" + Utils.UrlEncode(plugin.Folder) + "'>Update</a>";
                        }
                    }
                    catch
                    {
                    }
                }
                // Appended for every installed, non-system plugin with a supported database,
                // whether or not the version check ran or succeeded.
                NewVersionLabel.Text = NewVersionLabel.Text + " <a href='PluginAction.aspx?action=uninstall&folder=" + Utils.UrlEncode(plugin.Folder) + "'>Uninstall</a>";
            }
        }
    }
}
