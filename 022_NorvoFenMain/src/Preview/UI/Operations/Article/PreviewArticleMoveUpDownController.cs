/*
 * Declares move-up and move-down methods taking an article ID; both bodies are empty and do
 * nothing.
 */
namespace NorvoFen.Main.Preview.UI.Operations.Article;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
internal sealed class PreviewArticleMoveUpDownController
{
    public void MoveArticleUp(int articleID)
    {
    }

    public void MoveArticleDown(int articleID)
    {
    }
}
