using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Logo;

/// <summary>
/// The logo files of a layout: the variant's value of the logo item is a file name in the
/// variant's "images" folder (else in the layout's "images" folder, for a logo the layout brings).
/// </summary>
public static class LayoutLogoController
{
    public const string ImagesFolderName = @"images";

    /// <summary>The logo of the variant; null when it holds none or the file is missing.</summary>
    public static LayoutLogoModel? GetLogo(Layout? layout, LayoutVariant? variant, string? uniqueID)
    {
        if (layout == null || variant == null || string.IsNullOrWhiteSpace(uniqueID)) return null;

        var reader = new LayoutItemReadWriterHelperController(layout, variant);
        var fileName = reader.GetItemFromLayout(uniqueID);
        if (string.IsNullOrWhiteSpace(fileName) || Path.GetFileName(fileName) != fileName) return null;

        var file = new[] { variant.BaseFolderPath, layout.BaseFolderPath }
            .Select(folder => new FileInfo(Path.Combine(folder.FullName, ImagesFolderName, fileName!)))
            .FirstOrDefault(f => f.Exists);
        if (file == null) return null;

        var item = LayoutReadWriteImageHelper.DetectItem(layout, uniqueID, true);
        return new LayoutLogoModel(file,
            toInt(reader.GetItemFromLayout(item?.GetAdditionalPropertyByName("widthUniqueID"))),
            toInt(reader.GetItemFromLayout(item?.GetAdditionalPropertyByName("heightUniqueID"))));
    }

    /// <summary>
    /// Copies an image into the variant's "images" folder as &lt;baseName&gt;&lt;extension&gt; (a free name:
    /// "-2", "-3" ... appended) and returns the file name to store as the logo item's value.
    /// </summary>
    public static string DoCopyImage(Layout layout, LayoutVariant variant, string sourceFilePath, string baseName)
    {
        if (variant == null) throw new ArgumentNullException(nameof(variant));
        variant.CheckThrowCanNormalUserEdit(layout);

        var folder = Directory.CreateDirectory(Path.Combine(variant.BaseFolderPath.FullName, ImagesFolderName));
        var extension = Path.GetExtension(sourceFilePath).ToLowerInvariant();
        var name = string.Concat((string.IsNullOrWhiteSpace(baseName) ? "logo" : baseName).Split(Path.GetInvalidFileNameChars()));
        var fileName = name + extension;
        for (var index = 2; File.Exists(Path.Combine(folder.FullName, fileName)); index++)
        {
            fileName = $"{name}-{index}{extension}";
        }

        File.Copy(sourceFilePath, Path.Combine(folder.FullName, fileName));
        return fileName;
    }

    private static int toInt(string? text) =>
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) && value > 0 ? value : 0;
}
