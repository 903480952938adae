/*
 * A Blazor editor for a padding value made of a top and a bottom string, held as a
 * Padding2TbSelectModel. A radio group picks the side being edited: both, top or bottom. The
 * number input and the unit select then read that side's string through
 * Padding2TbSelectHelper.Split. When either one changes, the number and unit are joined again into
 * a new model and set on Value, which raises ValueChanged. OnParametersSetAsync loads the defaults
 * from Definition and recomputes the chosen side only when ContextId changes. The clear button
 * resets to both sides with no own value, so the defaults show through.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;


public sealed class DisplayEditorPadding2Tb : MainComponentChildPanelsBase
{
	/// <summary>
	/// ContextId for which CurrentWhere was last derived from the model; OnParametersSetAsync
	/// compares against it so re-renders for the same context keep the user's side choice.
	/// </summary>
	private string _lastCurrentWhereSetForId;
	/// <summary>
	/// Reentry guard for atferWhereChange.
	/// </summary>
	private bool   _inAfterWhereChange;

	[Inject] private MainFormContext Context { get; set; }

	private enum WhereModel
	{
		All,
		Top,
		Bottom
	}

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes { get; set; }

	[Parameter]
	public string ContextId { get; set; }

	/// <summary>
	/// Recomputed from Definition on every parameter set; Value falls back to it whenever no own
	/// value is set.
	/// </summary>
	private Padding2TbSelectModel _defaultValue;
	private Padding2TbSelectModel _value;

	[Parameter]
	public Padding2TbSelectModel Value
	{
		// Returns the own value, else the defaults, so the result is null only when both are
		// missing.
		get
		{
			var value = _value;
			if (value is not null)
				return value;

			value = _defaultValue;
			if (value is not null)
				return value;

			return null;
		}
		set
		{
			// Equal assignments return early so ValueChanged is not raised for a no-op; the
			// callback runs without being awaited.
			if (Padding2TbSelectModelExtensions.IsEqualTo(_value, value))
				return;

			_value = value;
			_ = ValueChanged.InvokeAsync(value);
		}
	}

	[Parameter]
	public EventCallback<Padding2TbSelectModel> ValueChanged { get; set; }

	private Padding2TbSelectModel CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	private bool _isChangingCurrentWhere;
	private DisplayEditorPadding2Tb.WhereModel _currentWhere;

	private DisplayEditorPadding2Tb.WhereModel CurrentWhere
	{
		get => _currentWhere;
		set
		{
			// Returning early on an equal side means the before/after hooks run only on a real
			// change.
			if (EqualityComparer<DisplayEditorPadding2Tb.WhereModel>.Default.Equals(_currentWhere, value))
				return;

			// The previous flag is saved and restored so a nested change does not clear an outer
			// one.
			var wasChanging = _isChangingCurrentWhere;
			_isChangingCurrentWhere = true;
			beforeWhereChange();

			_currentWhere = value;
			atferWhereChange();

			_isChangingCurrentWhere = wasChanging;
		}
	}

	private void beforeWhereChange()
	{
	}

	private void atferWhereChange()
	{
		if (_inAfterWhereChange)
			return;

		_inAfterWhereChange = true;

		try
		{
			// Only schedules a re-render; since it is not awaited, the guard is released right
			// after scheduling.
			_ = InvokeAsync(StateHasChanged);
		}
		finally
		{
			_inAfterWhereChange = false;
		}
	}

	private string CurrentValueNumeric
	{
		get
		{
			// If Split returns (12.5, "px"), this yields "12.5"; the invariant culture keeps the
			// dot in every locale, and a null split gives an empty string.
			var value = getCurrentValueForWhere();

			var tuple = Padding2TbSelectHelper.Split(value);
			tuple ??= new Tuple<decimal?, string>(null, string.Empty);

			var (numeric, _) = tuple;
			var result = numeric?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
			return result;
		}

		// Appends the current unit, so typing 8 while the unit is px stores "8px" on the chosen
		// side.
		set => setCurrentValueForWhere(value + CurrentValueUnit);
	}

	private string CurrentValueUnit
	{
		get
		{
			var value = getCurrentValueForWhere();

			var tuple = Padding2TbSelectHelper.Split(value);
			tuple ??= new Tuple<decimal?, string>(null, string.Empty);

			var (_, unit) = tuple;
			return unit;
		}

		// Prepends the current number; with no number yet, only the unit string is stored.
		set => setCurrentValueForWhere(CurrentValueNumeric + value);
	}

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; }

	[Parameter]
	public IArticleLike Element { get; set; }

	[Parameter]
	public WebStyleFieldDefinitionPadding2Tb Definition { get; set; }

	/// <summary>
	/// Trim drops the trailing space when the caller passes no class attribute.
	/// </summary>
	private string CssClass => $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	/// <summary>
	/// Both is highlighted when there is no value or both sides match; Top and Bottom light up only
	/// when the sides differ and that side has a value.
	/// </summary>
	private string radioClassAll =>
		CurrentValue is null || CurrentValue.IsAllSame()
			? "btn-check zpi-active"
			: "btn-check";

	private string radioClassTop =>
		CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasTopValue()
			? "btn-check"
			: "btn-check zpi-active";

	private string radioClassBottom =>
		CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasBottomValue()
			? "btn-check"
			: "btn-check zpi-active";

	protected override Task OnParametersSetAsync()
	{
		_defaultValue = Padding2TbSelectController.GetDefaults(Definition?.Defaults);
		// On the first call with a non-null ContextId the field is still null, so the side is
		// derived from the current Value.
		if (_lastCurrentWhereSetForId != ContextId)
		{
			_lastCurrentWhereSetForId = ContextId;
			CurrentWhere = calculateWhereFromModel(Value);
		}

		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// The side is set to both before clearing, so the inputs then show the defaults' shared value,
	/// if any.
	/// </summary>
	private void Reset()
	{
		CurrentWhere = WhereModel.All;
		Value = null;
	}

	/// <summary>
	/// Example: differing sides with a top value give Top; differing sides with only a bottom value
	/// give Bottom.
	/// </summary>
	private WhereModel calculateWhereFromModel(Padding2TbSelectModel model)
	{
		if (model is null || model.IsAllSame())
			return WhereModel.All;

		if (model.HasTopValue())
			return WhereModel.Top;

		if (model.HasBottomValue())
			return WhereModel.Bottom;

		return WhereModel.All;
	}

	/// <summary>
	/// In both-sides mode the top string is shown only when the sides match; differing sides leave
	/// the inputs empty until a side is picked.
	/// </summary>
	private string getCurrentValueForWhere() =>
		CurrentWhere switch
		{
			WhereModel.All    => Value.IsAllSame() ? Value?.PaddingTop : null,
			WhereModel.Top    => Value?.PaddingTop,
			WhereModel.Bottom => Value?.PaddingBottom,
			_ => throw new ArgumentOutOfRangeException("CurrentWhere", CurrentWhere, null)
		};
	/// <summary>
	/// Each branch builds a new model, so the setter's IsEqualTo check decides whether ValueChanged
	/// fires. Top and Bottom copy the other side from the current Value, and both-sides writes the
	/// same string to each side.
	/// </summary>
	private void setCurrentValueForWhere(string value)
	{
		switch (CurrentWhere)
		{
			case WhereModel.All:
				Value = new Padding2TbSelectModel { PaddingTop = value, PaddingBottom = value };
				return;
			case WhereModel.Top:
				Value = new Padding2TbSelectModel { PaddingTop = value, PaddingBottom = Value?.PaddingBottom };
				return;
			case WhereModel.Bottom:
				Value = new Padding2TbSelectModel { PaddingTop = Value?.PaddingTop, PaddingBottom = value };
				return;
			default:
				throw new ArgumentOutOfRangeException("CurrentWhere", CurrentWhere, null);
		}
	}
	/// <summary>
	/// Prefixing with ContextId keeps ids and radio names unique when several editors share a page;
	/// the radio labels' for attribute depends on matching ids.
	/// </summary>
	private string makeId(string id) => ContextId + "-id-" + id;
	private string makeName(string name) => ContextId + "-name-" + name;
	private string GroupName => makeName("CurrentWhere");

	/// <summary>
	/// Renders the side picker and clear button first, then the number input and unit select, with
	/// tab indexes offset from TabIndex.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "btn-group btn-group-sm");
		builder.AddAttribute(4, "role", "group");
		builder.AddAttribute(5, "aria-label", "Basic radio toggle button group");

		builder.OpenComponent<InputRadioGroup<WhereModel>>(6);
		builder.AddComponentParameter(7, "Name", GroupName);
		builder.AddComponentParameter(8, "Value", CurrentWhere);
		// Switching the side only changes which string the inputs edit; Value itself is untouched.
		builder.AddComponentParameter(9, "ValueChanged",
			EventCallback.Factory.Create<WhereModel>(this, value => CurrentWhere = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<WhereModel>>)(() => CurrentWhere));
		builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(content =>
		{
			buildWhereRadio(content, 0, radioClassAll, "zp-margin-top-bottom", WhereModel.All, "Oben und unten", "zpi-margin-top-bottom");
			buildWhereRadio(content, 1, radioClassTop, "zp-margin-top-top", WhereModel.Top, "Oben", "zpi-margin-top");
			buildWhereRadio(content, 2, radioClassBottom, "zp-margin-bottom", WhereModel.Bottom, "Unten", "zpi-margin-bottom");
		}));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "tabindex", TabIndex + 1);
		builder.AddAttribute(15, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(16, "title", "Löschen");
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(18, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "d-flex align-items-center flex-grow-1 gap-1");

		builder.OpenElement(21, "div");
		builder.AddAttribute(22, "class", "flex-grow-1");
		builder.OpenComponent<ZpInputText>(23);
		builder.AddComponentParameter(24, "id", makeId("input"));
		builder.AddComponentParameter(25, "name", makeName("input"));
		builder.AddComponentParameter(26, "tabindex", TabIndex + 2);
		builder.AddComponentParameter(27, "class", "form-control form-control-sm");
		builder.AddComponentParameter(28, "type", "number");
		builder.AddComponentParameter(29, "step", "1.0");
		builder.AddComponentParameter(30, "Value", CurrentValueNumeric);
		builder.AddComponentParameter(31, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => CurrentValueNumeric = value));
		builder.AddComponentParameter(32, "ValueExpression", (Expression<Func<string>>)(() => CurrentValueNumeric));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(33, "div");
		builder.OpenElement(34, "select");
		builder.AddAttribute(35, "id", makeId("select"));
		builder.AddAttribute(36, "name", makeName("select"));
		builder.AddAttribute(37, "tabindex", TabIndex + 3);
		builder.AddAttribute(38, "class", "form-select form-select-sm form-control form-control-sm");
		// Manual two-way binding: the formatted unit is the current value, and the binder writes
		// changes back through CurrentValueUnit. SetUpdatesAttributeName tells the renderer that
		// onchange updates value.
		builder.AddAttribute(39, "value", BindConverter.FormatValue(CurrentValueUnit));
		builder.AddAttribute(40, "onchange",
			EventCallback.Factory.CreateBinder(this, (string value) => CurrentValueUnit = value, CurrentValueUnit));
		builder.SetUpdatesAttributeName("value");

		// Options come from CssUnitHelper.AllowedCssUnits; reusing sequence numbers inside the
		// loop is normal for repeated content.
		foreach (var unit in CssUnitHelper.AllowedCssUnits)
		{
			builder.OpenElement(41, "option");
			builder.AddAttribute(42, "value", unit);
			builder.AddContent(43, unit);
			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	private void buildWhereRadio(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string id,
		WhereModel where,
		string title,
		string iconClass)
	{
		// The region scopes sequence numbers 0 to 10, so the three radios built by this method do
		// not clash.
		builder.OpenRegion(sequence);

		builder.OpenComponent<InputRadio<WhereModel>>(0);
		builder.AddComponentParameter(1, "class", cssClass);
		builder.AddComponentParameter(2, "id", makeId(id));
		builder.AddComponentParameter(3, "Value", where);
		builder.AddComponentParameter(4, "autocomplete", "off");
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content => content.AddContent(0, title)));
		builder.CloseComponent();

		builder.OpenElement(6, "label");
		builder.AddAttribute(7, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(8, "for", makeId(id));
		builder.AddAttribute(9, "title", title);
		builder.AddMarkupContent(10, $"<span class=\"{iconClass}\"></span>");
		builder.CloseElement();

		builder.CloseRegion();
	}
}
