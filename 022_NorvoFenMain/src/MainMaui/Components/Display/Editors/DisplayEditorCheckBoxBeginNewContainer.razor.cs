/*
 * Renders a switch that reads and writes a paragraph's begin-new-container state through
 * OnPageEditingLayoutScriptCommunicatonImplementation. Each parameter pass asks for the current
 * checked and enabled state of the paragraph given by ElementId, using that paragraph's page ID,
 * and stores both locally without writing anything back. When the user toggles the switch, the
 * CurrentValue setter sends the new state with the same paragraph and page IDs and then raises
 * ValueChanged. It sends only if the stored state reports the switch enabled. The visible label is
 * fixed markup, not taken from a field definition.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed class DisplayEditorCheckBoxBeginNewContainer : MainComponentChildPanelsBase
{
	private string uniqueId = null!;

	#region Parameters

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes { get; set; } = null!;

	[Parameter]
	public string ContextId { get; set; } = null!;

	[Parameter]
	public int? ElementId { get; set; }

	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }

	private bool CurrentValue
	{
		// A missing ElementId is sent as paragraph ID 0, and a paragraph lookup that yields null
		// is sent as page ID 0.
		get => _initialValue ?? false;
		set
		{
			// Only a real change proceeds, e.g. stored false and toggle to true: _initialValue
			// becomes true, a SetNewContainerCheckBoxState call carries IsChecked true, then
			// ValueChanged(true) fires.
			if ((_initialValue ?? false) != value)
			{
				_initialValue = value;

				// Stays false until the first OnParametersSetAsync; after that nothing in this
				// class resets it.
				if (_initialValueSet)
				{
					{
						// isDisabled is null before the first parameter pass, and null does not
						// equal false, so nothing is sent then. When the state is reported
						// disabled, the local value still changes but is neither sent nor
						// reported.
						if (isDisabled == false)
						{
							WebParagraph paragraph = MainHost.Instance.Project.ParagraphManager.GetParagraphByID(ElementId ?? 0);
							OnPageEditingSetNewContainerCheckBoxStateApiModel data = new()
							{
								ParagraphID = ElementId ?? 0,
								IsChecked = _initialValue ?? false,
							};
							new OnPageEditingLayoutScriptCommunicatonImplementation().SetNewContainerCheckBoxState(data, paragraph?.PageID ?? 0);
							// The returned task is not awaited, so the parent is notified after
							// the send has been issued, without waiting for its handler.
							ValueChanged.InvokeAsync(value);
						}
					}
				}
			}
		}
	}

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; } = null!;

	#endregion

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	#region Lifecycle
	private bool _initialValueSet;
	private bool? _initialValue;
	/// <summary>
	/// Runs before every render caused by new parameters, so the loaded state overwrites any local
	/// toggle each time the parent re-renders this component.
	/// </summary>
	protected override Task OnParametersSetAsync()
	{
		_initialValueSet = true;
		{
			WebParagraph paragraph = MainHost.Instance.Project.ParagraphManager.GetParagraphByID(ElementId ?? 0);
			var data = new OnPageEditingGetNewContainerCheckBoxStateApiModel { ParagraphID = ElementId ?? 0 };
			OnPageEditingGetNewContainerCheckBoxStateResultApiModel result = new OnPageEditingLayoutScriptCommunicatonImplementation().GetNewContainerCheckBoxState(data, paragraph?.PageID ?? 0);
			// The loaded state is assigned to the field directly rather than through CurrentValue,
			// so loading never triggers a send or ValueChanged.
			_initialValue = result.IsChecked;
			isDisabled = !result.IsEnabled;
		}
		return base.OnParametersSetAsync();
	}
	#endregion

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
		// Unmatched by InputCheckbox, this is passed through to the input element; a null
		// isDisabled renders as enabled.
		builder.AddComponentParameter(11, "disabled", isDisabled ?? false);
		builder.AddComponentParameter(12, "Value", CurrentValue);
		builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool newValue) => { CurrentValue = newValue; }));
		builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<bool>>)(() => CurrentValue));
		builder.CloseComponent();
		builder.AddMarkupContent(15, "\n\t\tBeginn neuer Container\n    ");
		builder.CloseElement();
		builder.CloseElement();
	}

	private bool? isDisabled;
}
