/*
 * Mutable state for the current project: its base folder, the path to load it from, import and
 * page-code flags, and role flags that Recalculate sets. Inline editing allows changes unless set
 * to false.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.Project.UI;

public sealed class ProjectContext
{
    public string ProjectBaseFolderPath { get; set; }
    
    public ZspFileOrDirectoryInfo FileOrFolderPathToLoadWebProjectFrom { get; set; }
    
    public bool WantNotifyImport {get; set;}

    public bool IsAdministrator {get;set;}

    public bool IsWebMaster {get;set;}

    public bool IsShopMaster {get;set;}

    public bool NeedInvalidateAllPageCodes {get;set;}

	public bool InlineEditingAllowsChanges { get; set; } = true;
    
    public ProjectContext()
    {
    }
}
