/*
 * Holds only the id of the edited project folder.
 */
namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;

public sealed class ProjectFolderEditComponentResult {
	public int ProjectFolderId { get; set; }
}
