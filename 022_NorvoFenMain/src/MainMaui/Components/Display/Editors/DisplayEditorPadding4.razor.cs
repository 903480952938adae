/*
 * Edits a four-sided padding value, letting the user pick one side, or all four at once, for a
 * number box and a unit box to act on. The picked side lives in CurrentWhere. Reads go through
 * getCurrentValueForWhere and Padding4SelectHelper.Split. Writes join the number and unit into one
 * string and rebuild the whole model in setCurrentValueForWhere, which raises ValueChanged through
 * the Value setter. OnParametersSetAsync refreshes the defaults on every parameter pass but picks
 * the starting side only when ContextId changes, so a parent's re-render keeps the user's choice.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed partial class DisplayEditorPadding4 : MainComponentChildPanelsBase
{
	/// <summary>
	/// Holds the ContextId for which CurrentWhere was last derived from Value; a different
	/// ContextId triggers a fresh derivation.
	/// </summary>
	private string? _lastCurrentWhereSetForId;
	private bool _inAfterWhereChange;

	#region Calulated and must copy

	#region Parameter

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	#endregion

	#region Value, ValueChanged

	/// <summary>
	/// Rebuilt from Definition on each parameter pass; the Value getter falls back to it while
	/// nothing is stored.
	/// </summary>
	private Padding4SelectModel? _defaultValue;
	private bool _isChangingCurrentWhere;

	[Parameter]
	public Padding4SelectModel? Value
	{
		get => field ?? _defaultValue;
		set
		{
			if (field.IsEqualTo(value)) return;

			field = value;
			ValueChanged.InvokeAsync(value);
		}
	}

	[Parameter]
	public EventCallback<Padding4SelectModel?> ValueChanged { get; set; }

	private Padding4SelectModel? CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	private WhereModel CurrentWhere
	{
		get;
		set
		{
			if (EqualityComparer<WhereModel>.Default.Equals(field, value))
				return;

			// Saves and restores the flag instead of clearing it, so a nested change inside the
			// callbacks leaves an outer change still marked.
			var oldIsChangingCurrentWhere = _isChangingCurrentWhere;
			_isChangingCurrentWhere = true;

			beforeWhereChange();
			field = value;
			atferWhereChange();
			
			_isChangingCurrentWhere = oldIsChangingCurrentWhere;
		}
	}

	private void beforeWhereChange()
	{
	}

	private void atferWhereChange()
	{
		if (_inAfterWhereChange) return;
		_inAfterWhereChange = true;

		try
		{
			// Queues a re-render on the component's dispatcher so the inputs and radio buttons
			// show the newly picked side.
			InvokeAsync(this.StateHasChanged);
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
			var value = getCurrentValueForWhere();
			// A null Split result counts as no number and an empty unit, so the box shows empty.
			var (number, _) = Padding4SelectHelper.Split(value) ?? new Tuple<decimal?, string>(null, string.Empty);
			// Invariant culture keeps '.' as the decimal separator, so the stored string does not
			// depend on the device locale.
			return number?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
		}
		// Joins the typed number with the unit now shown; for example, if the unit reads px,
		// typing 12 stores "12px" for the picked side.
		set => setCurrentValueForWhere(value + CurrentValueUnit);
	}

	private string CurrentValueUnit
	{
		get
		{
			var value = getCurrentValueForWhere();
			var (_, unit) = Padding4SelectHelper.Split(value) ?? new Tuple<decimal?, string>(null, string.Empty);
			return unit;
		}
		// Keeps the shown number and swaps the unit; if no number is shown, the stored string is
		// the unit alone.
		set => setCurrentValueForWhere(CurrentValueNumeric + value);
	}

	#endregion

	#region TabIndex, FieldName, Element, Definition

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public IArticleLike? Element { get; set; }

	[Parameter]
	public WebStyleFieldDefinitionPadding4? Definition { get; set; }

	#endregion

	#region MainFormContext

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	#endregion

	#endregion

	private string CssClass
		=> $"form-control form-control-sm w-100 {AdditionalAttributes.SafeGetValue("class")}".Trim();

	protected override Task OnParametersSetAsync()
	{
		_defaultValue = Padding4SelectController.GetDefaults(Definition?.Defaults);
		if (_lastCurrentWhereSetForId != ContextId)
		{
			_lastCurrentWhereSetForId = ContextId;
			CurrentWhere = calculateWhereFromModel(Value);
		}

		return base.OnParametersSetAsync();
	}

	private void Reset()
	{
		CurrentWhere = WhereModel.All;
		Value = null;
	}

	/// <summary>
	/// Starts on All when there is no value or all sides are equal; otherwise it starts on the
	/// first side holding a value, checked top, right, bottom, left.
	/// </summary>
	private WhereModel calculateWhereFromModel(Padding4SelectModel? model)
		=> model switch
		{
			null => WhereModel.All,
			_ when model.IsAllSame() => WhereModel.All,
			_ when model.HasTopValue() => WhereModel.Top,
			_ when model.HasRightValue() => WhereModel.Right,
			_ when model.HasBottomValue() => WhereModel.Bottom,
			_ when model.HasLeftValue() => WhereModel.Left,
			_ => WhereModel.All
		};

	/// <summary>
	/// In All mode a value is shown only when all four sides agree; otherwise both boxes read
	/// empty, and typing then writes the same string to all four.
	/// </summary>
	private string? getCurrentValueForWhere()
		=> CurrentWhere switch
		{
			WhereModel.All => Value.IsAllSame() ? Value?.PaddingTop : null,
			WhereModel.Top => Value?.PaddingTop,
			WhereModel.Right => Value?.PaddingRight,
			WhereModel.Bottom => Value?.PaddingBottom,
			WhereModel.Left => Value?.PaddingLeft,
			_ => throw new ArgumentOutOfRangeException(nameof(CurrentWhere), CurrentWhere, null)
		};

	private void setCurrentValueForWhere(string? value)
	{
		switch (CurrentWhere)
		{
			case WhereModel.All:
				Value = new Padding4SelectModel
				{
					PaddingTop = value, PaddingRight = value, PaddingBottom = value, PaddingLeft = value
				};
				break;
			case WhereModel.Top:
				Value = new Padding4SelectModel
				{
					PaddingTop = value,
					PaddingRight = Value?.PaddingRight,
					PaddingBottom = Value?.PaddingBottom,
					PaddingLeft = Value?.PaddingLeft
				};
				break;
			case WhereModel.Right:
				Value = new Padding4SelectModel
				{
					PaddingTop = Value?.PaddingTop,
					PaddingRight = value,
					PaddingBottom = Value?.PaddingBottom,
					PaddingLeft = Value?.PaddingLeft
				};
				break;
			case WhereModel.Bottom:
				Value = new Padding4SelectModel
				{
					PaddingTop = Value?.PaddingTop,
					PaddingRight = Value?.PaddingRight,
					PaddingBottom = value,
					PaddingLeft = Value?.PaddingLeft
				};
				break;
			case WhereModel.Left:
				Value = new Padding4SelectModel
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
	/// Prefixing with ContextId keeps ids and the radio group name distinct between editors on one
	/// page.
	/// </summary>
	private string makeId(string id) => $"{ContextId}-id-{id}";
	private string makeName(string name) => $"{ContextId}-name-{name}";

	#region where

	private string GroupName => makeName("CurrentWhere");
	/// <summary>
	/// All is highlighted when there is no value or all sides agree; a side is highlighted only
	/// when the sides differ and that side has a value.
	/// </summary>
	private string radioClassAll => CurrentValue is not null && !CurrentValue.IsAllSame() ? "btn-check" : "btn-check zpi-active";
	private string radioClassTop => CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasTopValue() ? "btn-check" : "btn-check zpi-active";
	private string radioClassRight => CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasRightValue() ? "btn-check" : "btn-check zpi-active";
	private string radioClassBottom => CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasBottomValue() ? "btn-check" : "btn-check zpi-active";
	private string radioClassLeft => CurrentValue is null || CurrentValue.IsAllSame() || !CurrentValue.HasLeftValue() ? "btn-check" : "btn-check zpi-active";
	private enum WhereModel
	{
		All,
		Top,
		Right,
		Bottom,
		Left
	}

	#endregion
}
