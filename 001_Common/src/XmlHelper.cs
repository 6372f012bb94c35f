/*
 * Reads and writes key/value entries of the form add key/value under appSettings in the XML file
 * at path. Each call loads the whole file, and the write method saves it back after every change.
 */
using System;
using System.Xml;

namespace Common
{
    public static class XmlHelper
    {
        public static string ReadXmlConfigValue(this string path, string key)
        {
            // Stays null when no add element with that key is found.
            string val = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                var node = (XmlElement)doc.SelectSingleNode($@"//appSettings")
                                   .SelectSingleNode($@"//add[@key=""{key}""]");
                //如果找到元素则保存元素的值
                if (node != null)
                {
                    val = node.GetAttribute("value");
                }
            }
            catch (XmlException ex)
            {
                throw ex;
            }
            return val;
        }
        public static void WriteXmlConfigValue(this string path, string key, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // When the file has no appSettings element, one is created under the root element
                // before the entry is added.
                XmlNode xn = doc.SelectSingleNode($@"//appSettings") ?? doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));

                var node = (XmlElement)xn.SelectSingleNode($@"//add[@key=""{key}""]");
                //如果找到元素则保存元素的值
                if (node != null)
                {
                    node.SetAttribute("value", value);
                }
                else//没有找到就创建一个新的元素
                {
                    XmlElement newEle = doc.CreateElement("add");
                    newEle.SetAttribute("key", key);
                    newEle.SetAttribute("value", value);
                    xn.AppendChild(newEle);
                }
                // Writes the whole document back over the file at path.
                doc.Save(path);
            }
            catch (XmlException ex)
            {
                // Only XML parse errors are caught, and they are rethrown as a plain Exception
                // carrying just the message. A missing file or other IO error propagates
                // unchanged.
                throw new Exception(ex.Message);
            }
        }
    }

}
