/*
 * A Blazor component edits a flex justify-content value as a row of five radio toggle buttons plus
 * a clear button. OnParametersSetAsync takes a fallback from the first default of the drop-down
 * field definition, and the Value getter returns the chosen value or that fallback. Picking a
 * radio writes through CurrentValue into Value, which stores the string and raises ValueChanged
 * only when it differs. The clear button sets the stored value to null, so the fallback shows
 * again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.Display.Editors
{
	public sealed class DisplayEditorListJustifyContent : MainComponentChildPanelsBase
	{
		[Parameter(CaptureUnmatchedValues = true)]
		public System.Collections.Generic.Dictionary<string, object> AdditionalAttributes { get; set; }
		[Parameter]
		public string ContextId { get; set; }
		[Parameter]
		public string Value
		{
			// A null stored value falls back to the definition's default, so a cleared field still
			// shows an option selected when a default exists.
			get => _value ?? _defaultValue;
			set
			{
				// Equal values return early, so setting the same value again, or clearing twice,
				// raises no ValueChanged.
				if (_value == value) return;
				_value = value;
				ValueChanged.InvokeAsync(value);
			}
		}
		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }
		private string CurrentValue
		{
			get => Value;
			set => Value = value;
		}
		[Parameter]
		public int TabIndex { get; set; }
		[Parameter] 
		public string FieldName { get; set; }
		[Parameter] 
		public IArticleLike Element { get; set; }
		[Parameter] 
		public WebStyleFieldDefinitionDropDownList Definition { get; set; }

		[Inject]
		private MainFormContext Context { get; set; }

		private string _defaultValue;
		private string _value;

		/// <summary>
		/// The caller's class attribute is appended to the base classes; Trim drops the trailing
		/// space when that lookup yields empty text.
		/// </summary>
		string CssClass => $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

		protected override Task OnParametersSetAsync()
		{
			// A missing Definition, an empty Defaults list or a null token leaves the fallback
			// null.
			_defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString();
			return base.OnParametersSetAsync();
		}

		private void Reset()
		{
			CurrentValue = null;
		}
		
		private string makeId(string id)
		{
			// Ids carry ContextId as a prefix, e.g. ContextId "c1" and "zp-justify-left" give
			// "c1-id-zp-justify-left", keeping instances with different ContextIds apart.
			return $"{ContextId}-id-{id}";
		}
		
		private string makeName(string name)
		{
			return $"{ContextId}-name-{name}";
		}
		
		private string GroupName
		{
			get
			{
				// All five radios share this one group name.
				return makeName("CurrentWhere");
			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex align-items-center");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "btn-group btn-group-sm");
			builder.AddAttribute(4, "role", "group");
			builder.AddAttribute(5, "aria-label", "Basic radio toggle button group");

			builder.OpenComponent<InputRadioGroup<string>>(6);
			builder.AddAttribute(7, "Name", GroupName);
			builder.AddAttribute(8, "Value", CurrentValue);
			builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentValue = value));
			// Blazor's input components need a ValueExpression to identify the bound field.
			builder.AddAttribute(10, "ValueExpression", (Expression<Func<string>>)(() => CurrentValue));
			builder.AddAttribute(11, "ChildContent", (RenderFragment)(group =>
			{
				// Each call passes the id and icon suffix, the CSS keyword that becomes the stored
				// value, and the tooltip text.
				buildOption(group, 12, "justify-left", "flex-start", "Linksbündig");
				buildOption(group, 13, "justify-center", "center", "Zentriert");
				buildOption(group, 14, "justify-right", "flex-end", "Rechtsbündig");
				buildOption(group, 15, "justify-space-between", "space-between", "Raum zwischen Spalten");
				buildOption(group, 16, "justify-space-around", "space-evenly", "Raum um Spalten");
			}));
			builder.CloseComponent();

			builder.CloseElement();

			builder.OpenElement(82, "div");
			builder.OpenElement(83, "button");
			builder.AddAttribute(84, "tabindex", TabIndex + 1);
			builder.AddAttribute(85, "class", "btn btn-sm btn-outline-secondary");
			builder.AddAttribute(86, "title", "Löschen");
			// Clearing goes through Reset, so the change event fires just as it does for a radio
			// pick.
			builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			builder.AddMarkupContent(88, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		private void buildOption(RenderTreeBuilder builder, int sequence, string name, string value, string title)
		{
			var id = makeId($"zp-{name}");

			// The region gives each option its own sequence space, so every call can reuse the
			// numbers 0 to 10.
			builder.OpenRegion(sequence);

			builder.OpenComponent<InputRadio<string>>(0);
			builder.AddAttribute(1, "class", "btn-check");
			builder.AddAttribute(2, "id", id);
			builder.AddAttribute(3, "Value", value);
			builder.AddAttribute(4, "autocomplete", "off");
			builder.AddAttribute(5, "ChildContent", (RenderFragment)(content => content.AddContent(0, title)));
			builder.CloseComponent();

			builder.OpenElement(6, "label");
			builder.AddAttribute(7, "class", "btn btn-sm btn-outline-secondary");
			// The label's for attribute matches the radio's id, so clicking the visible label
			// selects the Bootstrap btn-check radio.
			builder.AddAttribute(8, "for", id);
			builder.AddAttribute(9, "title", title);
			builder.AddMarkupContent(10, $"<span class=\"zpi-{name}\"></span>");
			builder.CloseElement();

			builder.CloseRegion();
		}
	}
}
