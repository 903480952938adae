/*
 * Data shared by the tabs of the project-folder edit dialog. It holds the folder being edited plus
 * the lists the tabs fill, such as the object-id prefix suggestions and the extra-menu links. A
 * small result type carries the id of the edited folder.
 */
using System.Collections.Generic;
using NorvoFen.Main.Websites.UI.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing;

//#####################################################################################
public sealed class ProjectFolderEditComponentResult
{
	//#####################################################################################
	public int ProjectFolderId { get; set; }
}

//#####################################################################################
public sealed class ProjectFolderEditComponentModel
{
	//#####################################################################################
	public WebProjectFolder ProjectFolder { get; set; }
	public string CompleteFolderPath { get; set; }
	public List<string> FolderNameList { get; set; } = new List<string>();
	/// <summary>
	/// Refilled by the extended tab's RebuildLists with the current prefix and one derived from the
	/// folder name.
	/// </summary>
	public List<string> ObjectIdPrefixList { get; set; } = new List<string>();
	/// <summary>
	/// The field is readonly, so tabs clear and refill this one instance rather than replacing it.
	/// </summary>
	public readonly List<ConfigureWebProjectComponentExtraMenuLinkModel> ExtraMenuLinks = new List<ConfigureWebProjectComponentExtraMenuLinkModel>();
}
