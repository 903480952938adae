using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

/// <summary>
/// Represents a component that contains the fields for editing a <see cref="bool"/> value.
/// </summary>
public sealed partial class CheckBoxDataInputComponent : DataInputComponentBase
{
	[Inject]
	MainFormContext Context { get; set; }

	/// <summary>
	/// Both the switch's input and the label use this one ID, so clicking the label toggles the
	/// switch.
	/// </summary>
	private string inputId => MakeId("checkbox");

	private WebStyleFieldDefinitionCheckBox RealFieldDefinition => (WebStyleFieldDefinitionCheckBox)Info?.FieldDefinition;

	/// <summary>
	/// Gets or sets the value from/to the cascaded <see cref="FormDataSource"/> component.
	/// </summary>
	[Parameter]
	public bool Value { get => this.GetCoreValue<string>(null).ToBoolean(); set => this.SetCoreValue<bool>(value, ValueChanged); }

	/// <summary>
	/// Gets or sets the callback that updates the <see cref="Value"/> property value.
	/// </summary>
	[Parameter]
	public EventCallback<bool> ValueChanged { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center");

		builder.OpenComponent<DxCheckBox<bool>>(2);
		builder.AddComponentParameter(3, "CheckType", CheckType.Switch);
		builder.AddComponentParameter(4, "InputId", inputId);
		builder.AddComponentParameter(5, "Checked", Value);
		builder.AddComponentParameter(6, "CheckedChanged", EventCallback.Factory.Create<bool>(this, newValue => Value = newValue));
		// The expression ties the switch to Value so the form's validation can find this field.
		builder.AddComponentParameter(7, "CheckedExpression", (Expression<Func<bool>>)(() => Value));
		builder.CloseComponent();

		builder.OpenElement(8, "label");
		builder.AddAttribute(9, "class", "ms-2");
		builder.AddAttribute(10, "style", "cursor:pointer");
		builder.AddAttribute(11, "for", inputId);
		// With no checkbox field definition, the label is rendered empty.
		builder.AddContent(12, RealFieldDefinition?.Label);
		builder.CloseElement();

		builder.CloseElement();
	}
}
