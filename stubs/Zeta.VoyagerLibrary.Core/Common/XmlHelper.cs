// Stand-in for Zeta.VoyagerLibrary.Core.Common.XmlHelper of the maker's library (written from its
// callers): loads XML files.
using System.Xml;

namespace Zeta.VoyagerLibrary.Core.Common;

public static class XmlHelper
{
    public static XmlDocument LoadXmlDocumentFromFile(string filePath)
    {
        var document = new XmlDocument();
        document.Load(filePath);
        return document;
    }
}
