using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;

/// <summary>The order of the paragraphs of a container.</summary>
public static class WebArticleParagraphHelper
{
    /// <summary>
    /// Numbers the paragraphs in the order of <paramref name="paragraphs"/> (0, 1, …) and stores those
    /// whose position changed and the new one.
    /// </summary>
    public static void EnsureParagraphsOrderPositionForNewParagraph(StoreInformation storeInformation, IList<WebParagraph>? paragraphs, WebParagraph? newParagraph)
    {
        if (paragraphs == null) return;
        for (var index = 0; index < paragraphs.Count; index++)
        {
            var paragraph = paragraphs[index];
            if (paragraph.OrderPosition == index && !ReferenceEquals(paragraph, newParagraph) && !paragraph.IsNew) continue;
            paragraph.OrderPosition = index;
            paragraph.Store(storeInformation);
        }
    }

    public static void EnsureParagraphsOrderPositionForNewParagraphs(StoreInformation storeInformation, IList<WebParagraph>? paragraphs) =>
        EnsureParagraphsOrderPositionForNewParagraph(storeInformation, paragraphs, null);

    public static WebParagraphCollection GetFollowingSiblingsPlusMe(WebParagraph paragraph) =>
        (paragraph ?? throw new ArgumentNullException(nameof(paragraph))).GetFollowingSiblingsPlusMe();
}
