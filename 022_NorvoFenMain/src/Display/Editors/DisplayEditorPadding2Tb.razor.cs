/*
 * Edits a pair of top and bottom padding strings, each a number followed by a CSS unit, as a
 * Blazor component whose markup is built by hand in BuildRenderTree. A radio group picks the side
 * being edited: both, top or bottom. A numeric input and a unit select read that side through
 * getCurrentValueForWhere and write it back through setCurrentValueForWhere, each of whose cases
 * builds a new model. Writes go through the Value setter, which raises ValueChanged only when the
 * model differs. With no bound value, Value falls back to defaults taken from the field
 * definition, and the chosen side is recomputed from the model only when ContextId changes.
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
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorPadding2Tb : MainComponentChildPanelsBase
{
	// Cached metadata
	private static readonly IReadOnlyList<ZpSelectOption> CssUnitOptions =
		CssUnitHelper
			.AllowedCssUnits
			.Select(unit => new ZpSelectOption(unit, unit))
			.ToArray();
	/// <summary>
	/// Remembers the ContextId for which CurrentWhere was last derived, so OnParametersSetAsync
	/// derives it once per id instead of on every parameter update.
	/// </summary>
	private string? _lastCurrentWhereSetForId = null;

	/// <summary>
	/// caching for DefaultValue
	/// </summary>
	private NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModel? _defaultValue = null;

	/// <summary>
	/// luggage to stop recursion in case of CurrentWhereChanged because of A in OnParametersSetAsync
	/// </summary>
	private bool _inAfterWhereChange = false;

	/// <summary>
	/// Collects any attribute the parent passes that matches no declared parameter; only its
	/// "class" entry is read, by CssClass.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	/// <summary>
	/// Az egyedi azonosítója, hogy ha több is van egy oldalon, akkor tudják használni
	/// </summary>
	[Parameter]
	public string ContextId { get; set; } = null!;

	private bool _isChangingCurrentWhere = false;

	/// <summary>
	/// Az aktuális érték, amit a komponensben használunk,
	/// </summary>
	[Parameter]
	public NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModel? Value
	{
		// Falls back to the definition defaults when the parent has bound no value, so the inputs
		// show the default padding until the user edits.
		get => _value ?? _defaultValue ?? null;
		set
		{
			// Compares against the stored _value rather than the default, so assigning a model
			// equal to the default still fires ValueChanged when nothing was bound.
			if (!NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModelExtensions.IsEqualTo(_value, value))
			{
				_value = value;
				ValueChanged.InvokeAsync(value);
			}
		}
	}
	private NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModel? _value = null;

	/// <summary>
	/// Starts as All, the enum's zero value, until OnParametersSetAsync derives it from the model.
	/// </summary>
	private WhereModel currentWhere;

	/// <summary>
	/// A Szülő komponens által megadott callBack, amit az értékváltozásnál hívni kell
	/// </summary>
	[Parameter]
	public EventCallback<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModel?> ValueChanged { get; set; }

	private NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectModel? CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	private WhereModel CurrentWhere
	{
		get => currentWhere;
		set
		{
			// Re-selecting the side that is already active changes nothing and queues no render.
			if (!EqualityComparer<WhereModel>.Default.Equals(currentWhere, value))
			{
				// The flag is saved and restored rather than cleared, so a nested change leaves
				// the outer change still marked.
				bool _isChangingCurrentWhereSaved = _isChangingCurrentWhere;
				_isChangingCurrentWhere = true;
				beforeWhereChange();
				currentWhere = value;
				atferWhereChange();
				_isChangingCurrentWhere = _isChangingCurrentWhereSaved;
			}
		}
	}

	private void beforeWhereChange()
	{
	}

	private void atferWhereChange()
	{
		// Guards against re-entry when the render request leads back into a side change.
		if (_inAfterWhereChange)
		{
			return;
		}
		_inAfterWhereChange = true;
		try
		{
			// Queues a re-render through the renderer's dispatcher, so the inputs show the value
			// of the newly chosen side.
			InvokeAsync(StateHasChanged);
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
			// Split yields the number and the unit of the chosen side's string, or null; the
			// fallback makes both parts empty. The number is printed with invariant culture, so
			// 1.5 becomes "1.5" whatever the user's locale.
			var(number, _) = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectHelper.Split(getCurrentValueForWhere()) ?? new Tuple<decimal?, string>(null, string.Empty);
			return number?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
		}
		// Keeps the current unit. With "10px" stored and "12" typed, the new string is "12" + "px"
		// = "12px".
		set => setCurrentValueForWhere((value ?? string.Empty) + CurrentValueUnit);
	}

	private string CurrentValueUnit
	{
		get
		{
			var(_, unit) = NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb.Padding2TbSelectHelper.Split(getCurrentValueForWhere()) ?? new Tuple<decimal?, string>(null, string.Empty);
			return unit;
		}
		// Keeps the current number. With "10px" stored and "em" chosen, the new string is "10" +
		// "em" = "10em"; with no number yet it is just "em".
		set => setCurrentValueForWhere(CurrentValueNumeric + (value ?? string.Empty));
	}

	[Parameter]
	public int TabIndex { get; set; } = 0;

	[Parameter] public string FieldName { get; set; } = null!;

	[Parameter]
	public IArticleLike Element { get; set; }= null!;

	[Parameter]
	public WebStyleFieldDefinitionPadding2Tb Definition { get; set; } = null!;

	[Inject] private MainFormContext Context { get; set; } = null!;

	private string CssClass =>
		$"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class", null!)}"
			.Trim();

	/// <summary>
	/// These highlight which sides hold values, not which radio is selected. Both-sides is marked
	/// for a null model or for equal sides; top and bottom are marked only when the sides differ
	/// and that side has a value.
	/// </summary>
	private string radioClassAll =>
		(CurrentValue is null || CurrentValue.IsAllSame()) ? "btn-check zpi-active" : "btn-check";

	private string radioClassTop =>
		(CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasTopValue()) ? "btn-check" : "btn-check zpi-active";

	private string radioClassBottom =>
		(CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasBottomValue()) ? "btn-check" : "btn-check zpi-active";

	protected override Task OnParametersSetAsync()
	{
		// Recomputed on every parameter set, so changed definition defaults are picked up at once.
		_defaultValue = Padding2TbSelectController.GetDefaults(Definition?.Defaults);
		// Later parameter updates under the same ContextId keep the side the user picked instead
		// of snapping back to the one implied by the model.
		if (_lastCurrentWhereSetForId != ContextId)
		{
			_lastCurrentWhereSetForId = ContextId;
			CurrentWhere = calculateWhereFromModel(Value);
		}

		return base.OnParametersSetAsync();
	}

	private void Reset()
	{
		// The side is set to All before the value is cleared. Afterwards Value reads back as the
		// definition default.
		CurrentWhere = WhereModel.All;
		Value = null;
	}

	private WhereModel calculateWhereFromModel(Padding2TbSelectModel? model)
	{
		// A null model, or one whose two sides are equal, is edited as both-sides. Otherwise the
		// top side wins over the bottom side, and a model with neither side set also lands on All.
		if (model is null || model.IsAllSame())
		{
			return WhereModel.All;
		}

		if (model.HasTopValue())
		{
			return WhereModel.Top;
		}

		if (model.HasBottomValue())
		{
			return WhereModel.Bottom;
		}

		return WhereModel.All;
	}

	private string? getCurrentValueForWhere()
	{
		switch (CurrentWhere)
		{
			case WhereModel.All:
				// When the two sides differ, both-sides mode shows empty inputs rather than
				// picking one side's value.
				if (Value?.IsAllSame() ?? false)
				{
					return Value?.PaddingTop;
				}
				return null;

			case WhereModel.Top:
				return Value?.PaddingTop;

			case WhereModel.Bottom:
				return Value?.PaddingBottom;

			default:
				// Only reachable if CurrentWhere holds a value outside the three enum members.
				throw new ArgumentOutOfRangeException(nameof(CurrentWhere), CurrentWhere, null);
		}
	}

	private void setCurrentValueForWhere(string? value)
	{
		switch (CurrentWhere)
		{
			case WhereModel.All:
				{
					// The same string goes to both sides, so one edit in this mode overwrites any
					// differing values.
					Value = new Padding2TbSelectModel { PaddingTop = value, PaddingBottom = value };
				}
				return;
			case WhereModel.Top:
				{
					// The other side is copied from Value, which may be the default. Editing one
					// side of an unbound field therefore stores the default for the other side
					// too.
					Value = new Padding2TbSelectModel { PaddingTop = value, PaddingBottom = Value?.PaddingBottom };
				}
				return;
			case WhereModel.Bottom:
				{
					Value = new Padding2TbSelectModel { PaddingTop = Value?.PaddingTop, PaddingBottom = value };
				}
				return;
			default:
				throw new ArgumentOutOfRangeException(nameof(CurrentWhere), CurrentWhere, null);
		}
	}

	private string makeId(string id)
	{
		// Prefixing with ContextId keeps element ids and radio group names distinct when several
		// of these editors share a page.
		return this.ContextId + $"-id-{id}";
	}

	private string makeName(string name)
	{
		return this.ContextId + $"-name-{name}";
	}

	private string GroupName => makeName("CurrentWhere");

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "btn-group btn-group-sm");
		builder.AddAttribute(4, "role", "group");
		builder.AddAttribute(5, "aria-label", "Basic radio toggle button group");

		// The radio group is bound two-way to CurrentWhere; choosing a radio runs the CurrentWhere
		// setter and its re-render request.
		builder.OpenComponent<InputRadioGroup<WhereModel>>(6);
		builder.AddComponentParameter(7, "Name", GroupName);
		builder.AddComponentParameter(8, "Value", CurrentWhere);
		builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<WhereModel>(this, value => CurrentWhere = value));
		builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<WhereModel>>)(() => CurrentWhere));
		builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(groupBuilder =>
		{
			groupBuilder.OpenComponent<InputRadio<WhereModel>>(12);
			groupBuilder.AddComponentParameter(13, "class", radioClassAll);
			// Each radio's id must equal the "for" of the label that follows it, because the
			// visible button is the label and the radio input is styled by "btn-check".
			groupBuilder.AddComponentParameter(14, "id", makeId("zp-margin-top-bottom"));
			groupBuilder.AddComponentParameter(15, "Value", WhereModel.All);
			groupBuilder.AddComponentParameter(16, "autocomplete", "off");
			groupBuilder.AddComponentParameter(17, "ChildContent", (RenderFragment)(content => content.AddContent(18, "Oben und unten")));
			groupBuilder.CloseComponent();
			// Whitespace markup between the controls.
			groupBuilder.AddMarkupContent(19, "\r\n\t\t\t");
			groupBuilder.OpenElement(20, "label");
			groupBuilder.AddAttribute(21, "class", "btn btn-sm btn-outline-secondary");
			groupBuilder.AddAttribute(22, "for", makeId("zp-margin-top-bottom"));
			groupBuilder.AddAttribute(23, "title", "Oben und unten");
			groupBuilder.AddMarkupContent(24, "<span class=\"zpi-margin-top-bottom\"></span>");
			groupBuilder.CloseElement();
			groupBuilder.AddMarkupContent(25, "\r\n\r\n\t\t\t");

			groupBuilder.OpenComponent<InputRadio<WhereModel>>(26);
			groupBuilder.AddComponentParameter(27, "class", radioClassTop);
			groupBuilder.AddComponentParameter(28, "id", makeId("zp-margin-top-top"));
			groupBuilder.AddComponentParameter(29, "Value", WhereModel.Top);
			groupBuilder.AddComponentParameter(30, "autocomplete", "off");
			groupBuilder.AddComponentParameter(31, "ChildContent", (RenderFragment)(content => content.AddContent(32, "Oben")));
			groupBuilder.CloseComponent();
			groupBuilder.AddMarkupContent(33, "\r\n\t\t\t");
			groupBuilder.OpenElement(34, "label");
			groupBuilder.AddAttribute(35, "class", "btn btn-sm btn-outline-secondary");
			groupBuilder.AddAttribute(36, "for", makeId("zp-margin-top-top"));
			groupBuilder.AddAttribute(37, "title", "Oben");
			groupBuilder.AddMarkupContent(38, "<span class=\"zpi-margin-top\"></span>");
			groupBuilder.CloseElement();
			groupBuilder.AddMarkupContent(39, "\r\n\r\n\t\t\t");

			groupBuilder.OpenComponent<InputRadio<WhereModel>>(40);
			groupBuilder.AddComponentParameter(41, "class", radioClassBottom);
			groupBuilder.AddComponentParameter(42, "id", makeId("zp-margin-bottom"));
			groupBuilder.AddComponentParameter(43, "Value", WhereModel.Bottom);
			groupBuilder.AddComponentParameter(44, "autocomplete", "off");
			groupBuilder.AddComponentParameter(45, "ChildContent", (RenderFragment)(content => content.AddContent(46, "Unten")));
			groupBuilder.CloseComponent();
			groupBuilder.AddMarkupContent(47, "\r\n\t\t\t");
			groupBuilder.OpenElement(48, "label");
			groupBuilder.AddAttribute(49, "class", "btn btn-sm btn-outline-secondary");
			groupBuilder.AddAttribute(50, "for", makeId("zp-margin-bottom"));
			groupBuilder.AddAttribute(51, "title", "Unten");
			groupBuilder.AddMarkupContent(52, "<span class=\"zpi-margin-bottom\"></span>");
			groupBuilder.CloseElement();
		}));
		builder.CloseComponent();

		builder.CloseElement();
		builder.AddMarkupContent(53, "\r\n\t");

		builder.OpenElement(54, "div");
		builder.OpenElement(55, "button");
		// The clear button, the number input and the unit select take TabIndex plus one, two and
		// three, in that order.
		builder.AddAttribute(56, "tabindex", TabIndex + 1);
		builder.AddAttribute(57, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(58, "title", "Löschen");
		// Calls Reset, which clears the bound value and returns to both-sides mode.
		builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		builder.AddMarkupContent(60, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
		builder.AddMarkupContent(61, "\r\n\r\n");

		builder.OpenElement(62, "div");
		builder.AddAttribute(63, "class", "d-flex align-items-center flex-grow-1 gap-1");

		builder.OpenElement(64, "div");
		builder.AddAttribute(65, "class", "flex-grow-1");
		builder.OpenComponent<ZpInputText>(66);
		builder.AddComponentParameter(67, "id", makeId("input"));
		builder.AddComponentParameter(68, "name", makeName("input"));
		builder.AddComponentParameter(69, "tabindex", TabIndex + 2);
		builder.AddComponentParameter(70, "class", "form-control form-control-sm");
		builder.AddComponentParameter(71, "type", "number");
		builder.AddComponentParameter(72, "step", "any");
		builder.AddComponentParameter(73, "Value", CurrentValueNumeric);
		// Each keystroke result flows through CurrentValueNumeric into setCurrentValueForWhere and
		// then the Value setter.
		builder.AddComponentParameter(74, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentValueNumeric = value));
		builder.AddComponentParameter(75, "ValueExpression", (Expression<Func<string>>)(() => CurrentValueNumeric));
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddMarkupContent(76, "\r\n\t");

		builder.OpenElement(77, "div");
		builder.OpenComponent<ZpSelect>(78);
		builder.AddComponentParameter(79, "Id", makeId("select"));
		builder.AddComponentParameter(80, "Name", makeName("select"));
		builder.AddComponentParameter(81, "TabIndex", TabIndex + 3);
		builder.AddComponentParameter(82, "SelectClass", "form-select form-select-sm form-control form-control-sm");
		builder.AddComponentParameter(83, "Options", (IEnumerable<ZpSelectOption>)CssUnitOptions);
		builder.AddComponentParameter(84, "Value", CurrentValueUnit);
		// A unit choice is merged with the current number before the model is rebuilt.
		builder.AddComponentParameter(85, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CurrentValueUnit = value));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Which side the inputs edit: both sides at once, only top, or only bottom.
	/// </summary>
	private enum WhereModel
	{
		All,
		Top,
		Bottom
	}

}
