/*
 * Yes or No for animating a single image; Yes has value zero, so it is the default.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

public enum Animate
{
    Yes,
    No
}
