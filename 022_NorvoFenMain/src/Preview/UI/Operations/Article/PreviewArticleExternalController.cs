/*
 * Declares an internal sealed controller type with no members.
 */
namespace NorvoFen.Main.Preview.UI.Operations.Article;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
internal sealed class PreviewArticleExternalController
{
}
