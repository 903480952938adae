/*
 * Lets an SEO check processor pass progress text to its owner asynchronously.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.BusinessLogic;

public interface ISeoCheckProcessorOwner
{
    Task UpdateProgressText(string text);
}
