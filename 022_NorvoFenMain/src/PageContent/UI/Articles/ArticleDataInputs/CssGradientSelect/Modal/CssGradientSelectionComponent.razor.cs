/*
 * A Blazor modal that edits a CSS gradient background: it takes an initial CssGradientModel, lets
 * the user change stop marks, angle, tile size, repeat flags and background color, and returns the
 * result. On the first parameter set, FillFromModel copies the initial model into private fields.
 * Each edit then works only on those fields, and BuildModel turns them back into a
 * CssGradientModel, both for the live PreviewStyle and for the OK result. Stop and background
 * colors are picked in a nested color dialog that pushes live changes back through a callback. The
 * _didClose flag makes sure closing the popup cancels at most once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using EldaFen;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;
using ZetaShortPaths;

#nullable enable

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect.Modal;

public sealed partial class CssGradientSelectionComponent : RalvenorComponentBase
{
	#region Parameter

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public CssGradientSelectionComponentInformation Information { get; set; } = null!;

	#endregion

	#region Fields

	private static readonly string[] SizeUnits = ["%", "px"];

	/// <summary>
	/// Kept in insertion order; sorting by position happens only when OrderedStopMarks is read.
	/// </summary>
	private readonly List<StopMarkModel> _stopMarks = [];

	/// <summary>
	/// Filling runs only once, so later parameter updates do not overwrite the user's edits.
	/// </summary>
	private bool _didInitiallyFill;
	/// <summary>
	/// Set before closing through OK or Cancel, so OnPopupClosed does not cancel a second time.
	/// </summary>
	private bool _didClose;

	private double _sizeX = 10;
	private double _sizeY = 10;

	private string _sizeXUnit = "%";
	private string _sizeYUnit = "%";

	private string? _backgroundColor;

	private bool _repeatX;
	private bool _repeatY;

	/// <summary>
	/// Always within 0–360, because every assignment goes through normalizeAngle.
	/// </summary>
	private int _angle;

	#endregion

	#region Properties

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private string AngleInputId => $"{nameof(CssGradientSelectionComponent)}-angle";

	/// <summary>
	/// A gradient needs at least two stops; below that, BuildModel leaves Gradient null.
	/// </summary>
	private bool CanApply => _stopMarks.Count >= 2;

	/// <summary>
	/// Returns a new sorted list rather than a live view, so AddStop can append to _stopMarks while
	/// holding it. OrderBy is stable, so stops at equal positions keep their insertion order.
	/// </summary>
	private IReadOnlyList<StopMarkModel> OrderedStopMarks
	{
		get
		{
			var result = new List<StopMarkModel>();
			result.AddRange(_stopMarks.OrderBy(s => s.PercentagePosition));

			return result;
		}
	}

	private int Angle
	{
		get => _angle;
		// For example, setting 400 stores 400 % 361 = 39.
		set => _angle = normalizeAngle(value);
	}

	/// <summary>
	/// Rebuilds the whole model each time it is read.
	/// </summary>
	private string PreviewStyle => BuildModel().AsString();

	private string BackgroundColorStyle => !string.IsNullOrWhiteSpace(_backgroundColor)
		? $"background-color: {_backgroundColor};"
		: string.Empty;

	private string BackgroundColorTitle => !string.IsNullOrWhiteSpace(_backgroundColor)
		? _backgroundColor!
		: "Keine Hintergrundfarbe";

	#endregion

	#region Initializing/disposing

	protected override Task OnParametersSetAsync()
	{
		if (!_didInitiallyFill)
		{
			_didInitiallyFill = true;
			FillFromModel(Information.InitialValue);
		}

		return base.OnParametersSetAsync();
	}

	#endregion

	#region Private methods

	private void FillFromModel(CssGradientModel? model)
	{
		_backgroundColor = model?.Color;

		// "repeat" sets both flags, "repeat-x" sets only X, and "no-repeat" or a null model sets
		// neither.
		_repeatX = model is not null && (model.Repeat.ContainsNoCase("repeat-x") || model.Repeat.EqualsNoCase("repeat"));
		_repeatY = model is not null && (model.Repeat.ContainsNoCase("repeat-y") || model.Repeat.EqualsNoCase("repeat"));

		fillSize(model?.Size);
		FillStopMarks(model);
	}

	/// <summary>
	/// Splits on spaces and pads with "10%" up to two parts, so "50px" gives X = 50px and Y = 10%,
	/// and null gives 10% for both. Any parts after the second are ignored.
	/// </summary>
	private void fillSize(string? size)
	{
		var parts = (size ?? string.Empty)
			.Split([' '], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
			.ToList();

		while (parts.Count < 2)
			parts.Add("10%");

		(_sizeX, _sizeXUnit) = parseSize(parts[0]);
		(_sizeY, _sizeYUnit) = parseSize(parts[1]);
	}

	/// <summary>
	/// If parsing throws, the list is cleared and _angle keeps its previous value. Positions are
	/// clamped to 0–100. With fewer than two stops, two defaults are used: the background color (or
	/// opaque black if it can't be parsed) at 0, and opaque white at 100.
	/// </summary>
	private void FillStopMarks(CssGradientModel? model)
	{
		_stopMarks.Clear();

		try
		{
			var parsed = model.GetStopMarks();
			_angle = normalizeAngle(Convert.ToInt32(parsed.Angle));

			_stopMarks.AddRange(parsed.StopMarks
				.Select(s => new StopMarkModel
				{
					Color = s.Color,
					PercentagePosition = clamp(s.PercentagePosition, 0, 100)
				}));
		}
		catch
		{
			_stopMarks.Clear();
		}

		if (_stopMarks.Count >= 2)
			return;

		var backgroundColor = parseColor(_backgroundColor) ?? Color.FromArgb(255, 0, 0, 0);

		_stopMarks.Clear();
		_stopMarks.Add(new StopMarkModel
		{
			Color = backgroundColor,
			PercentagePosition = 0
		});
		_stopMarks.Add(new StopMarkModel
		{
			Color = Color.FromArgb(255, 255, 255, 255),
			PercentagePosition = 100
		});
	}

	/// <summary>
	/// The result carries a freshly built model, not the initial one.
	/// </summary>
	private async Task HidePopupOK()
	{
		_didClose = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(new CssGradientSelectionComponentResult
		{
			ClosedWithOK = true,
			Value = BuildModel()
		}));
	}

	private async Task HidePopupCancel()
	{
		_didClose = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Cancels only when the popup was closed some other way than through OK or Cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!_didClose)
			await HidePopupCancel();
	}

	/// <summary>
	/// Stops are sorted and clamped again before conversion to float. For sizes 12.5 px and 10 %,
	/// Size becomes "12.5px 10%".
	/// </summary>
	private CssGradientModel BuildModel()
	{
		var parsed = new ParsedCssGradientModel
		{
			Angle = Angle,
			StopMarks = OrderedStopMarks
				.Select(s => new ParsedCssGradientStopMarkModel
				{
					Color = s.Color,
					PercentagePosition = (float)clamp(s.PercentagePosition, 0, 100)
				})
				.ToArray()
		};

		return new CssGradientModel
		{
			Color = _backgroundColor,
			Gradient = CanApply
				? ParsedCssGradientStopMarkController.BuildStopMarks(parsed, null, 0)
				: null,
			Size = $"{formatSize(_sizeX)}{_sizeXUnit} {formatSize(_sizeY)}{_sizeYUnit}",
				Repeat = BuildRepeat()
		};
	}

	/// <summary>
	/// Inverse of the repeat mapping in FillFromModel.
	/// </summary>
	private string BuildRepeat()
	{
		if (_repeatX && _repeatY)
			return "repeat";

		if (_repeatX)
			return "repeat-x";

		if (_repeatY)
			return "repeat-y";

		return "no-repeat";
	}

	/// <summary>
	/// The colorChanged callback updates the color live and re-renders through InvokeAsync. OK with
	/// a color stores its CSS form, and OK without a color clears the background color.
	/// </summary>
	private async Task SelectBackgroundColor()
	{
		ColorSelectionDialogResult? result = await this.Modal.ShowBlazorColorSelectionComponent(
			parseColor(_backgroundColor),
			null,
			"Leer",
			Color.Empty,
			allowAlpha: true,
			colorChanged: c =>
			{
				_backgroundColor = toCssColor(c);
				InvokeAsync(StateHasChanged);
			});

		if (result is { ClosedWithOK: true, SelectedColor: { } selectedColor })
			_backgroundColor = toCssColor(selectedColor);
		else if (result is { ClosedWithOK: true, SelectedColor: null })
			_backgroundColor = null;
	}

	private void ClearBackgroundColor()
	{
		_backgroundColor = null;
	}

	/// <summary>
	/// Same flow as the background color, except that OK without a color sets the stop to
	/// transparent.
	/// </summary>
	private async Task SelectStopColor(StopMarkModel stop)
	{
		ColorSelectionDialogResult? result = await this.Modal.ShowBlazorColorSelectionComponent(
			stop.Color,
			null,
			null,
			null,
			allowAlpha: true,
			colorChanged: c =>
			{
				stop.Color = c;
				InvokeAsync(StateHasChanged);
			});

		if (result is { ClosedWithOK: true, SelectedColor: { } selectedColor })
			stop.Color = selectedColor;
		else if (result is { ClosedWithOK: true, SelectedColor: null })
			stop.Color = Color.Transparent;
	}

	private string GetColorButtonStyle(StopMarkModel stop)
	{
		return $"background-color: {toCssColor(stop.Color)};";
	}

	/// <summary>
	/// Inserts a stop at the midpoint of the widest gap, taking the lower neighbour's color. For
	/// stops at 0, 30 and 100, the gaps are 30 and 70, so the new stop goes at 65 with the color of
	/// the stop at 30. With only one stop, the loop does not run, and the stop is duplicated at the
	/// same position.
	/// </summary>
	private void AddStop()
	{
		var ordered = OrderedStopMarks;

		if (ordered.Count == 0)
		{
			_stopMarks.Add(new StopMarkModel
			{
				Color = Color.Black,
				PercentagePosition = 0
			});

			return;
		}

		var first = ordered[0];
		var last = ordered[^1];
		var maxGap = double.MinValue;

		for (var i = 0; i < ordered.Count - 1; i++)
		{
			var gap = ordered[i + 1].PercentagePosition - ordered[i].PercentagePosition;

			// Using <= keeps the first of several equal gaps.
			if (gap <= maxGap)
				continue;

			maxGap = gap;
			first = ordered[i];
			last = ordered[i + 1];
		}

		_stopMarks.Add(new StopMarkModel
		{
			Color = first.Color,
			PercentagePosition = clamp((first.PercentagePosition + last.PercentagePosition) / 2, 0, 100)
		});
	}

	private void RemoveStop(StopMarkModel stop)
	{
		// Keeps at least two stops, so CanApply stays true.
		if (_stopMarks.Count <= 2)
			return;

		_stopMarks.Remove(stop);
	}

	/// <summary>
	/// The unit is "px" when the value ends in px (any case), and "%" otherwise. The number is
	/// tried in invariant culture first, then in the current culture, and falls back to 10. For
	/// example, "250px" gives (250, "px"), and "0%" gives (1, "%") after clamping to 1–1000.
	/// </summary>
	private static (double Value, string Unit) parseSize(string value)
	{
		value = value.Trim();

		var unit = value.EndsWithNoCase("px") ? "px" : "%";
		var raw = value.Substring(0, Math.Max(0, value.Length - unit.Length));

		if (!double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
			&& !double.TryParse(raw, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
		{
			number = 10;
		}

		return (clamp(number, 1, 1000), unit);
	}

	/// <summary>
	/// Returns null both for blank input and for input the helper fails to convert.
	/// </summary>
	private static Color? parseColor(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
			return null;

		try
		{
			return ColorConvertingHelper.Instance.ConvertHtmlColorToColor(value);
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Fully opaque colors use the helper's HTML form, or rgb() if that is null. Otherwise, alpha
	/// is written as a fraction, so A = 128 gives 0.502.
	/// </summary>
	private static string toCssColor(Color color)
	{
		if (color.A >= 255)
			return ColorConvertingHelper.Instance.ConvertColorToHtmlColor(color)
				?? FormattableString.Invariant($"rgb({color.R}, {color.G}, {color.B})");

		return FormattableString.Invariant($"rgba({color.R}, {color.G}, {color.B}, {color.A / 255d:0.###})");
	}

	private static string formatSize(double value)
	{
		return clamp(value, 1, 1000).ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Modulo 361 maps to 0–360: -10 becomes 351, and 361 becomes 0.
	/// </summary>
	private static int normalizeAngle(int value)
	{
		value %= 361;

		return value < 0 ? value + 361 : value;
	}

	/// <summary>
	/// Both bounds are inclusive.
	/// </summary>
	private static double clamp(double value, double lower, double upper)
	{
		if (value < lower)
			return lower;

		if (value > upper)
			return upper;

		return value;
	}

	#endregion

	#region Sub-classes

	/// <summary>
	/// Each instance gets its own Id. Since no equality is overridden, RemoveStop removes exactly
	/// the instance passed in.
	/// </summary>
	private sealed class StopMarkModel
	{
		public Guid Id { get; } = Guid.NewGuid();

		public Color Color { get; set; }

		public double PercentagePosition { get; set; }
	}

	#endregion
}
