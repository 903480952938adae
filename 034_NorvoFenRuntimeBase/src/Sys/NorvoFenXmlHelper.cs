using System;
using System.Xml.Linq;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class NorvoFenXmlHelper
    {
        /// <summary>
        /// Returns the XML text indented, one element per line, keeping its XML declaration.
        /// </summary>
        public static string PrettyPrintXml(string xml)
        {
            XDocument document = XDocument.Parse(xml);

            return document.Declaration == null
                ? document.ToString()
                : document.Declaration + Environment.NewLine + document.ToString();
        }
    }
}
