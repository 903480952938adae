/*
 * Describes one category node of the template tree. Id and ParentId link each child to its parent,
 * and ParentId 0 marks a top-level entry.
 */
namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;

public sealed class TreeItemViewModel
{
	public required string Name { get; init; }
	public bool IsFirst { get; init; }
	public required int Id { get; init; }
	public required int ParentId { get; init; }
	public string FullTagPath { get; set; }
}
