/*
 * Pairs a display name with a folder scope for the scope combo box.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.Main.Developer.CreateNewLayout
{
    public sealed record CreateNewLayoutScopeOption(string Name, FolderScope Value);
}
