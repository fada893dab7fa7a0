/*
 * Converts between objects and XML text with XmlSerializer. ArchiveHelpser and the config readers
 * use it for archive.xml, Menu.config and modules.config.
 */
using System.IO;
using System.Xml.Serialization;

namespace Beldevo.Year_2018_Rep.Unity
{
    /// <summary>
    /// XML 序列化帮助类
    /// </summary>
    public class XmlSerializerHelper
    {
        /// <summary>
        /// XML 文本转为对象，root 为 null 时使用默认根元素
        /// </summary>
        public static T XmlToObject<T>(string xml, XmlRootAttribute root)
        {
            // A null root keeps the type's default root name, such as ArrayOfModelMenu for
            // List<ModelMenu>.
            XmlSerializer serializer = new XmlSerializer(typeof(T), root);
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// 对象转为 XML 文本
        /// </summary>
        public static string ObjectToXml<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }
    }
}
