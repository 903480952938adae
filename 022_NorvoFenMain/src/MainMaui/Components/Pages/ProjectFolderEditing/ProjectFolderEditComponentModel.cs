/*
 * Shared state for the project folder editing components: the folder itself plus the lists they
 * fill. ExtraMenuLinks is a readonly field, so its contents change but the list itself is never
 * replaced.
 */
using System.Collections.Generic;
using NorvoFen.Main.MainMaui.Components.Websites.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;

public sealed class ProjectFolderEditComponentModel {
	public WebProjectFolder ProjectFolder { get; set; }
	public string CompleteFolderPath { get; set; }
	public List<string> FolderNameList { get; set; } = new();
	public List<string> ObjectIdPrefixList { get; set; } = new();
	public readonly List<ConfigureWebProjectComponentExtraMenuLinkModel> ExtraMenuLinks = new();
}
