using System.Xml;
using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler;

/// <summary>
/// Where a project's recycle bin lies: <c>recycler/&lt;ID&gt;/</c> in the project folder, one folder per
/// deleted item with item.json (<see cref="RecyclerDeletedItemModel"/>), item.xml (the item as an element of a
/// branch package, <c>&lt;recycler&gt;&lt;page|container|paragraph|column|pageItem|image|file/&gt;&lt;/recycler&gt;</c>)
/// and media/ (the file of an image or file asset).
/// </summary>
public static class RecyclerStorage
{
    public const string RecyclerFolderName = @"recycler";
    public const string ModelFileName = @"item.json";
    public const string ContentFileName = @"item.xml";
    public const string MediaFolderName = @"media";
    public const string RootElementName = @"recycler";

    public static DirectoryInfo GetRecyclerFolder(WebProject project) =>
        new(Path.Combine(
            (project?.BaseFolderPath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.")).FullName,
            RecyclerFolderName));

    public static DirectoryInfo GetMediaFolder(DirectoryInfo itemFolder) => new(Path.Combine(itemFolder.FullName, MediaFolderName));

    /// <summary>The item of a folder; null when the folder holds none (or it can't be read).</summary>
    public static RecyclerDeletedItemModel? TryRead(DirectoryInfo itemFolder)
    {
        var file = Path.Combine(itemFolder.FullName, ModelFileName);
        if (!File.Exists(file)) return null;
        var model = JsonConvert.DeserializeObject<RecyclerDeletedItemModel>(File.ReadAllText(file));
        if (model == null) return null;
        model.LoadedFromFolder = itemFolder;
        return model;
    }

    internal static void Write(RecyclerDeletedItemModel model, XmlDocument content)
    {
        content.Save(Path.Combine(model.LoadedFromFolder.FullName, ContentFileName));
        File.WriteAllText(Path.Combine(model.LoadedFromFolder.FullName, ModelFileName), JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented));
    }

    /// <summary>The item's element in item.xml.</summary>
    internal static XmlElement ReadContent(RecyclerDeletedItemModel model)
    {
        var document = new XmlDocument();
        document.Load(Path.Combine(model.LoadedFromFolder.FullName, ContentFileName));
        return document.DocumentElement?.ChildNodes.OfType<XmlElement>().FirstOrDefault()
               ?? throw new InvalidOperationException($"Der Eintrag „{model.UserReadableName}“ des Papierkorbs hat keinen Inhalt.");
    }
}
