/*
 * Keeps a per-instance headline value and exposes its text, alignment, level and color as separate
 * bindable properties. Each property setter builds a changed copy through the CloneSet helpers and
 * assigns it to Value. Value raises ValueChanged only when the new object differs from the held
 * one under default equality. A per-instance id is used to build the dropdown's position selector
 * and the ids of child elements.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;

/// <summary>
/// Allows the user to edit a headline information.
/// </summary>
public sealed partial class HeadlineComponent : RalvenorComponentBase
{
	/// <summary>
	/// The "N" format gives 32 hex digits with no hyphens, and the "id" prefix makes the value
	/// start with a letter so it can be used in a "#" selector.
	/// </summary>
	private readonly string id = $"id{Guid.NewGuid():N}";
	private HeadlineInformation? headline;

	private string positionTarget => "#" + id;
	private bool isDropDownOpen { get; set; } = false;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public HeadlineInformation? Value
	{
		get => headline;
		set
		{
			// Assigning an equal value does nothing, so a parent that passes the same headline
			// back does not trigger another ValueChanged. The callback task is not awaited.
			if (!EqualityComparer<HeadlineInformation?>.Default.Equals(headline, value))
			{
				headline = value;
				ValueChanged.InvokeAsync(headline);
			}
		}
	}

	[Parameter]
	public EventCallback<HeadlineInformation?> ValueChanged { get; set; }

	private string? text
	{
		get => Value?.Text;
		// The copy is assigned through Value so the equality check and ValueChanged apply to every
		// field edit.
		set => Value = Value.CloneSetText(value);
	}

	private string currentAlignment
	{
		// An empty string stands in for a missing headline or alignment.
		get => Value?.Align ?? string.Empty;
		set => Value = Value.CloneSetAlign(value);
	}

	private string currentHeadlineLevel
	{
		get => Value?.Level ?? string.Empty;
		set => Value = Value.CloneSetLevel(value);
	}

	private string currentColor
	{
		get => Value?.Color ?? string.Empty;
		set => Value = Value.CloneSetColor(value);
	}

	/// <summary>
	/// Goes through the currentAlignment setter, so clearing also produces a new copy and notifies
	/// the parent.
	/// </summary>
	private void ResetAlignment() => currentAlignment = string.Empty;

	private string GetButtonCss() => "btn btn-outline-primary zp-article-headline-options-btn "
		+ (isDropDownOpen ? "active" : string.Empty);

	/// <summary>
	/// For example, makeId("align") yields the instance id followed by "-id-align", which keeps
	/// element ids unique across several headline editors.
	/// </summary>
	private string makeId(string myId) => id + "-id-" + myId;
} // class HeadlineComponent
