using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>Copies an article to a page (of the same or another project), with the assets its values name.</summary>
public static class ArticleCloneController
{
    /// <summary>
    /// Makes <paramref name="target"/> a new copy of <paramref name="source"/> on
    /// <paramref name="page"/>. With a <paramref name="paragraphColumn"/> the copy is placed there
    /// and stored; without one the caller places and stores it. As a symbolic link the copy
    /// shows the values of the original article (same project only). Into another project the
    /// image and file assets that the values name are copied too (same-project copies share them).
    /// </summary>
    public static void CopyAndStoreDeepIncludingAssets(
        WebArticle target,
        WebArticle source,
        WebPage page,
        WebParagraphColumn? paragraphColumn,
        StoreInformation storeInformation,
        bool asSymlink)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (page == null) throw new ArgumentNullException(nameof(page));

        var sameProject = ReferenceEquals(target.WebProject, source.WebProject) ||
                          string.Equals(target.WebProject.BaseFolderPath?.FullName, source.WebProject.BaseFolderPath?.FullName, StringComparison.OrdinalIgnoreCase);
        if (asSymlink && !sameProject)
        {
            throw new InvalidOperationException("Ein Artikel kann nur innerhalb desselben Webprojekts als Verknüpfung kopiert werden.");
        }

        if (!ReferenceEquals(target, source)) target.CopyFrom(source, storeInformation);
        target.ResetID();
        target.ObjectID = null;
        target.PageID = page.ID;
        target.TargetArticleID = asSymlink ? (source.IsSymlink ? source.TargetArticleID : source.ID) : 0;

        if (!sameProject)
        {
            var map = source.WebProject.AssetManager.CopyReferencedAssetsTo(target.WebProject, target.RawFieldValues.Values, storeInformation);
            foreach (var key in target.RawFieldValues.Keys.ToList())
            {
                if (map.TryGetValue(target.RawFieldValues[key], out var newObjectID)) target.RawFieldValues[key] = newObjectID;
            }
        }

        if (paragraphColumn == null) return;
        target.ParagraphColumn = paragraphColumn;
        target.Store(storeInformation);
    }
}
