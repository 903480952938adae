/*
 * Renders a switch whose checked and enabled state are read from, and written back to, the on-page
 * layout editing layer for the paragraph given by ElementId. Each parameter set looks up the
 * paragraph to find its page id and asks GetNewContainerCheckBoxState for the current checked and
 * enabled flags, overwriting local state. Toggling the inner InputCheckbox goes through
 * CurrentValue, which, once parameters have been set and the control is enabled, sends the new
 * state with SetNewContainerCheckBoxState and then raises ValueChanged. The label text is fixed.
 */
using System.Linq.Expressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorCheckBoxBeginNewContainer : MainComponentChildPanelsBase
{
	private string? uniqueId;

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }


	[Parameter]
	public string? ContextId { get; set; }


	[Parameter]
	public int? ElementId { get; set; }

	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }


	private bool? currentValue;
	/// <summary>
	/// Becomes true on the first OnParametersSetAsync; before that the setter only updates the
	/// local field and sends nothing.
	/// </summary>
	private bool _initialValueSet = false;
	private bool? _initialValue;
	private bool? _defaultValue;
	
	private bool CurrentValue
	{
		// A null state reads as unchecked.
		get => _initialValue.GetValueOrDefault();
		set
		{
			// Compares against GetValueOrDefault, so going from null to false is not treated as a
			// change.
			if (_initialValue.GetValueOrDefault() != value)
			{
				_initialValue = value;
				if (_initialValueSet)
				{
					// A null isDisabled also blocks the send, because null == false is false; only
					// an explicit enabled result from the query lets changes through.
					if (isDisabled == false)
					{
						var paragraphManager = MainHost.Instance.Project.ParagraphManager;
						// A null ElementId is sent as paragraph id 0.
						WebParagraph? paragraph = paragraphManager.GetParagraphByID(ElementId.GetValueOrDefault());
						var model = new OnPageEditingSetNewContainerCheckBoxStateApiModel()
						{
							ParagraphID = ElementId.GetValueOrDefault(),
							IsChecked = _initialValue.GetValueOrDefault()
						};
						var instance = new OnPageEditingLayoutScriptCommunicatonImplementation();
						// Falls back to page id 0 when the paragraph manager returns no paragraph.
						instance.SetNewContainerCheckBoxState(model, paragraph?.PageID ?? 0);
						// Raised only after the state has been sent, and not awaited.
						ValueChanged.InvokeAsync(value);
					}
				}
			}
		}
	}




	[Parameter]
	public int TabIndex { get; set; } = 0;



	[Parameter]
	public string? FieldName { get; set; }

	private bool? isDisabled;

	protected override Task OnParametersSetAsync()
	{
		// Set before the query so any later toggle is sent.
		_initialValueSet = true;
		
		var paragraphManager = MainHost.Instance.Project.ParagraphManager;
		WebParagraph? paragraph = paragraphManager.GetParagraphByID(ElementId.GetValueOrDefault());
		var model = new OnPageEditingGetNewContainerCheckBoxStateApiModel()
		{
			ParagraphID = ElementId.GetValueOrDefault()
		};
		var instance = new OnPageEditingLayoutScriptCommunicatonImplementation();
		// A synchronous round trip on every parameter set, so a rerender with new parameters
		// replaces the local checked state with the stored one.
		OnPageEditingGetNewContainerCheckBoxStateResultApiModel resultModel = instance.GetNewContainerCheckBoxState(model, paragraph?.PageID ?? 0);
		_initialValue = resultModel.IsChecked;
		// Stored inverted; a result that is not enabled disables both the input and the send path
		// in CurrentValue.
		isDisabled = !resultModel.IsEnabled;
		return base.OnParametersSetAsync();
	}



	protected override Task OnInitializedAsync()
	{
		uniqueId = $"checkbox-{Guid.NewGuid()}";
		return base.OnInitializedAsync();
	}


	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-check form-switch");

		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "form-check-label");
		builder.AddAttribute(4, "for", uniqueId);

		builder.OpenComponent<InputCheckbox>(5);
		builder.AddComponentParameter(6, "tabindex", TabIndex);
		builder.AddComponentParameter(7, "class", "form-check-input");
		builder.AddComponentParameter(8, "type", "checkbox");
		builder.AddComponentParameter(9, "role", "switch");
		builder.AddComponentParameter(10, "id", uniqueId);
		// Null before the first query renders as not disabled.
		builder.AddComponentParameter(11, "disabled", isDisabled.GetValueOrDefault());
		builder.AddComponentParameter(12, "Value", CurrentValue);
		builder.AddComponentParameter(13, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, isChecked => CurrentValue = isChecked));
		builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<bool>>)(() => CurrentValue));
		builder.CloseComponent();

		builder.AddMarkupContent(15, " Beginn neuer Container ");

		builder.CloseElement();
		builder.CloseElement();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
