/*
 * Edits a flexbox alignment value through two-way binding: Value returns the bound model, or the
 * defaults that OnParametersSetAsync derives from Definition. Setting Value raises ValueChanged
 * only when IsEqualTo reports a change from the stored field. CurrentAlignment edits the value by
 * replacing the whole model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;

namespace NorvoFen.Main.Display.Editors
{
	public sealed partial class DisplayEditorFlexboxAlign : MainComponentChildPanelsBase
	{
		private FlexboxAlignSelectModel? _defaultValue;
		private FlexboxAlignSelectModel? value;
		[Parameter(CaptureUnmatchedValues = true)]
		public Dictionary<string, object>? AdditionalAttributes { get; set; }

		[Parameter]
		public string ContextId { get; set; } = null!;

		[Parameter]
		public FlexboxAlignSelectModel? Value
		{
			get
			{
				return value ?? _defaultValue;
			}
			set
			{
				// The comparison uses the raw field, not the getter, so a value that currently
				// shows defaults still counts as unset; ValueChanged is fired without awaiting.
				if (!this.value.IsEqualTo(value))
				{
					this.value = value;
					_ = ValueChanged.InvokeAsync(value);
				}
			}
		}

		[Parameter]
		public EventCallback<FlexboxAlignSelectModel?> ValueChanged { get; set; }

		private string? CurrentAlignment
		{
			get
			{
				return this.Value?.Alignment ?? _defaultValue?.Alignment;
			}
			set
			{
				// Each edit builds a fresh model holding only Alignment.
				Value = new FlexboxAlignSelectModel
				{
					Alignment = value
				};
			}
		}

		[Parameter]
		public int TabIndex { get; set; }

		[Parameter]
		public string? FieldName { get; set; }

		[Parameter]
		public IArticleLike? Element { get; set; }

		[Parameter]
		public WebStyleFieldDefinitionFlexboxAlign? Definition { get; set; }

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		protected override Task OnParametersSetAsync()
		{
			// Defaults are recomputed on every parameter pass, so a changed Definition takes
			// effect.
			_defaultValue = FlexboxAlignSelectController.GetDefaults(Definition?.Defaults);
			// The getter already falls back to the defaults, so this assigns only when the field
			// and the defaults are both null; it then stores an empty model and raises
			// ValueChanged.
			Value ??= new FlexboxAlignSelectModel();
			return base.OnParametersSetAsync();
		}

		private void Reset()
		{
			// Clearing the field makes Value show the defaults again.
			Value = null;
		}

		private string makeId(string id)
		{
			// For example, ContextId "ed1" and id "top" give "ed1-id-top".
			return ContextId + "-id-" + id;
		}
	}
}
