using System;
using Common;

namespace Config
{
    /// <summary>
    /// 上传配置文件管理（/Config/Upload.config）
    /// </summary>
    internal class UploadConfigFileManager : DefaultConfigFileManager
    {
        private static IConfigInfo _configinfo = new UploadConfigInfo();
        private static DateTime _filetime;

        /// <summary>
        /// 配置文件路径，文件不存在时抛出异常
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                string path = Utils.GetMapPath(Const.Const_Config_Folder + "/Upload.config");
                if (!System.IO.File.Exists(path))
                {
                    throw new CMSException("系统中缺少上传配置文件（/Config/Upload.config）");
                }
                return path;
            }
        }

        public static UploadConfigInfo LoadConfig(bool checkTime)
        {
            _configinfo = LoadConfig(ref _filetime, ConfigPath, _configinfo, checkTime);
            return (UploadConfigInfo)_configinfo;
        }

        public override bool SaveConfig()
        {
            return SaveConfig(ConfigPath, _configinfo);
        }

        public static void SetConfig(UploadConfigInfo info)
        {
            _configinfo = info;
        }
    }

    /// <summary>
    /// 上传配置
    /// </summary>
    public class UploadConfig
    {
        /// <summary>
        /// 得到配置（文件修改后自动重新读取）
        /// </summary>
        public static UploadConfigInfo GetConfig()
        {
            return UploadConfigFileManager.LoadConfig(true);
        }

        /// <summary>
        /// 强制重新读取
        /// </summary>
        public static void ResetRealConfig()
        {
            UploadConfigFileManager.LoadConfig(false);
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static bool SaveConfig(UploadConfigInfo info)
        {
            UploadConfigFileManager.SetConfig(info);
            return new UploadConfigFileManager().SaveConfig();
        }
    }
}
