/*
 * Renders a four-way button group, Top, Centered, Bottom and Equal Height (the captions are in
 * German), for flexbox alignment, plus a clear button, and two-way binds a FlexboxAlignSelectModel
 * through Value/ValueChanged. The group is an InputRadioGroup of CSS align-items keywords. Each
 * pick replaces the whole model with a new one holding only that keyword. When no value is set,
 * the getters fall back to defaults built from the field definition, so the group shows the
 * default alignment after a reset.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors
{
	public sealed class DisplayEditorFlexboxAlign : MainComponentChildPanelsBase
	{

		[Parameter(CaptureUnmatchedValues = true)]
		public Dictionary<string, object>? AdditionalAttributes { get; set; }

		[Parameter]
		public string? ContextId { get; set; }

		private FlexboxAlignSelectModel? currentValue;

		[Parameter]
		public FlexboxAlignSelectModel? Value
		{
			get
			{
				// With no chosen value, the default model stands in. Callers reading Value after
				// Reset therefore get the defaults, not null.
				return currentValue ?? _defaultValue;
			}
			set
			{
				// IsEqualTo is called on a possibly null currentValue, so a change is assumed
				// unless it returns true.
				if ((currentValue.IsEqualTo(value)) != true)
				{
					currentValue = value;
					ValueChanged.InvokeAsync(value);
				}
			}
		}

		[Parameter]
		public EventCallback<FlexboxAlignSelectModel?>
			ValueChanged { get; set; }


		private string? CurrentAlignment
		{
			// Falls back to the default alignment even when Value is a model with a null
			// Alignment, such as the empty model set in OnParametersSetAsync.
			get => Value?.Alignment ?? _defaultValue?.Alignment;
			set
			{
				// Other members of the model are not carried over; a pick builds a fresh model
				// with only the alignment set.
				Value = new FlexboxAlignSelectModel()
				{
					Alignment = value,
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
		private MainFormContext? Context { get; set; }


		/// <summary>
		/// Rebuilt on every parameter set from Definition.Defaults, including when Definition is
		/// null.
		/// </summary>
		private FlexboxAlignSelectModel? _defaultValue;



		/// <summary>
		/// Appends any "class" passed through the captured attributes to the fixed classes; Trim
		/// drops the trailing space when none is given.
		/// </summary>
		private string CssClass
		{
			get
			{
				return $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();
			}
		}


		protected override async Task OnParametersSetAsync()
		{
			_defaultValue = FlexboxAlignSelectController.GetDefaults(Definition?.Defaults);
			// Value is null only when neither a chosen nor a default value exists. The empty model
			// then goes through the setter, so it may raise ValueChanged.
			if (Value == null)
			{
				Value = new();
			}
			await base.OnParametersSetAsync();
		}





		/// <summary>
		/// Clears the chosen value; the Value and CurrentAlignment getters then fall back to
		/// _defaultValue.
		/// </summary>
		private void Reset()
		{
			Value = null;
		}


		/// <summary>
		/// Prefixes ContextId so several editors on one page get distinct ids. For example, "abc"
		/// and "zp-align-top" give "abc-id-zp-align-top"; a null ContextId concatenates as empty,
		/// giving "-id-zp-align-top".
		/// </summary>
		private string makeId(string id)
		{
			return ContextId + "-id-" + id;
		}
		private string makeName(string name)
		{
			return ContextId + "-name-" + name;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex align-items-center");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "btn-group btn-group-sm");
			builder.AddAttribute(4, "role", "group");
			builder.AddAttribute(5, "aria-label", "Basic radio toggle button group");

			// InputRadioGroup needs Value, ValueChanged and ValueExpression together, and the
			// InputRadio children must sit inside its ChildContent to join the group.
			builder.OpenComponent<InputRadioGroup<string>>(6);
			builder.AddAttribute(7, "Value", CurrentAlignment);
			// Writes through CurrentAlignment, so each click replaces the model and the change
			// goes out via ValueChanged.
			builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) =>
			{
				CurrentAlignment = value;
			}));
			builder.AddAttribute(9, "ValueExpression", (Expression<Func<string>>)(() => CurrentAlignment!));
			builder.AddAttribute(10, "ChildContent", (RenderFragment)(groupBuilder =>
			{
				// Each radio is styled "btn-check" and followed by a label whose "for" matches the
				// radio's makeId id. This is what makes the label act as the visible toggle
				// button.
				groupBuilder.OpenComponent<InputRadio<string>>(11);
				groupBuilder.AddAttribute(12, "class", "btn-check");
				groupBuilder.AddAttribute(13, "id", makeId("zp-align-top"));
				// The radio values are the align-items keywords stored in the model: flex-start,
				// center, flex-end and stretch.
				groupBuilder.AddAttribute(14, "Value", "flex-start");
				groupBuilder.AddAttribute(15, "autocomplete", "off");
				groupBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(contentBuilder =>
				{
					contentBuilder.AddContent(17, "Oben");
				}));
				groupBuilder.CloseComponent();

				groupBuilder.AddMarkupContent(18, "\n\t\t\t");

				groupBuilder.OpenElement(19, "label");
				groupBuilder.AddAttribute(20, "class", "btn btn-sm btn-outline-secondary");
				groupBuilder.AddAttribute(21, "for", makeId("zp-align-top"));
				groupBuilder.AddAttribute(22, "title", "Oben");
				groupBuilder.AddMarkupContent(23, "<span class=\"zpi-align-top\"></span>");
				groupBuilder.CloseElement();

				groupBuilder.AddMarkupContent(24, "\n\t\t\t\t\n\t\t\t");

				groupBuilder.OpenComponent<InputRadio<string>>(25);
				groupBuilder.AddAttribute(26, "class", "btn-check");
				groupBuilder.AddAttribute(27, "id", makeId("zp-align-center"));
				groupBuilder.AddAttribute(28, "Value", "center");
				groupBuilder.AddAttribute(29, "autocomplete", "off");
				groupBuilder.AddAttribute(30, "ChildContent", (RenderFragment)(contentBuilder =>
				{
					contentBuilder.AddContent(31, "Zentriert");
				}));
				groupBuilder.CloseComponent();

				groupBuilder.AddMarkupContent(32, "\n\t\t\t");

				groupBuilder.OpenElement(33, "label");
				groupBuilder.AddAttribute(34, "class", "btn btn-sm btn-outline-secondary");
				groupBuilder.AddAttribute(35, "for", makeId("zp-align-center"));
				groupBuilder.AddAttribute(36, "title", "Zentriert");
				groupBuilder.AddMarkupContent(37, "<span class=\"zpi-align-center\"></span>");
				groupBuilder.CloseElement();

				groupBuilder.AddMarkupContent(38, "\n\t\t\t\t\n\t\t\t");

				groupBuilder.OpenComponent<InputRadio<string>>(39);
				groupBuilder.AddAttribute(40, "class", "btn-check");
				groupBuilder.AddAttribute(41, "id", makeId("zp-align-bottom"));
				groupBuilder.AddAttribute(42, "Value", "flex-end");
				groupBuilder.AddAttribute(43, "autocomplete", "off");
				groupBuilder.AddAttribute(44, "ChildContent", (RenderFragment)(contentBuilder =>
				{
					contentBuilder.AddContent(45, "Unten");
				}));
				groupBuilder.CloseComponent();

				groupBuilder.AddMarkupContent(46, "\n\t\t\t");

				groupBuilder.OpenElement(47, "label");
				groupBuilder.AddAttribute(48, "class", "btn btn-sm btn-outline-secondary");
				groupBuilder.AddAttribute(49, "for", makeId("zp-align-bottom"));
				groupBuilder.AddAttribute(50, "title", "Unten");
				groupBuilder.AddMarkupContent(51, "<span class=\"zpi-align-bottom\"></span>");
				groupBuilder.CloseElement();

				groupBuilder.AddMarkupContent(52, "\n\t\t\t\t\n\t\t\t");

				groupBuilder.OpenComponent<InputRadio<string>>(53);
				groupBuilder.AddAttribute(54, "class", "btn-check");
				groupBuilder.AddAttribute(55, "id", makeId("zp-align-stretch"));
				groupBuilder.AddAttribute(56, "Value", "stretch");
				groupBuilder.AddAttribute(57, "autocomplete", "off");
				groupBuilder.AddAttribute(58, "ChildContent", (RenderFragment)(contentBuilder =>
				{
					// Added as markup content, while the other three captions use AddContent.
					contentBuilder.AddMarkupContent(59, "Gleiche Höhe");
				}));
				groupBuilder.CloseComponent();

				groupBuilder.AddMarkupContent(60, "\n\t\t\t");

				groupBuilder.OpenElement(61, "label");
				groupBuilder.AddAttribute(62, "class", "btn btn-sm btn-outline-secondary");
				groupBuilder.AddAttribute(63, "for", makeId("zp-align-stretch"));
				groupBuilder.AddAttribute(64, "title", "Gleiche Höhe");
				groupBuilder.AddMarkupContent(65, "<span class=\"zpi-align-stretch\"></span>");
				groupBuilder.CloseElement();
			}));
			builder.CloseComponent();

			builder.CloseElement();

			builder.AddMarkupContent(66, "\n\t");

			builder.OpenElement(67, "div");

			builder.OpenElement(68, "button");
			// The radio buttons get no tabindex here; only the clear button is offset from
			// TabIndex.
			builder.AddAttribute(69, "tabindex", TabIndex + 1);
			builder.AddAttribute(70, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(71, "title", "Löschen");
			builder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			builder.AddMarkupContent(73, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
			builder.CloseElement();

			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
