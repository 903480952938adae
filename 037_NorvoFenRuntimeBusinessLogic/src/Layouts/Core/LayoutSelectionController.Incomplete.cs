using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

public static partial class LayoutSelectionController
{
    /// <summary>
    /// The layouts of the folders; without <paramref name="includeIncompleteLayouts"/> those left out that can't be used
    /// as they are (<see cref="Layout.IsLayoutIncomplete"/>, e.g. still to be downloaded), as a choice for the user needs it.
    /// </summary>
    public static IEnumerable<Layout> GetAllLayouts(FolderScopeSearchFolders folders, bool includeIncompleteLayouts) =>
        includeIncompleteLayouts ? GetAllLayouts(folders) : GetAllLayouts(folders).Where(l => !l.IsLayoutIncomplete());
}
