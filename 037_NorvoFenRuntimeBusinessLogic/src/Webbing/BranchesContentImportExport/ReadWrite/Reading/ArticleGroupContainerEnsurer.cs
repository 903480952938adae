using System.Xml;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;

/// <summary>
/// Content read as an article group (the shop template's content.xml): an <c>articleGroup</c> root with the images in
/// <c>imageAssets</c>, the files in <c>fileAssets</c> and the pages below it. <see cref="EnsureContainer"/> brings a
/// document into that form: another root (e.g. a branch package's, with its images, files and pages right below it)
/// becomes the <c>articleGroup</c>, loose <c>image</c> and <c>file</c> elements go into their lists, and an empty
/// document gets an empty container.
/// </summary>
public static class ArticleGroupContainerEnsurer
{
    public const string ContainerElementName = @"articleGroup";

    public static void EnsureContainer(XmlDocument doc)
    {
        if (doc == null) throw new ArgumentNullException(nameof(doc));
        var root = doc.DocumentElement;
        if (root == null)
        {
            doc.AppendChild(doc.CreateElement(ContainerElementName));
            return;
        }

        if (root.Name != ContainerElementName)
        {
            var container = doc.CreateElement(ContainerElementName);
            foreach (XmlAttribute attribute in root.Attributes) container.SetAttribute(attribute.Name, attribute.Value);
            while (root.FirstChild != null) container.AppendChild(root.FirstChild);
            doc.ReplaceChild(container, root);
            root = container;
        }

        gather(root, @"image", @"imageAssets");
        gather(root, @"file", @"fileAssets");
    }

    private static void gather(XmlElement container, string itemName, string listName)
    {
        var loose = container.ChildNodes.OfType<XmlElement>().Where(e => e.Name == itemName).ToArray();
        if (loose.Length == 0) return;
        var list = container.SelectSingleNode(listName) as XmlElement ?? (XmlElement)container.AppendChild(container.OwnerDocument!.CreateElement(listName))!;
        foreach (var element in loose) list.AppendChild(element);
    }
}
