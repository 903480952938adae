/*
 * Carries the wizard's outcome: whether to navigate, and to which page and article.
 */
namespace NorvoFen.Main.HyperLinkChecking;

public sealed class CheckHyperLinksWizardComponentResult
{
    public bool WantGoto { get; set; }
    public int PageID { get; set; }
    public int ArticleID { get; set; }
}
