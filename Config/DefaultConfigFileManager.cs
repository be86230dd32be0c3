/*
 * Loads configuration objects from files by deserializing them with SerializationHelper into the
 * runtime type of a supplied instance. It reloads only when the file's last write time differs
 * from a timestamp the caller keeps. Loading is serialized by a static lock and records the path
 * of the last existing file in the shared static ConfigFilePath. Saving goes through
 * SerializationHelper.Save, while the parameterless SaveConfig is a virtual hook that reports
 * success.
 */
using System;
using System.IO;
using Common;
using System.Web;
namespace Config
{
    /// <summary>
    /// 配置文件管理类
    /// </summary>
    public class DefaultConfigFileManager
    {

        private static string _configFilePath;
        private static IConfigInfo _configInfo;

        //锁对象
        private static object _lockhelper;



        static DefaultConfigFileManager()
        {
            ConfigInfo = null;

            _lockhelper = new object();
        }

        public static IConfigInfo ConfigInfo
        {
            get { return _configInfo; }
            set { _configInfo = value; }
        }

        /// <summary>
        /// 加载配置文件 如果配置文件有变化则根据info的反序列化类型重新反序列化成info类型
        /// </summary>
        /// <param name="fileoldchange">文件上次更改时间</param>
        /// <param name="configFilePath">文件名</param>
        /// <param name="configinfo">info类型</param>
        /// <returns></returns>
        protected static IConfigInfo LoadConfig(ref DateTime fileoldchange, string configFilePath, IConfigInfo configinfo)
        {
            return LoadConfig(ref fileoldchange, configFilePath, configinfo, true);
        }
        /// <summary>
        /// 加载配置文件 如果配置文件有变化则根据info的反序列化类型重新反序列化成info类型
        /// </summary>
        /// <param name="fileoldchange">文件上次更改时间</param>
        /// <param name="configFilePath">文件名</param>
        /// <param name="configinfo">info类型</param>
        /// <param name="checkTime">是否检测修改文件时间</param>
        /// <returns></returns>
        protected static IConfigInfo LoadConfig(ref DateTime fileoldchange, string configFilePath, IConfigInfo configinfo, bool checkTime)
        {
            // The lock makes concurrent loads take turns, so two threads cannot update
            // fileoldchange and _configFilePath at the same time.
            lock (_lockhelper)
            {
                // A missing file is not an error: the passed configinfo comes back unchanged and
                // the timestamp is left alone.
                if (File.Exists(configFilePath))
                {
                    _configFilePath = configFilePath;

                    if (checkTime)
                    {
                        DateTime filenewchange = File.GetLastWriteTime(configFilePath);
                        // Any difference triggers a reload, including a file whose time moved
                        // backwards. For example, a caller starting with DateTime.MinValue always
                        // deserializes on its first call, then stores the file's time through the
                        // ref parameter, so later calls skip an unchanged file.
                        if (fileoldchange != filenewchange)
                        {

                            fileoldchange = filenewchange;
                            // configinfo supplies only the target type through GetType(), so it
                            // must be a non-null instance of the type to produce.
                            configinfo = (IConfigInfo)DeserializeInfo(configFilePath, configinfo.GetType());
                        }
                    }
                    else
                    {
                        configinfo = (IConfigInfo)DeserializeInfo(configFilePath, configinfo.GetType());
                    }
                    return configinfo;
                }
                else
                {
                    return configinfo;
                }

            }
        }

        /// <summary>
        /// 根据配置文件名和类型反序列化成相应的对象
        /// </summary>
        /// <param name="configfilepath"></param>
        /// <param name="configtype"></param>
        /// <returns></returns>
        public static IConfigInfo DeserializeInfo(string configfilepath, Type configtype)
        {

            return (IConfigInfo)SerializationHelper.Load(configtype, configfilepath);
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveConfig()
        {
            // The base version writes nothing and always returns true; a subclass can override it.
            return true;
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="configFilePath"></param>
        /// <param name="configinfo"></param>
        /// <returns></returns>
        public bool SaveConfig(string configFilePath, IConfigInfo configinfo)
        {

            return SerializationHelper.Save(configinfo, configFilePath);

        }

        public static string ConfigFilePath
        {
            get { return _configFilePath; }
            set { _configFilePath = value; }
        }
    }
}
