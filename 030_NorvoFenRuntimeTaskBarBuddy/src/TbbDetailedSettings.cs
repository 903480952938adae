/*
 * Stores string key/value pairs as add elements with key and value attributes under a
 * configuration root in tbb-settings.xml. The file lives in Documents\<application
 * title>\Settings. GetValue and SetValue each load the whole file anew. SetValue also writes the
 * whole document back, so the only state kept between calls is the title.
 */
using System.IO;
using System.Xml;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public sealed class TbbDetailedSettings
    {
        private string _applicationTitle;
        
        public TbbDetailedSettings(string applicationTitle)
        {
            this._applicationTitle = applicationTitle;
        }

        private DirectoryInfo CurrentUserBaseFolderPath =>
            new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments))
                .CombineDirectory(this._applicationTitle);

        /// <summary>
        /// This is public because TbbSettings and TbbGlobalSettings build their own paths from this
        /// folder.
        /// </summary>
        public DirectoryInfo MiscSettingsFolderPath => CurrentUserBaseFolderPath.CombineDirectory(@"Settings");

        private FileInfo SettingsFile => MiscSettingsFolderPath.CheckCreate().CombineFile(@"tbb-settings.xml");

        public string? GetValue(string key, string? fallBack = null)
        {
            XmlDocument doc = readConfig();
            // Selects the value attribute of the first add element whose key matches exactly. If
            // there is no such element or no value attribute, the method returns fallBack.
            XmlNode? node = doc.SelectSingleNode("/configuration/add[@key='" + key + "']/@value");
            if (node != null)
            {
                return node.Value;
            }
            else
            {
                return fallBack;
            }
        }

        public void SetValue(string key, string value)
        {
            XmlDocument doc = readConfig();
            XmlNode? node = doc.SelectSingleNode("/configuration/add[@key='" + key + "']");
            // Reached when no add element has this key. A new element holding both attributes is
            // appended.
            if (node?.Attributes == null)
            {
                // readConfig always returns a document that has a root, so this branch only adds
                // one when the loaded document has no child nodes at all.
                if (doc.ChildNodes.Count <= 0)
                {
                    XmlElement root = doc.CreateElement("configuration");
                    doc.AppendChild(root);
                }

                node = doc.CreateElement("add");
                // The new element goes under the document's first child, which is the
                // configuration root that readConfig creates.
                doc.ChildNodes[0]?.AppendChild(node);

                XmlAttribute xmlKeyAttribute = doc.CreateAttribute("key");
                xmlKeyAttribute.Value = key;
                node.Attributes?.Append(xmlKeyAttribute);

                XmlAttribute xmlValueAttribute = doc.CreateAttribute("value");
                xmlValueAttribute.Value = value;
                node.Attributes?.Append(xmlValueAttribute);
            }
            else
            {
                // An existing element that has the key but no value attribute is left unchanged.
                // The file is still rewritten afterwards.
                XmlAttribute? xmlValueAttribute = node.Attributes["value"];
                if (xmlValueAttribute != null)
                {
                    xmlValueAttribute.Value = value;
                }
            }

            writeConfig(doc);
        }

        private void writeConfig(XmlDocument doc)
        {
            FileInfo file = SettingsFile;
            // Any old file is deleted before the save, so the document replaces its whole content.
            if (file.Exists)
            {
                file.Delete();
            }

            LogAndTraceHelper.LogInfo($"Writing settings to '{file.FullName}'.");

            doc.Save(file.FullName);
        }

        private XmlDocument readConfig()
        {
            FileInfo file = SettingsFile;

            XmlDocument doc = new XmlDocument();
            // A missing file yields an empty configuration root, so every GetValue then returns
            // its fallback.
            if (file.Exists)
            {
                LogAndTraceHelper.LogInfo($"Reading settings from '{file.FullName}'.");
                doc.Load(file.FullName);
            }
            else
            {
                XmlElement root = doc.CreateElement("configuration");
                doc.AppendChild(root);
            }

            return doc;
        }
    }
}
