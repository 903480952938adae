using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;

/// <summary>Reads an <c>image</c> node of a branch package (see <see cref="BranchPackage"/>).</summary>
public static class ImageAssetLoader
{
    public static ImageAssetModel LoadImageAsset(XmlNode node, ImageAssetLoaderInformation information)
    {
        if (node == null) throw new ArgumentNullException(nameof(node));
        var model = new ImageAssetModel
        {
            ObjectID = BranchPackage.NonEmptyAttribute(node, @"objectID"),
            Name = BranchPackage.Attribute(node, @"name"),
            Description = BranchPackage.Attribute(node, @"description"),
            OrderPosition = BranchPackage.IntAttribute(node, @"orderPosition"),
            CategoryObjectID = BranchPackage.NonEmptyAttribute(node, @"categoryObjectID"),
            CategoryName = BranchPackage.NonEmptyAttribute(node, @"categoryName"),
            SourceFileName = BranchPackage.NonEmptyAttribute(node, @"sourceFileName"),
            VisualOutputFileName = BranchPackage.NonEmptyAttribute(node, @"visualOutputFileName"),
            Compression = BranchPackage.IntAttribute(node, @"compression"),
            Width = BranchPackage.IntAttribute(node, @"width"),
            Height = BranchPackage.IntAttribute(node, @"height"),
            SourceFilePath = BranchPackage.GetMediaFile(node, information?.MediaFolderPath),
        };
        if (model.SourceFilePath == null) model.Content = BranchPackage.GetEmbeddedContent(node);
        if (model.SourceFilePath == null && model.Content == null)
        {
            throw new InvalidOperationException($"Das Paket enthält das Bild „{model.SourceFileName ?? model.Name}“ nicht.");
        }

        return model;
    }
}
