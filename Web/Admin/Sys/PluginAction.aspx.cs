using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Common;
using Config;
using Data;
using Entity;
using Plugin;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Web.Admin.Sys
{
    public class PluginAction : ManageBasePage
    {
        protected HtmlForm form1;
        protected Panel panHome;
        protected Literal litName, litDataBase, litAuthor, lit, litCopyright, litDescription;
        protected LinkButton lnbBtn;

        protected void Page_Init(object sender, EventArgs e)
        {
            CheckCreatorPower();
        }

        private static bool IsPluginFolderName(string folder)
        {
            return !string.IsNullOrEmpty(folder) &&
                   folder.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 &&
                   folder.Trim('.').Length > 0;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;

            string folder = CMSRequest.GetString(Resources.AdminStrings.Get(201710)).ToLower();
            if ((PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
            {
                lnbBtn.Text = Resources.AdminStrings.Get(201742);
            }
            else
                lnbBtn.Text = Resources.AdminStrings.Get(201776);

            PluginInfo model = new PluginInfo();
            bool validFolder = IsPluginFolderName(folder);
            string configPath = "";
            if (validFolder)
            {
                configPath = Utils.GetMapPath(Resources.AdminStrings.Get(201810) + folder + Resources.AdminStrings.Get(201832));
                if (!Utils.FileExists(configPath))
                    configPath = Utils.GetMapPath(Resources.AdminStrings.Get(201862) + folder + Resources.AdminStrings.Get(201884));
            }

            if (validFolder && Utils.FileExists(configPath))
            {
                XmlDocumentExtender xml = new XmlDocumentExtender();
                xml.Load(configPath);
                XmlNodeList nodes;
                nodes = xml.SelectNodes(Resources.AdminStrings.Get(201908));
                foreach (XmlNode node in nodes)
                {
                    model.Author = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(201924)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(201940))
                        : "";
                    model.Copyright = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(201956)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(201978))
                        : "";
                    model.CreatDate = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202000)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202024))
                        : "";
                    model.Forcmsversion = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202048)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202078))
                        : "";
                    model.Name = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202108)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202120))
                        : "";
                    model.Description = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202132)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202158))
                        : "";
                    model.IsSys = Utils.StrToBool(xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202184)), false);
                    model.ThumbPic = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202198)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202218))
                        : "";
                    if (!Utils.StrIsNullOrEmpty(model.ThumbPic) && !Utils.IsUrl(model.ThumbPic) &&
                        !model.ThumbPic.StartsWith(Resources.AdminStrings.Get(202238)))
                    {
                        model.ThumbPic = Resources.AdminStrings.Get(202244) + folder +
                                         Resources.AdminStrings.Get(202264) + model.ThumbPic;
                    }

                    model.Database = (xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202270)) != null)
                        ? xml.GetSingleNodeValue(node, Resources.AdminStrings.Get(202290)).ToLower()
                        : "";
                }
            }
            else
            {
                model.Author = Resources.AdminStrings.Get(202310);
                model.Copyright = Resources.AdminStrings.Get(202326);
                model.CreatDate = Resources.AdminStrings.Get(202342);
                model.Forcmsversion = Resources.AdminStrings.Get(202358);
                model.Name = Resources.AdminStrings.Get(202374);
                model.IsSys = false;
                model.ThumbPic = "";
                model.Database = "";
            }

            litName.Text = model.ThumbPic == ""
                ? ""
                : Resources.AdminStrings.Get(202388) + model.ThumbPic +
                  Resources.AdminStrings.Get(202412) + model.Name;
            litAuthor.Text = model.Author;
            litCopyright.Text = model.Copyright;
            litDescription.Text = model.Description;
            if (model.Database != Resources.AdminStrings.Get(202436) &&
                model.Database != BaseConfig.GetDbType.ToLower())
            {
                litDataBase.Text = Resources.AdminStrings.Get(202446);
            }
            else
                litDataBase.Text = Resources.AdminStrings.Get(202466);

            if (model.IsSys)
                lnbBtn.Visible = false;
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            string Folder = CMSRequest.GetString(Resources.AdminStrings.Get(202474));
            string action = CMSRequest.GetString(Resources.AdminStrings.Get(202490));
            if (!IsPluginFolderName(Folder))
            {
                PrintErrorGoBack(Resources.AdminStrings.Get(202678), false);
                return;
            }
            string configPath = Utils.GetMapPath(Resources.AdminStrings.Get(202506) + Folder + Resources.AdminStrings.Get(202528));
            if (!Utils.FileExists(configPath))
                configPath = Utils.GetMapPath(Resources.AdminStrings.Get(202558) + Folder + Resources.AdminStrings.Get(202580));
            if (!Utils.FileExists(configPath))
            {
                PrintErrorGoBack(Resources.AdminStrings.Get(202678), false);
                return;
            }

            XmlDocumentExtender xml = new XmlDocumentExtender();
            xml.Load(configPath);
            XmlNodeList nodes;
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(202604));
            if (action == Resources.AdminStrings.Get(202620))
            {
                Install(Folder, xml, nodes);
            }
            else if (action == Resources.AdminStrings.Get(202638))
            {
                Uninstall(Folder, xml, nodes);
            }
            else if (action == Resources.AdminStrings.Get(202660))
            {
                Upgrade(Folder, xml, nodes);
            }
        }

        private void Install(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if ((PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(Resources.AdminStrings.Get(202920), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(203154));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(203178), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(203194)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(203210))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(203226), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(203248)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(203270))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(203292));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(203340)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(203360)] != null &&
                    !files.ContainsKey(node.Attributes[Resources.AdminStrings.Get(203386)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(203406) + folder +
                                                      Resources.AdminStrings.Get(203426) +
                                                      node.Attributes[Resources.AdminStrings.Get(203432)].Value)))
                {
                    files.Add(node.Attributes[Resources.AdminStrings.Get(203452)].Value,
                        node.Attributes[Resources.AdminStrings.Get(203472)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(203498));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(203546)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(203566)] != null &&
                    !assemblies.ContainsKey(node.Attributes[Resources.AdminStrings.Get(203588)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(203608) + folder +
                                                      Resources.AdminStrings.Get(203628) +
                                                      node.Attributes[Resources.AdminStrings.Get(203634)].Value)))
                {
                    assemblies.Add(node.Attributes[Resources.AdminStrings.Get(203654)].Value,
                        node.Attributes[Resources.AdminStrings.Get(203674)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(203696));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(203744)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(203756)] != null &&
                    !forms.ContainsKey(node.Attributes[Resources.AdminStrings.Get(203764)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(203776) + folder +
                                                      Resources.AdminStrings.Get(203796) +
                                                      node.Attributes[Resources.AdminStrings.Get(203802)].Value)))
                {
                    forms.Add(node.Attributes[Resources.AdminStrings.Get(203814)].Value,
                        node.Attributes[Resources.AdminStrings.Get(203826)].Value);
                    templates.Add(node.Attributes[Resources.AdminStrings.Get(203834)].Value,
                        node.Attributes[Resources.AdminStrings.Get(203846)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(203874));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(203908)] != null &&
                    !resources.ContainsKey(node.Attributes[Resources.AdminStrings.Get(203928)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(203948) + folder +
                                                      Resources.AdminStrings.Get(203968) +
                                                      node.Attributes[Resources.AdminStrings.Get(203974)].Value)))
                {
                    resources.Add(node.Attributes[Resources.AdminStrings.Get(203994)].Value,
                        node.Attributes[Resources.AdminStrings.Get(204014)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Response.Write(bodyhtml + Resources.AdminStrings.Get(204034) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(204136) + step * 100 / total +
                               Resources.AdminStrings.Get(204214));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == Resources.AdminStrings.Get(204240))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(Resources.AdminStrings.Get(204258),
                        Resources.AdminStrings.Get(204264)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(Resources.AdminStrings.Get(204270), Resources.AdminStrings.Get(204276))
                        .Replace(Resources.AdminStrings.Get(204282), BaseConfig.GetTablePrefix));
                }
            }

            if (files.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(204300) + step * 100 / total +
                               Resources.AdminStrings.Get(204384));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(Resources.AdminStrings.Get(204410) + folder +
                                         Resources.AdminStrings.Get(204430) + pair.Key),
                        Utils.GetMapPath(Resources.AdminStrings.Get(204436) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(204454) + step * 100 / total +
                               Resources.AdminStrings.Get(204534));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(Resources.AdminStrings.Get(204560) + folder +
                                                                               Resources.AdminStrings.Get(204580) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(Resources.AdminStrings.Get(204586) + folder +
                                                                      Resources.AdminStrings.Get(204606)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(Resources.AdminStrings.Get(204612) + message +
                                             Resources.AdminStrings.Get(204642), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(Resources.AdminStrings.Get(204846) + ex.ToString() +
                                         Resources.AdminStrings.Get(204876), false);
                        Response.End();
                    }
                }
            }

            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(205080) + step * 100 / total +
                               Resources.AdminStrings.Get(205160));
                Response.Flush();
                PluginConfigListInfo ConfigList = (PluginConfigListInfo) PluginConfig.GetConfig();
                PluginConfigInfo NewInfo = new PluginConfigInfo();
                NewInfo.Folder = folder;
                NewInfo.Isused = false;
                NewInfo.Languageid = new string[0];
                foreach (KeyValuePair<string, string> formKV in forms)
                {
                    PluginFrontConfigInfo fc = new PluginFrontConfigInfo();
                    fc.Form = formKV.Key.ToLower();
                    fc.To = formKV.Value;
                    fc.Templatefile = templates[formKV.Key];
                    fc.Folder = folder;
                    NewInfo.FrontList.Add(fc);
                }

                ConfigList.PluginList.Add(NewInfo);
                PluginConfig.SaveConfig(ConfigList);
                PluginConfig.ResetConfig();
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(205186) + step * 100 / total +
                               Resources.AdminStrings.Get(205282));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(Resources.AdminStrings.Get(205308) + folder +
                                         Resources.AdminStrings.Get(205328) + pair.Key),
                        Utils.GetMapPath(Resources.AdminStrings.Get(205334) + pair.Value));
                }
            }

            Response.Write(Resources.AdminStrings.Get(205348));
            Response.End();
        }

        private void Uninstall(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if (!(PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(Resources.AdminStrings.Get(205450), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(205682));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(205706), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(205722)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(205738))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(205754), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(205776)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(205798))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(205820));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(205868)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(205888)] != null &&
                    !files.ContainsKey(node.Attributes[Resources.AdminStrings.Get(205914)].Value))
                {
                    files.Add(node.Attributes[Resources.AdminStrings.Get(205934)].Value,
                        node.Attributes[Resources.AdminStrings.Get(205954)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(205980));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(206032)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(206052)] != null &&
                    !assemblies.ContainsKey(node.Attributes[Resources.AdminStrings.Get(206074)].Value))
                {
                    assemblies.Add(node.Attributes[Resources.AdminStrings.Get(206094)].Value,
                        node.Attributes[Resources.AdminStrings.Get(206114)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(206136));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(206184)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(206196)] != null &&
                    !forms.ContainsKey(node.Attributes[Resources.AdminStrings.Get(206204)].Value))
                {
                    forms.Add(node.Attributes[Resources.AdminStrings.Get(206216)].Value,
                        node.Attributes[Resources.AdminStrings.Get(206228)].Value);
                    templates.Add(node.Attributes[Resources.AdminStrings.Get(206236)].Value,
                        node.Attributes[Resources.AdminStrings.Get(206248)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(206276));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(206310)] != null &&
                    !resources.ContainsKey(node.Attributes[Resources.AdminStrings.Get(206330)].Value))
                {
                    resources.Add(node.Attributes[Resources.AdminStrings.Get(206350)].Value,
                        node.Attributes[Resources.AdminStrings.Get(206370)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Response.Write(bodyhtml + Resources.AdminStrings.Get(206390) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(206492) + step * 100 / total +
                               Resources.AdminStrings.Get(206574));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == Resources.AdminStrings.Get(206600))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(Resources.AdminStrings.Get(206618),
                        Resources.AdminStrings.Get(206624)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(Resources.AdminStrings.Get(206630), Resources.AdminStrings.Get(206636))
                        .Replace(Resources.AdminStrings.Get(206642), BaseConfig.GetTablePrefix));
                }
            }

            if (files.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(206660) + step * 100 / total +
                               Resources.AdminStrings.Get(206744));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.DelFile(Utils.GetMapPath(Resources.AdminStrings.Get(206770) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(206788) + step * 100 / total +
                               Resources.AdminStrings.Get(206868));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(Resources.AdminStrings.Get(206894) + folder +
                                                                               Resources.AdminStrings.Get(206914) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(Resources.AdminStrings.Get(206920) + folder +
                                                                      Resources.AdminStrings.Get(206940)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(Resources.AdminStrings.Get(206946) + message +
                                             Resources.AdminStrings.Get(206976), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(Resources.AdminStrings.Get(207180) + ex.ToString() +
                                         Resources.AdminStrings.Get(207210), false);
                        Response.End();
                    }
                }
            }

            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(207414) + step * 100 / total +
                               Resources.AdminStrings.Get(207498));
                Response.Flush();
                PluginConfigListInfo ConfigList = (PluginConfigListInfo) PluginConfig.GetConfig();
                PluginConfigListInfo NewList = new PluginConfigListInfo();
                foreach (PluginConfigInfo info in ConfigList.PluginList)
                {
                    if (info.Folder != folder)
                        NewList.PluginList.Add(info);
                }

                PluginConfig.SaveConfig(NewList);
                PluginConfig.ResetConfig();
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(207524) + step * 100 / total +
                               Resources.AdminStrings.Get(207620));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(Resources.AdminStrings.Get(207646) + pair.Value));
                }
            }

            Response.Write(Resources.AdminStrings.Get(207660));
            Response.End();
        }

        private void Upgrade(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if (!(PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(Resources.AdminStrings.Get(207762), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(207996));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(208036), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(208052)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(208068))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, Resources.AdminStrings.Get(208084), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(208106)) != null
                        ? xml.GetSingleNodeValue(nodes[0], Resources.AdminStrings.Get(208128))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(208150));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(208184)] != null &&
                    !files.ContainsKey(node.Attributes[Resources.AdminStrings.Get(208204)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(208224) + folder +
                                                      Resources.AdminStrings.Get(208244) +
                                                      node.Attributes[Resources.AdminStrings.Get(208250)].Value)))
                {
                    files.Add(node.Attributes[Resources.AdminStrings.Get(208270)].Value,
                        node.Attributes[Resources.AdminStrings.Get(208290)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(208310));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(208374)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(208394)] != null &&
                    !assemblies.ContainsKey(node.Attributes[Resources.AdminStrings.Get(208416)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(208436) + folder +
                                                      Resources.AdminStrings.Get(208456) +
                                                      node.Attributes[Resources.AdminStrings.Get(208462)].Value)))
                {
                    assemblies.Add(node.Attributes[Resources.AdminStrings.Get(208482)].Value,
                        node.Attributes[Resources.AdminStrings.Get(208502)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(208524));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(208572)] != null &&
                    node.Attributes[Resources.AdminStrings.Get(208584)] != null &&
                    !forms.ContainsKey(node.Attributes[Resources.AdminStrings.Get(208592)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(208604) + folder +
                                                      Resources.AdminStrings.Get(208624) +
                                                      node.Attributes[Resources.AdminStrings.Get(208630)].Value)))
                {
                    forms.Add(node.Attributes[Resources.AdminStrings.Get(208642)].Value.ToLower(),
                        node.Attributes[Resources.AdminStrings.Get(208654)].Value);
                    templates.Add(node.Attributes[Resources.AdminStrings.Get(208662)].Value.ToLower(),
                        node.Attributes[Resources.AdminStrings.Get(208674)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(208702));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(208772)] != null &&
                    !resources.ContainsKey(node.Attributes[Resources.AdminStrings.Get(208780)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(208788) + folder +
                                                      Resources.AdminStrings.Get(208808) +
                                                      node.Attributes[Resources.AdminStrings.Get(208814)].Value)))
                {
                    resources.Add(node.Attributes[Resources.AdminStrings.Get(208822)].Value,
                        node.Attributes[Resources.AdminStrings.Get(208830)].Value);
                }
            }

            nodes = xml.SelectNodes(Resources.AdminStrings.Get(208838));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(208908)] != null &&
                    !resources.ContainsKey(node.Attributes[Resources.AdminStrings.Get(208928)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(208948) + folder +
                                                      Resources.AdminStrings.Get(208968) +
                                                      node.Attributes[Resources.AdminStrings.Get(208974)].Value)))
                {
                    resources.Add(node.Attributes[Resources.AdminStrings.Get(208994)].Value,
                        node.Attributes[Resources.AdminStrings.Get(209014)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Dictionary<string, string> backups = new Dictionary<string, string>();
            nodes = xml.SelectNodes(Resources.AdminStrings.Get(209034));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(209110)] != null &&
                    !backups.ContainsKey(node.Attributes[Resources.AdminStrings.Get(209118)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(209126) + folder +
                                                      Resources.AdminStrings.Get(209146) +
                                                      node.Attributes[Resources.AdminStrings.Get(209152)].Value)))
                {
                    backups.Add(node.Attributes[Resources.AdminStrings.Get(209160)].Value,
                        node.Attributes[Resources.AdminStrings.Get(209168)].Value);
                }
            }

            nodes = xml.SelectNodes(Resources.AdminStrings.Get(209176));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[Resources.AdminStrings.Get(209252)] != null &&
                    !backups.ContainsKey(node.Attributes[Resources.AdminStrings.Get(209272)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(Resources.AdminStrings.Get(209292) + folder +
                                                      Resources.AdminStrings.Get(209312) +
                                                      node.Attributes[Resources.AdminStrings.Get(209318)].Value)))
                {
                    backups.Add(node.Attributes[Resources.AdminStrings.Get(209338)].Value,
                        node.Attributes[Resources.AdminStrings.Get(209358)].Value);
                }
            }

            if (backups.Count > 0)
                total++;

            Response.Write(bodyhtml + Resources.AdminStrings.Get(209378) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(209480) + step * 100 / total +
                               Resources.AdminStrings.Get(209558));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == Resources.AdminStrings.Get(209584))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(Resources.AdminStrings.Get(209602),
                        Resources.AdminStrings.Get(209608)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(Resources.AdminStrings.Get(209614), Resources.AdminStrings.Get(209620))
                        .Replace(Resources.AdminStrings.Get(209626), BaseConfig.GetTablePrefix));
                }
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(209644) + step * 100 / total +
                               Resources.AdminStrings.Get(209722));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(Resources.AdminStrings.Get(209748) + pair.Value));
                }
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(209766) + step * 100 / total +
                               Resources.AdminStrings.Get(209844));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(Resources.AdminStrings.Get(209870) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(209888) + step * 100 / total +
                               Resources.AdminStrings.Get(209968));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(Resources.AdminStrings.Get(209994) + folder +
                                                                               Resources.AdminStrings.Get(210014) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(Resources.AdminStrings.Get(210020) + folder +
                                                                      Resources.AdminStrings.Get(210040)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(Resources.AdminStrings.Get(210046) + message +
                                             Resources.AdminStrings.Get(210076), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(Resources.AdminStrings.Get(210280) + ex.ToString() +
                                         Resources.AdminStrings.Get(210310), false);
                        Response.End();
                    }
                }
            }

            if (forms.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(210514) + step * 100 / total +
                               Resources.AdminStrings.Get(210598));
                Response.Flush();
                PluginConfigListInfo ConfigList = (PluginConfigListInfo) PluginConfig.GetConfig();
                for (int i = 0; i < ConfigList.PluginList.Count; i++)
                {
                    if (ConfigList.PluginList[i].Folder == folder)
                    {
                        ConfigList.PluginList[i].FrontList = new List<PluginFrontConfigInfo>();
                        foreach (KeyValuePair<string, string> formKV in forms)
                        {
                            PluginFrontConfigInfo fc = new PluginFrontConfigInfo();
                            fc.Form = formKV.Key.ToLower();
                            fc.To = formKV.Value;
                            fc.Templatefile = templates[formKV.Key];
                            fc.Folder = folder;
                            ConfigList.PluginList[i].FrontList.Add(fc);
                        }
                    }
                }

                PluginConfig.SaveConfig(ConfigList);
                PluginConfig.ResetConfig();
            }

            if (files.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(Resources.AdminStrings.Get(210624) + step * 100 / total +
                               Resources.AdminStrings.Get(210720));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(Resources.AdminStrings.Get(210746) + folder +
                                         Resources.AdminStrings.Get(210766) + pair.Key),
                        Utils.GetMapPath(Resources.AdminStrings.Get(210772) + pair.Value));
                }
            }

            Response.Write(Resources.AdminStrings.Get(210786));
            Response.End();
        }
    }
}
