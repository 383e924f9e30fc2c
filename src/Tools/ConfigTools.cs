/*
 * Stores and reads application settings in an XML file named configure.xml in the application's
 * startup folder. CreateXML writes a fresh file whose appSettings element holds a single language
 * child set to en-US. The get and set methods load the file anew on each call, find the
 * appSettings element by XPath and address its children by position, so index 0 means the language
 * entry. Writes are saved immediately, and CreateXML must have run before any read or write,
 * because loading a missing file throws.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace UHF_Reader.Tools
{
    class ConfigTools
    {
        private static readonly string xmlPath = Application.StartupPath.Trim() + @"\configure.xml";

        public static void setLanguage(string language)
        {
            SetValueByIndex(language, 0);
        }

        public static string getLanguage()
        {
            return GetValueByIndex(0);
        }

        /// <summary>
        /// 创建一个新的配置文件
        /// </summary>
        public static void CreateXML()
        {
            // Any existing file is deleted first, so calling this discards every stored setting
            // and resets language to en-US.
            if (File.Exists(xmlPath))
            {
                File.Delete(xmlPath);
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            //加在XML文档上面描述XML文档的版本编码的说明部分
            xmlDoc.AppendChild(xmldecl);

            XmlElement root = xmlDoc.CreateElement("configuration");
            xmlDoc.AppendChild(root);

            //AppSettings节点初始化
            XmlNode appSettings = xmlDoc.CreateElement("appSettings");
            XmlElement element;
            element = xmlDoc.CreateElement("language");
            element.InnerText = "en-US";
            appSettings.AppendChild(element);
            root.AppendChild(appSettings);
            xmlDoc.Save(xmlPath);
        }

        /// <summary>
        /// 获取xml中指定配置项的值
        /// </summary>
        /// <param name="index">配置项索引</param>
        /// <returns>返回配置项的值</returns>
        public static string GetValueByIndex(int index)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlPath);
            // Item(0) takes the first appSettings element found, and children are matched by
            // position only, so an index beyond the last child fails here instead of giving a
            // default.
            return xmlDoc.SelectNodes("//appSettings").Item(0).ChildNodes[index].InnerText;
        }

        /// <summary>
        /// 设置配置节配置项的值
        /// </summary>
        /// <param name="value">新值</param>
        /// <param name="index">配置项索引</param>
        public static void SetValueByIndex(string value, int index)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlPath);
            // Because lookup is by position, the child order built in CreateXML decides which
            // setting each index changes.
            xmlDoc.SelectNodes("//appSettings").Item(0).ChildNodes[index].InnerText = value;
            xmlDoc.Save(xmlPath);
        }
    }
}
