/*
 * Carries the scope chosen in the store-location modal back to the caller.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Storing
{
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

public sealed class SelectStoreLocationComponentResult
{
	/// <summary>
	/// Ausgewaehlter Ablageort.
	/// </summary>
	public FolderScope Scope { get; init; } = FolderScope.Drafts;
}
}
