/*
 * A Blazor component that edits a four-sided padding value, where each side is text made of a
 * number and a CSS unit, through one number input and one unit select. A radio group sets
 * CurrentWhere, which chooses whether those two controls act on all sides at once or on one side.
 * Reads go through getCurrentValueForWhere and Padding4SelectHelper.Split. Writes go through
 * setCurrentValueForWhere, which builds a new model and assigns Value so the parent's ValueChanged
 * can fire. OnParametersSetAsync refreshes the defaults on every update but picks the side from
 * the model only when ContextId changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorPadding4 : MainComponentChildPanelsBase
{
	/// <summary>
	/// Built once and shared by every instance, with each allowed unit string passed twice to make
	/// its option.
	/// </summary>
	private static readonly IReadOnlyList<ZpSelectOption> CssUnitOptions =
		CssUnitHelper.AllowedCssUnits
			.Select(unit => new ZpSelectOption(unit, unit))
			.ToArray();

	/// <summary>
	/// Holds the ContextId for which CurrentWhere was last derived from the model, so later
	/// parameter updates for the same context keep the user's chosen side.
	/// </summary>
	private string _lastCurrentWhereSetForId = null;
	/// <summary>
	/// Re-entry guard for atferWhereChange, cleared in its finally block even if scheduling the
	/// render throws.
	/// </summary>
	private bool _inAfterWhereChange = false;

	/// <summary>
	/// Model built from Definition defaults; Value returns it whenever no explicit value is stored.
	/// </summary>
	private Padding4SelectModel _defaultValue = null;
	/// <summary>
	/// Set while the CurrentWhere setter runs and then restored to its earlier value, so a nested
	/// change does not clear the outer call's flag.
	/// </summary>
	private bool _isChangingCurrentWhere = false;

	/// <summary>
	/// Arbitrary HTML attributes to apply to the rendered input element.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object> AdditionalAttributes { get; set; }

	[Parameter]
	public string ContextId { get; set; } = null;

	private Padding4SelectModel _value = null;

	[Parameter]
	public Padding4SelectModel Value
	{
		// Because of this fallback, assigning null (as Reset does) makes the editor show the
		// defaults again rather than empty fields.
		get => _value ?? _defaultValue;
		set
		{
			// The value is stored and the parent notified only when IsEqualTo reports a
			// difference; the ValueChanged task is not awaited.
			if (!_value.IsEqualTo(value))
			{
				_value = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<Padding4SelectModel> ValueChanged { get; set; }

	private Padding4SelectModel CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	/// <summary>
	/// All means one shared value for every side; each other member targets a single side.
	/// </summary>
	private enum WhereModel
	{
		All,
		Top,
		Right,
		Bottom,
		Left
	}

	private WhereModel _currentWhere = WhereModel.All;

	private WhereModel CurrentWhere
	{
		get
		{
			return _currentWhere;
		}
		set
		{
			// The before hook, the store and the after hook run only on a real change, so
			// assigning the same side causes no re-render.
			if (!EqualityComparer<WhereModel>.Default.Equals(_currentWhere, value))
			{
				bool isIs = _isChangingCurrentWhere;
				_isChangingCurrentWhere = true;

				beforeWhereChange();
				_currentWhere = value;
				atferWhereChange();

				_isChangingCurrentWhere = isIs;
			}
		}
	}

	private void beforeWhereChange()
	{
	}

	/// <summary>
	/// Schedules a re-render through InvokeAsync so the radio classes and both inputs show the
	/// newly selected side.
	/// </summary>
	private void atferWhereChange()
	{
		if (_inAfterWhereChange)
		{
			return;
		}

		_inAfterWhereChange = true;
		try
		{
			InvokeAsync(StateHasChanged);
		}
		finally
		{
			_inAfterWhereChange = false;
		}
	}

	/// <summary>
	/// The getter turns the split number into invariant-culture text, or an empty string when Split
	/// returns null. If Split yields (1.5, "em"), it returns "1.5". The setter appends the current
	/// unit, so typing "2" while the unit is "px" stores "2px".
	/// </summary>
	private string CurrentValueNumeric
	{
		get
		{
			var textValue = getCurrentValueForWhere();
			var textValueSplitted = Padding4SelectHelper.Split(textValue) ?? new(default(decimal?), string.Empty);
			(var textValueNumber, var textValueUnit) = textValueSplitted;
			return textValueNumber?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
		}
		set
		{
			setCurrentValueForWhere(value + CurrentValueUnit);
		}
	}
	/// <summary>
	/// The setter keeps the current number: with number "2", choosing "rem" stores "2rem". With no
	/// number, the unit alone is stored.
	/// </summary>
	private string CurrentValueUnit
	{
		get
		{
			var textValue = getCurrentValueForWhere();
			var textValueSplitted = Padding4SelectHelper.Split(textValue) ?? new(default(decimal?), string.Empty);
			(var textValueNumber, var textValueUnit) = textValueSplitted;
			return textValueUnit;
		}
		set
		{
			setCurrentValueForWhere(CurrentValueNumeric + value);
		}
	}

	[Parameter]
	public int TabIndex { get; set; } = 0;

	[Parameter]
	public string FieldName { get; set; }

	[Parameter]
	public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.IArticleLike Element { get; set; } = null;

	[Parameter]
	public WebStyleFieldDefinitionPadding4 Definition { get; set; }

	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; }

	private string CssClass
	{
		get
		{
			// Any caller-supplied class is appended, and Trim drops the trailing space when there
			// is none.
			string style = AdditionalAttributes.SafeGetValue("class")?.ToString();
			return $"form-control form-control-sm w-100 {style}".Trim();
		}
	}

	private string radioClassAll
	{
		// All is marked when there is no value or all sides are equal. With mixed sides, every
		// side that has a value is marked, so several side buttons can be active at once.
		get => (CurrentValue is not null && !CurrentValue.IsAllSame()) ? "btn-check" : "btn-check zpi-active";
	}

	private string radioClassTop
	{
		get => (CurrentValue is not null && !CurrentValue.IsAllSame() && CurrentValue.HasTopValue()) ? "btn-check zpi-active" : "btn-check";
	}

	private string radioClassRight
	{
		get => (CurrentValue is not null && !CurrentValue.IsAllSame() && CurrentValue.HasRightValue()) ? "btn-check zpi-active" : "btn-check";
	}

	private string radioClassBottom
	{
		get => (CurrentValue is not null && !CurrentValue.IsAllSame() && CurrentValue.HasBottomValue()) ? "btn-check zpi-active" : "btn-check";
	}

	private string radioClassLeft
	{
		get => (CurrentValue is not null && !CurrentValue.IsAllSame() && CurrentValue.HasLeftValue()) ? "btn-check zpi-active" : "btn-check";
	}

	protected override Task OnParametersSetAsync()
	{
		// Recomputed on every parameter set, so a changed Definition takes effect immediately.
		_defaultValue = Padding4SelectController.GetDefaults(Definition?.Defaults);

		// Deriving the side only when the context changes prevents an incoming Value from
		// overriding the side the user is editing.
		if (_lastCurrentWhereSetForId != ContextId)
		{
			_lastCurrentWhereSetForId = ContextId;
			CurrentWhere = calculateWhereFromModel(Value);
		}

		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// The side is switched first, then Value is cleared; the getter then falls back to the
	/// defaults.
	/// </summary>
	private void Reset()
	{
		CurrentWhere = WhereModel.All;
		Value = null;
	}

	/// <summary>
	/// Picks the first side that has a value, in the order top, right, bottom, left. For example, a
	/// model with only right and left set yields Right.
	/// </summary>
	private WhereModel calculateWhereFromModel(Padding4SelectModel model)
	{
		if (model is null || model.IsAllSame())
		{
			return WhereModel.All;
		}
		if (model.HasTopValue())
		{
			return WhereModel.Top;
		}
		if (model.HasRightValue())
		{
			return WhereModel.Right;
		}
		if (model.HasBottomValue())
		{
			return WhereModel.Bottom;
		}
		if (model.HasLeftValue())
		{
			return WhereModel.Left;
		}
		return WhereModel.All;
	}

	private string getCurrentValueForWhere()
	{
		// All shows a value only when every side is equal, using the top text as the shared value;
		// mixed sides leave the inputs empty under All.
		string textValue = CurrentWhere switch
		{
			WhereModel.All
				=> Value.IsAllSame() ? Value?.PaddingTop : null,
			WhereModel.Top
				=> Value?.PaddingTop,
			WhereModel.Right
				=> Value?.PaddingRight,
			WhereModel.Bottom
				=> Value?.PaddingBottom,
			WhereModel.Left
				=> Value?.PaddingLeft,

			_ => throw new ArgumentOutOfRangeException(nameof(CurrentWhere), CurrentWhere, null)
		};
		return textValue;
	}

	private void setCurrentValueForWhere(string value)
	{
		// All writes the same text to all four sides. A single side copies the other three from
		// the current Value, which may be the defaults, so editing one side turns the defaults
		// into an explicit value.
		switch (CurrentWhere)
		{
			case WhereModel.All:
				Value = new()
				{
					PaddingTop = value,
					PaddingRight = value,
					PaddingBottom = value,
					PaddingLeft = value
				};
				break;

			case WhereModel.Top:
				Value = new()
				{
					PaddingTop = value,
					PaddingRight = Value?.PaddingRight,
					PaddingBottom = Value?.PaddingBottom,
					PaddingLeft = Value?.PaddingLeft
				};
				break;

			case WhereModel.Right:
				Value = new()
				{
					PaddingTop = Value?.PaddingTop,
					PaddingRight = value,
					PaddingBottom = Value?.PaddingBottom,
					PaddingLeft = Value?.PaddingLeft
				};
				break;

			case WhereModel.Bottom:
				Value = new()
				{
					PaddingTop = Value?.PaddingTop,
					PaddingRight = Value?.PaddingRight,
					PaddingBottom = value,
					PaddingLeft = Value?.PaddingLeft
				};
				break;

			case WhereModel.Left:
				Value = new()
				{
					PaddingTop = Value?.PaddingTop,
					PaddingRight = Value?.PaddingRight,
					PaddingBottom = Value?.PaddingBottom,
					PaddingLeft = value
				};
				break;

			default:
				throw new ArgumentOutOfRangeException(nameof(CurrentWhere), CurrentWhere, null);
		}
	}

	/// <summary>
	/// The ContextId prefix keeps ids and radio group names distinct between editors on one page;
	/// ContextId "p1" gives "p1-id-input".
	/// </summary>
	private string makeId(string id)
	{
		return $"{ContextId}-id-{id}";
	}

	private string makeName(string name)
	{
		return $"{ContextId}-name-{name}";
	}

	private string GroupName => makeName(nameof(CurrentWhere));

	/// <summary>
	/// Sequence numbers are fixed literals for each tree position, which Blazor's diffing matches
	/// across renders.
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
		builder.AddComponentParameter(9, "ValueChanged",
			EventCallback.Factory.Create<WhereModel>(this, (Action<WhereModel>)(where => CurrentWhere = where)));
		// The form input components require ValueExpression alongside Value and ValueChanged for
		// two-way binding.
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<WhereModel>>)(() => CurrentWhere));
		builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(options =>
		{
			renderWhereOption(options, 12, radioClassAll, "padding-all", WhereModel.All, "Ringsum");
			renderWhereOption(options, 13, radioClassTop, "padding-top", WhereModel.Top, "Oben");
			renderWhereOption(options, 14, radioClassRight, "padding-right", WhereModel.Right, "Rechts");
			renderWhereOption(options, 15, radioClassBottom, "padding-bottom", WhereModel.Bottom, "Unten");
			renderWhereOption(options, 16, radioClassLeft, "padding-left", WhereModel.Left, "Links");
		}));
		builder.CloseComponent();

		builder.CloseElement();

		builder.OpenElement(17, "div");
		builder.OpenElement(18, "button");
		// Tab order is offset from TabIndex: the clear button comes first, then the number input,
		// then the unit select.
		builder.AddAttribute(19, "tabindex", TabIndex + 1);
		builder.AddAttribute(20, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(21, "title", "Löschen");
		builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(23, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "d-flex align-items-center flex-grow-1 gap-1");

		builder.OpenElement(26, "div");
		builder.AddAttribute(27, "class", "flex-grow-1");
		builder.OpenComponent<ZpInputText>(28);
		builder.AddComponentParameter(29, "id", makeId("input"));
		builder.AddComponentParameter(30, "name", makeName("input"));
		builder.AddComponentParameter(31, "tabindex", TabIndex + 2);
		builder.AddComponentParameter(32, "class", "form-control form-control-sm");
		// The browser's number input with step "any" accepts decimals, but the value arrives as a
		// string and is joined with the unit as text.
		builder.AddComponentParameter(33, "type", "number");
		builder.AddComponentParameter(34, "step", "any");
		builder.AddComponentParameter(35, "Value", CurrentValueNumeric);
		builder.AddComponentParameter(36, "ValueChanged",
			EventCallback.Factory.Create<string>(this, (Action<string>)(number => CurrentValueNumeric = number)));
		builder.AddComponentParameter(37, "ValueExpression", (Expression<Func<string>>)(() => CurrentValueNumeric));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(38, "div");
		builder.OpenComponent<ZpSelect>(39);
		builder.AddComponentParameter(40, "Id", makeId("select"));
		builder.AddComponentParameter(41, "Name", makeName("select"));
		builder.AddComponentParameter(42, "TabIndex", TabIndex + 3);
		builder.AddComponentParameter(43, "SelectClass", "form-select form-select-sm form-control form-control-sm");
		builder.AddComponentParameter(44, "Options", (IEnumerable<ZpSelectOption>)CssUnitOptions);
		builder.AddComponentParameter(45, "Value", CurrentValueUnit);
		builder.AddComponentParameter(46, "ValueChanged",
			EventCallback.Factory.Create<string>(this, (Action<string>)(unit => CurrentValueUnit = unit)));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Renders one radio and its label inside a region, so each call can reuse local sequence
	/// numbers while the caller's sequence tells the calls apart.
	/// </summary>
	private void renderWhereOption(
		RenderTreeBuilder builder,
		int sequence,
		string radioClass,
		string key,
		WhereModel where,
		string title)
	{
		var id = makeId($"zp-{key}");

		builder.OpenRegion(sequence);

		builder.OpenComponent<InputRadio<WhereModel>>(0);
		builder.AddComponentParameter(1, "class", radioClass);
		// The same id is used for the label's for attribute, so clicking the styled label selects
		// the hidden btn-check radio.
		builder.AddComponentParameter(2, "id", id);
		builder.AddComponentParameter(3, "Value", where);
		builder.AddComponentParameter(4, "autocomplete", "off");
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content => content.AddContent(0, title)));
		builder.CloseComponent();

		builder.OpenElement(6, "label");
		builder.AddAttribute(7, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(8, "for", id);
		builder.AddAttribute(9, "title", title);
		// The visible face is an icon span keyed by the option, with the title shown as a tooltip.
		builder.AddMarkupContent(10, $"<span class=\"zpi-{key}\"></span>");
		builder.CloseElement();

		builder.CloseRegion();
	}
}
