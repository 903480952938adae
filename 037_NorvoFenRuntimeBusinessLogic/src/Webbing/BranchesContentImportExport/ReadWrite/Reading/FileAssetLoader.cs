using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;

/// <summary>Reads a <c>file</c> node of a branch package (see <see cref="BranchPackage"/>).</summary>
public static class FileAssetLoader
{
    public static FileAssetModel LoadFileAsset(XmlNode node, FileAssetLoaderInformation information)
    {
        if (node == null) throw new ArgumentNullException(nameof(node));
        var model = new FileAssetModel
        {
            ObjectID = BranchPackage.NonEmptyAttribute(node, @"objectID"),
            Name = BranchPackage.Attribute(node, @"name"),
            Description = BranchPackage.Attribute(node, @"description"),
            OrderPosition = BranchPackage.IntAttribute(node, @"orderPosition"),
            SourceFileName = BranchPackage.NonEmptyAttribute(node, @"sourceFileName"),
            VisualOutputFileName = BranchPackage.NonEmptyAttribute(node, @"visualOutputFileName"),
            AlternativeVirtualRelativeOutputFolder = BranchPackage.NonEmptyAttribute(node, @"alternativeVirtualRelativeOutputFolder"),
            RelativeSourceFolderPath = BranchPackage.Attribute(node, @"relativeSourceFolderPath") ?? string.Empty,
            SourceFilePath = BranchPackage.GetMediaFile(node, information?.MediaFolderPath),
        };
        if (model.SourceFilePath == null) model.Content = BranchPackage.GetEmbeddedContent(node);
        if (model.SourceFilePath == null && model.Content == null)
        {
            throw new InvalidOperationException($"Das Paket enthält die Datei „{model.SourceFileName ?? model.Name}“ nicht.");
        }

        return model;
    }
}
