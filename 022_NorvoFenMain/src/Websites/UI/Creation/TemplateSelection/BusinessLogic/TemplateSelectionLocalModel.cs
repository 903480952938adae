/*
 * Holds the template picker's working state: the chosen template, the category tree items and the
 * current search text.
 */
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;

public sealed class TemplateSelectionLocalModel
{
	public ProjectTemplate SelectedProjectTemplate { get; set; }
	public List<TreeItemViewModel> TreeDataSource { get; set; }
	public string SearchFilter { get; set; }
}
