using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard.Models;
using Newtonsoft.Json;

namespace NorvoFen.Main.Clipboard;

#nullable enable

/// <summary>
/// The program's own clipboard formats: copied or cut pages, articles, paragraphs, paragraph
/// columns, containers, attributes and assets go onto the Windows clipboard as a model
/// (<see cref="ModelBaseClipboard"/>) in a format of their own, so that another window of the
/// program can paste them too.
/// </summary>
internal static class ProducerClipboard
{
    private const string FormatPrefix = @"NorvoFen.Producer.Clipboard.";

    public static bool IsArticleOnClipboard => isOnClipboard<ModelProducerArticlesClipboard>();
    public static bool IsAttributeOnClipboard => isOnClipboard<ModelProducerAttributesClipboard>();
    public static bool IsContainerOnClipboard => isOnClipboard<ModelProducerContainersClipboard>();
    public static bool IsFileAssetOnClipboard => isOnClipboard<ModelProducerFileAssetsClipboard>();
    public static bool IsImageAssetOnClipboard => isOnClipboard<ModelProducerImageAssetsClipboard>();
    public static bool IsPageOnClipboard => isOnClipboard<ModelProducerPagesClipboard>();
    public static bool IsParagraphColumnOnClipboard => isOnClipboard<ModelProducerParagraphColumnsClipboard>();
    public static bool IsParagraphOnClipboard => isOnClipboard<ModelProducerParagraphsClipboard>();

    public static void PutArticlesOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerArticlesClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static void PutAttributesOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerAttributesClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static void PutContainersOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerContainersClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static void PutFileAssetsOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerFileAssetsClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static void PutImageAssetsOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerImageAssetsClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    /// <summary>
    /// Pages go onto the clipboard one at a time.
    /// </summary>
    public static void PutPageOnClipboard(int pageID, bool isCopy = false, Action<ModelProducerPagesClipboard>? configure = null) =>
        put(pageID == 0 ? [] : [pageID], isCopy, configure);

    public static void PutParagraphColumnsOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerParagraphColumnsClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static void PutParagraphsOnClipboard(IEnumerable<int> ids, bool isCopy = false, Action<ModelProducerParagraphsClipboard>? configure = null) =>
        put(ids, isCopy, configure);

    public static ModelProducerArticlesClipboard? GetArticlesFromClipboard() => get<ModelProducerArticlesClipboard>();
    public static ModelProducerAttributesClipboard? GetAttributesFromClipboard() => get<ModelProducerAttributesClipboard>();
    public static ModelProducerContainersClipboard? GetContainersFromClipboard() => get<ModelProducerContainersClipboard>();
    public static ModelProducerFileAssetsClipboard? GetFileAssetsFromClipboard() => get<ModelProducerFileAssetsClipboard>();
    public static ModelProducerImageAssetsClipboard? GetImageAssetsFromClipboard() => get<ModelProducerImageAssetsClipboard>();
    public static ModelProducerPagesClipboard? GetPagesFromClipboard() => get<ModelProducerPagesClipboard>();
    public static ModelProducerParagraphColumnsClipboard? GetParagraphColumnsFromClipboard() => get<ModelProducerParagraphColumnsClipboard>();
    public static ModelProducerParagraphsClipboard? GetParagraphsFromClipboard() => get<ModelProducerParagraphsClipboard>();

    /// <summary>
    /// The Windows clipboard can only be used from a single-threaded apartment thread.
    /// </summary>
    public static void CheckThrowThread()
    {
        if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
        {
            throw new ThreadStateException(
                "Die Zwischenablage kann nur aus einem STA-Thread verwendet werden (aktueller Thread: " +
                $"'{Thread.CurrentThread.Name}', {Thread.CurrentThread.GetApartmentState()}).");
        }
    }

    private static string formatOf<T>() => FormatPrefix + typeof(T).Name;

    private static void put<T>(IEnumerable<int>? ids, bool isCopy, Action<T>? configure) where T : ModelBaseClipboard, new()
    {
        CheckThrowThread();

        var model = new T
        {
            ProjectFolderPath = currentProjectFolderPath(),
            IsCopy = isCopy,
            ElementIDs = ids?.ToArray() ?? []
        };
        configure?.Invoke(model);

        var data = new System.Windows.Forms.DataObject();
        data.SetData(formatOf<T>(), JsonConvert.SerializeObject(model));
        System.Windows.Forms.Clipboard.SetDataObject(data, true);
    }

    private static bool isOnClipboard<T>() where T : ModelBaseClipboard
    {
        try
        {
            return System.Windows.Forms.Clipboard.ContainsData(formatOf<T>());
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            // Another program holds the clipboard open just now.
            return false;
        }
    }

    private static T? get<T>() where T : ModelBaseClipboard
    {
        CheckThrowThread();

        return System.Windows.Forms.Clipboard.GetData(formatOf<T>()) is string json && !string.IsNullOrWhiteSpace(json)
            ? JsonConvert.DeserializeObject<T>(json)
            : null;
    }

    internal static string? currentProjectFolderPath()
    {
        var project = MainHost.Instance?.Project;
        return project is { IsLoaded: true } ? project.BaseFolderPath?.FullName : null;
    }
}
