/*
 * Reads and edits the XML profile list and the profile files, loading the file from disk on every
 * call and saving edits back at once. ReadDataBase fills the parallel lists ConfigNames and
 * ConfigIcons and the count; TraversalConfigFiles reloads them to set isSameConfigFile, so callers
 * read these fields after the call. The single-value readers and editors go through
 * ReadConfigValue and EditConfigValue with a path below the root element.
 */
using System.Collections.Generic;
using System.Xml;

namespace FL600
{
    /// <summary>
    /// Reads and writes the profile list (DataBase.xml) and the profile files.
    /// </summary>
    public class XmlRW
    {
        public int ConfigFilesNum = 0;
        public bool isSameConfigFile = false;
        /// <summary>
        /// Parallel lists: entry i of each describes the same ConfigFile element, in file order.
        /// </summary>
        public List<string> ConfigNames = new List<string>();
        public List<string> ConfigIcons = new List<string>();

        //读取配置文件列表
        public void ReadDataBase(string DataBaseFile)
        {
            // Cleared first so that a repeated call replaces the lists instead of appending to
            // them.
            ConfigNames.Clear();
            ConfigIcons.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(DataBaseFile);
            foreach (XmlElement node in xmlDoc.DocumentElement.SelectNodes("ConfigFile"))
            {
                // GetAttribute gives an empty string, not null, for a missing attribute.
                ConfigNames.Add(node.GetAttribute("Name"));
                ConfigIcons.Add(node.GetAttribute("Icon"));
            }
            ConfigFilesNum = ConfigNames.Count;
        }

        //列表中是否已有同名配置文件
        public void TraversalConfigFiles(string DataBaseFile, string ConfigName)
        {
            ReadDataBase(DataBaseFile);
            // List.Contains compares ordinally, so names that differ only in case count as
            // different.
            isSameConfigFile = ConfigNames.Contains(ConfigName);
        }

        //添加配置文件到列表
        public void WriteMenu(string DataBaseFile, string ConfigName, string ConfigIcon)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(DataBaseFile);
            XmlElement node = xmlDoc.CreateElement("ConfigFile");
            node.SetAttribute("Name", ConfigName);
            node.SetAttribute("Icon", ConfigIcon);
            // Appended after the existing entries, so the next ReadDataBase lists it last, in the
            // next slot.
            xmlDoc.DocumentElement.AppendChild(node);
            xmlDoc.Save(DataBaseFile);
        }

        public string ReadMouseName(string ConfigFile)
        {
            return ReadConfigValue(ConfigFile, "MouseName");
        }

        //配置文件图标 (base64)
        public string ReadConfigDetail(string ConfigFile)
        {
            return ReadConfigValue(ConfigFile, "Icon");
        }

        public string ReadCurMouseMode(string ConfigFile)
        {
            return ReadConfigValue(ConfigFile, "MouseMode");
        }

        public void EditSetupDPI(string ConfigFile, string DPIValue)
        {
            EditConfigValue(ConfigFile, "Setup/DPI", DPIValue);
        }

        public void EditMouseMode(string ConfigFile, string MouseMode)
        {
            EditConfigValue(ConfigFile, "MouseMode", MouseMode);
        }

        //没有命令列表时添加一个空的
        public void CreateConfigXML(string ConfigFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFile);
            // The file is saved only when a Commands element had to be added.
            if (xmlDoc.DocumentElement.SelectSingleNode("Commands") == null)
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("Commands"));
                xmlDoc.Save(ConfigFile);
            }
        }

        /// <summary>
        /// The text of the element at path below the profile's root, or null when it has none.
        /// </summary>
        public string ReadConfigValue(string ConfigFile, string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFile);
            XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(path);
            return node == null ? null : node.InnerText;
        }

        private void EditConfigValue(string ConfigFile, string path, string value)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFile);
            // A path with no matching element throws NullReferenceException and nothing is saved;
            // InnerText replaces the element's whole content.
            xmlDoc.DocumentElement.SelectSingleNode(path).InnerText = value;
            xmlDoc.Save(ConfigFile);
        }
    }
}
