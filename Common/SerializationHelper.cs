using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// XML 序列化帮助类（UTF-8）
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// 从 XML 文件反序列化对象，文件不存在时返回 null
        /// </summary>
        public static object Load(Type type, string filename)
        {
            if (!File.Exists(filename))
            {
                return null;
            }
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new XmlSerializer(type).Deserialize(fs);
            }
        }

        /// <summary>
        /// 把对象序列化后写入 XML 文件（不存在的目录会被创建）
        /// </summary>
        public static bool Save(object obj, string filename)
        {
            string dir = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(filename, Serialize(obj), new UTF8Encoding(false));
            return true;
        }

        /// <summary>
        /// 由 XML 字符串反序列化对象
        /// </summary>
        public static object DeSerialize(Type type, string s)
        {
            using (StringReader reader = new StringReader(s))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// 把对象序列化为 XML 字符串（UTF-8 声明）
        /// </summary>
        public static string Serialize(object obj)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(ms, settings))
                {
                    new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
