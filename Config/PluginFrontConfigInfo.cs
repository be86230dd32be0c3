/*
 * Serializable holder for four string settings, Folder, Form, To and Templatefile, each a plain
 * property over its own private field with no validation, so null or empty values are kept as
 * given.
 */
using System;
using System.Xml.Serialization;

namespace Config
{
    /// <summary>
    /// 外挂网站相关配置模型
    /// </summary>
    [Serializable]
    public class PluginFrontConfigInfo
    {

        private string _Folder;

        public string Folder
        {
            get { return _Folder; }
            set { _Folder = value; }
        }

        private string _Form;

        public string Form
        {
            get { return _Form; }
            set { _Form = value; }
        }

        private string _To;

        public string To
        {
            get { return _To; }
            set { _To = value; }
        }

        private string _Templatefile;

        public string Templatefile
        {
            get { return _Templatefile; }
            set { _Templatefile = value; }
        }
    }
}
