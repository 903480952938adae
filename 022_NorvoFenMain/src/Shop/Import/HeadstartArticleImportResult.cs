/*
 * Carries how many articles were imported and whether the import was cancelled.
 */
namespace NorvoFen.Main.Shop.Import;

public sealed record HeadstartArticleImportResult(int ImportCount, bool WasCancelled);
