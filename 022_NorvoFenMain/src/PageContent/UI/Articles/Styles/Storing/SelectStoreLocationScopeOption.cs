/*
 * Pairs a display name with its folder scope for one option.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Storing
{
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

public sealed record SelectStoreLocationScopeOption(string Name, FolderScope Value);
}
