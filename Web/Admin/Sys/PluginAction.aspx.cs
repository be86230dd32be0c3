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

            string folder = CMSRequest.GetString(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201710)).ToLower();
            if ((PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
            {
                lnbBtn.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201742);
            }
            else
                lnbBtn.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201776);

            PluginInfo model = new PluginInfo();
            bool validFolder = IsPluginFolderName(folder);
            string configPath = "";
            if (validFolder)
            {
                configPath = Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201810) + folder + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201832));
                if (!Utils.FileExists(configPath))
                    configPath = Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201862) + folder + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201884));
            }

            if (validFolder && Utils.FileExists(configPath))
            {
                XmlDocumentExtender xml = new XmlDocumentExtender();
                xml.Load(configPath);
                XmlNodeList nodes;
                nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201908));
                foreach (XmlNode node in nodes)
                {
                    model.Author = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201924)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201940))
                        : "";
                    model.Copyright = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201956)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(201978))
                        : "";
                    model.CreatDate = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202000)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202024))
                        : "";
                    model.Forcmsversion = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202048)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202078))
                        : "";
                    model.Name = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202108)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202120))
                        : "";
                    model.Description = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202132)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202158))
                        : "";
                    model.IsSys = Utils.StrToBool(xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202184)), false);
                    model.ThumbPic = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202198)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202218))
                        : "";
                    if (!Utils.StrIsNullOrEmpty(model.ThumbPic) && !Utils.IsUrl(model.ThumbPic) &&
                        !model.ThumbPic.StartsWith(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202238)))
                    {
                        model.ThumbPic = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202244) + folder +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202264) + model.ThumbPic;
                    }

                    model.Database = (xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202270)) != null)
                        ? xml.GetSingleNodeValue(node, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202290)).ToLower()
                        : "";
                }
            }
            else
            {
                model.Author = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202310);
                model.Copyright = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202326);
                model.CreatDate = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202342);
                model.Forcmsversion = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202358);
                model.Name = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202374);
                model.IsSys = false;
                model.ThumbPic = "";
                model.Database = "";
            }

            litName.Text = model.ThumbPic == ""
                ? ""
                : dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202388) + model.ThumbPic +
                  dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202412) + model.Name;
            litAuthor.Text = model.Author;
            litCopyright.Text = model.Copyright;
            litDescription.Text = model.Description;
            if (model.Database != dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202436) &&
                model.Database != BaseConfig.GetDbType.ToLower())
            {
                litDataBase.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202446);
            }
            else
                litDataBase.Text = dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202466);

            if (model.IsSys)
                lnbBtn.Visible = false;
        }

        protected void lnbBtn_Click(object sender, EventArgs e)
        {
            string Folder = CMSRequest.GetString(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202474));
            string action = CMSRequest.GetString(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202490));
            if (!IsPluginFolderName(Folder))
            {
                PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202678), false);
                return;
            }
            string configPath = Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202506) + Folder + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202528));
            if (!Utils.FileExists(configPath))
                configPath = Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202558) + Folder + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202580));
            if (!Utils.FileExists(configPath))
            {
                PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202678), false);
                return;
            }

            XmlDocumentExtender xml = new XmlDocumentExtender();
            xml.Load(configPath);
            XmlNodeList nodes;
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202604));
            if (action == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202620))
            {
                Install(Folder, xml, nodes);
            }
            else if (action == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202638))
            {
                Uninstall(Folder, xml, nodes);
            }
            else if (action == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202660))
            {
                Upgrade(Folder, xml, nodes);
            }
        }

        private void Install(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if ((PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(202920), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203154));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203178), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203194)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203210))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203226), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203248)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203270))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203292));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203340)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203360)] != null &&
                    !files.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203386)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203406) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203426) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203432)].Value)))
                {
                    files.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203452)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203472)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203498));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203546)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203566)] != null &&
                    !assemblies.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203588)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203608) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203628) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203634)].Value)))
                {
                    assemblies.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203654)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203674)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203696));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203744)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203756)] != null &&
                    !forms.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203764)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203776) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203796) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203802)].Value)))
                {
                    forms.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203814)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203826)].Value);
                    templates.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203834)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203846)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203874));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203908)] != null &&
                    !resources.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203928)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203948) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203968) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203974)].Value)))
                {
                    resources.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(203994)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204014)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Response.Write(bodyhtml + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204034) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204136) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204214));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204240))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204258),
                        dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204264)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204270), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204276))
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204282), BaseConfig.GetTablePrefix));
                }
            }

            if (files.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204300) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204384));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204410) + folder +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204430) + pair.Key),
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204436) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204454) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204534));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204560) + folder +
                                                                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204580) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204586) + folder +
                                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204606)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204612) + message +
                                             dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204642), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204846) + ex.ToString() +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(204876), false);
                        Response.End();
                    }
                }
            }

            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205080) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205160));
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
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205186) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205282));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205308) + folder +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205328) + pair.Key),
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205334) + pair.Value));
                }
            }

            Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205348));
            Response.End();
        }

        private void Uninstall(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if (!(PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205450), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205682));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205706), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205722)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205738))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205754), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205776)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205798))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205820));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205868)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205888)] != null &&
                    !files.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205914)].Value))
                {
                    files.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205934)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205954)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(205980));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206032)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206052)] != null &&
                    !assemblies.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206074)].Value))
                {
                    assemblies.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206094)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206114)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206136));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206184)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206196)] != null &&
                    !forms.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206204)].Value))
                {
                    forms.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206216)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206228)].Value);
                    templates.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206236)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206248)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206276));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206310)] != null &&
                    !resources.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206330)].Value))
                {
                    resources.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206350)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206370)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Response.Write(bodyhtml + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206390) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206492) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206574));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206600))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206618),
                        dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206624)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206630), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206636))
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206642), BaseConfig.GetTablePrefix));
                }
            }

            if (files.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206660) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206744));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.DelFile(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206770) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206788) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206868));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206894) + folder +
                                                                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206914) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206920) + folder +
                                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206940)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206946) + message +
                                             dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(206976), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207180) + ex.ToString() +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207210), false);
                        Response.End();
                    }
                }
            }

            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207414) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207498));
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
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207524) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207620));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207646) + pair.Value));
                }
            }

            Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207660));
            Response.End();
        }

        private void Upgrade(string folder, XmlDocumentExtender xml, XmlNodeList nodes)
        {
            if (!(PluginConfig.GetConfigDic() as PluginConfigInfoDic).PluginDic.ContainsKey(folder))
                PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207762), false);

            int total = 0;
            string sql = "";
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(207996));
            if (nodes.Count > 0)
            {
                total++;
                if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208036), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208052)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208068))
                        : "";
                }
                else if (string.Equals(BaseConfig.GetDbType, dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208084), StringComparison.OrdinalIgnoreCase))
                {
                    sql = xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208106)) != null
                        ? xml.GetSingleNodeValue(nodes[0], dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208128))
                        : "";
                }
            }

            Dictionary<string, string> files = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208150));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208184)] != null &&
                    !files.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208204)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208224) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208244) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208250)].Value)))
                {
                    files.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208270)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208290)].Value);
                }
            }

            if (files.Count > 0)
                total++;

            Dictionary<string, string> assemblies = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208310));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208374)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208394)] != null &&
                    !assemblies.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208416)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208436) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208456) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208462)].Value)))
                {
                    assemblies.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208482)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208502)].Value);
                }
            }

            if (assemblies.Count > 0)
                total++;

            Dictionary<string, string> forms = new Dictionary<string, string>();
            Dictionary<string, string> templates = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208524));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208572)] != null &&
                    node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208584)] != null &&
                    !forms.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208592)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208604) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208624) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208630)].Value)))
                {
                    forms.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208642)].Value.ToLower(),
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208654)].Value);
                    templates.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208662)].Value.ToLower(),
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208674)].Value);
                }
            }

            if (forms.Count > 0)
                total++;

            Dictionary<string, string> resources = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208702));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208772)] != null &&
                    !resources.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208780)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208788) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208808) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208814)].Value)))
                {
                    resources.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208822)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208830)].Value);
                }
            }

            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208838));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208908)] != null &&
                    !resources.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208928)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208948) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208968) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208974)].Value)))
                {
                    resources.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(208994)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209014)].Value);
                }
            }

            if (resources.Count > 0)
                total++;

            Dictionary<string, string> backups = new Dictionary<string, string>();
            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209034));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209110)] != null &&
                    !backups.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209118)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209126) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209146) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209152)].Value)))
                {
                    backups.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209160)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209168)].Value);
                }
            }

            nodes = xml.SelectNodes(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209176));
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209252)] != null &&
                    !backups.ContainsKey(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209272)].Value) &&
                    Utils.FileExists(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209292) + folder +
                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209312) +
                                                      node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209318)].Value)))
                {
                    backups.Add(node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209338)].Value,
                        node.Attributes[dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209358)].Value);
                }
            }

            if (backups.Count > 0)
                total++;

            Response.Write(bodyhtml + dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209378) + bodyendhtml);
            Response.Flush();
            if (total < 1)
                total = 1;
            int step = 0;

            if (sql != "")
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209480) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209558));
                Response.Flush();
                if (BaseConfig.GetTablePrefix.ToLower() == dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209584))
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim().Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209602),
                        dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209608)));
                }
                else
                {
                    DbHelper.ExecuteCommandWithSplitter(sql.Trim()
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209614), dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209620))
                        .Replace(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209626), BaseConfig.GetTablePrefix));
                }
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209644) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209722));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209748) + pair.Value));
                }
            }

            if (resources.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209766) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209844));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in resources)
                {
                    Utils.DelFile(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209870) + pair.Value));
                }
            }

            if (assemblies.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209888) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209968));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in assemblies)
                {
                    try
                    {
                        Assembly assembly = Assembly.LoadFrom(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(209994) + folder +
                                                                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210014) + pair.Key));
                        IPlugin plugin = (IPlugin) Activator.CreateInstance(assembly.GetType(pair.Value, false, true));
                        string message = plugin.Exec(Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210020) + folder +
                                                                      dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210040)));
                        if (!plugin.Success)
                        {
                            PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210046) + message +
                                             dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210076), false);
                            Response.End();
                        }
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        PrintErrorGoBack(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210280) + ex.ToString() +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210310), false);
                        Response.End();
                    }
                }
            }

            if (forms.Count > 0)
            {
                step++;
                Response.Clear();
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210514) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210598));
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
                Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210624) + step * 100 / total +
                               dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210720));
                Response.Flush();
                foreach (KeyValuePair<string, string> pair in files)
                {
                    Utils.BackupFile(
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210746) + folder +
                                         dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210766) + pair.Key),
                        Utils.GetMapPath(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210772) + pair.Value));
                }
            }

            Response.Write(dFltg49fFeKb9Pt6jt.J2tVvr0EfbShGibi6A.hyocxVFp1q(210786));
            Response.End();
        }
    }
}
