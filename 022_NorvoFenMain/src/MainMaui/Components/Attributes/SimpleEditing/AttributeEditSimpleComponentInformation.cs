/*
 * Input for the simple attribute editor: Attribute must be given at creation, and AllowNameChange
 * turns on the name box and the fixed "Attribut" title; the other members start as false or unset.
 */
namespace NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing;

public sealed class AttributeEditSimpleComponentInformation {
	public required RuntimeBusinessLogic.Webbing.Attributes.WebAttribute Attribute { get; init; }
	public List<string> ForbiddenNames { get; set; } = null!;
	public bool AllowNameChange { get; set; } = false;
	public RuntimeBusinessLogic.Webbing.Pages.WebPage ElementToEdit { get; set; } = null!;
	public bool IsEntailedAttribute { get; set; } = false;

	public bool AllowMore { get; set; } = false;

}
