/*
 * A Blazor modal edits a simple CSS background: an image, a size, a position, repeat flags and a
 * fixed attachment. It reports each edit to an optional live callback while the dialog is open. On
 * the first parameter set, FillFromModel parses the initial model's CSS strings into numeric
 * fields and units. UI edits go through the property setters and setLiveValue, which queue a
 * notification carrying a model rebuilt by BuildModel. OK closes the modal with that rebuilt
 * model. Cancel, or closing the popup another way, first sends the initial value back if any live
 * notification went out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple.Modal;

public sealed class CssBackgroundImageSelectSimpleSelectionComponent : RalvenorComponentBase
{
	/// <summary>
	/// SizeModeCustom's value "size" only identifies the combobox choice; buildSize writes the
	/// numbers and units instead of this word, while cover and contain are written as they are.
	/// </summary>
	private const string SizeModeCover = "cover";
	private const string SizeModeContain = "contain";
	private const string SizeModeCustom = "size";
	private const string UnitAuto = "auto";

	/// <summary>
	/// Only the size units offer "auto"; parseNumberUnit still recognises PositionUnits plus "auto"
	/// as suffixes for both sizes and positions.
	/// </summary>
	private static readonly string[] SizeUnits = { "px", "%", "em", "auto" };
	private static readonly string[] PositionUnits = { "px", "%", "em" };

	/// <summary>
	/// The option values equal the size mode constants, so the combobox value can be stored
	/// directly in SizeMode.
	/// </summary>
	private static readonly OptionItem[] SizeModeOptions =
	{
		new OptionItem("cover", "Cover"),
		new OptionItem("contain", "Contain"),
		new OptionItem("size", "Größe")
	};

	/// <summary>
	/// The coordinates are percentages; buildPosition writes the 0/50/100 pairs as keywords, so a
	/// preset is saved as, for example, "right top".
	/// </summary>
	private static readonly PositionPreset[] PositionPresets =
	{
		new PositionPreset(0, 0, "Links oben", "bi bi-arrow-up-left"),
		new PositionPreset(50, 0, "Oben", "bi bi-arrow-up"),
		new PositionPreset(100, 0, "Rechts oben", "bi bi-arrow-up-right"),
		new PositionPreset(0, 50, "Links", "bi bi-arrow-left"),
		new PositionPreset(50, 50, "Zentriert", "bi bi-record-circle"),
		new PositionPreset(100, 50, "Rechts", "bi bi-arrow-right"),
		new PositionPreset(0, 100, "Links unten", "bi bi-arrow-down-left"),
		new PositionPreset(50, 100, "Unten", "bi bi-arrow-down"),
		new PositionPreset(100, 100, "Rechts unten", "bi bi-arrow-down-right")
	};

	/// <summary>
	/// This is the hosting modal instance, used to close with OK or to cancel.
	/// </summary>
	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;
	[Inject] MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Supplies InitialValue for the first fill and the optional LiveValueChanged callback.
	/// </summary>
	[Parameter] public CssBackgroundImageSelectSimpleSelectionComponentInformation Information { get; set; } = null!;

	/// <summary>
	/// Makes FillFromModel run only once, so later parameter sets keep the user's edits; it also
	/// holds back live notifications until the fields are filled.
	/// </summary>
	private bool _didInitiallyFill;
	/// <summary>
	/// Set before closing through OK or Cancel, so the popup's Closed event does not run the cancel
	/// path a second time.
	/// </summary>
	private bool _didClose;

	/// <summary>
	/// Holds the object ID string built by WebHelper; null or whitespace means no image.
	/// </summary>
	private string? _imageObjectId;

	/// <summary>
	/// The defaults give "cover" with a custom size of 100% 100% and a centred position, and they
	/// are also what a null initial model yields.
	/// </summary>
	private string _sizeMode = SizeModeCover;
	private double _sizeX = 100;
	private double _sizeY = 100;
	private string _sizeXUnit = "%";
	private string _sizeYUnit = "%";

	private double _positionX = 50;
	private double _positionY = 50;
	private string _positionXUnit = "%";
	private string _positionYUnit = "%";

	private bool _repeatX;
	private bool _repeatY;
	private bool _fixed;
	/// <summary>
	/// Becomes true once any live value has been sent; only then does cancelling send the initial
	/// value back.
	/// </summary>
	private bool _didNotifyLiveValueChanged;
	/// <summary>
	/// Created in OnInitialized, which runs before OnParametersSetAsync; isBusy still null-checks
	/// it.
	/// </summary>
	private ShellInlineProgressState inlineProgress = null!;

	private bool HasImage => !string.IsNullOrWhiteSpace(_imageObjectId);
	private bool isBusy => inlineProgress?.IsRunning ?? false;

	private string SelectedImageName => getImageAsset()?.Name ?? "Kein Bild";

	/// <summary>
	/// All editable properties write through setLiveValue so that bindings send notifications; the
	/// Fill methods write the fields directly, which sends none.
	/// </summary>
	private string SizeMode
	{
		get => _sizeMode;
		set => setLiveValue(ref _sizeMode, value);
	}

	private double SizeX
	{
		get => _sizeX;
		set => setLiveValue(ref _sizeX, value);
	}

	private double SizeY
	{
		get => _sizeY;
		set => setLiveValue(ref _sizeY, value);
	}

	private string SizeXUnit
	{
		get => _sizeXUnit;
		set => setLiveValue(ref _sizeXUnit, value);
	}

	private string SizeYUnit
	{
		get => _sizeYUnit;
		set => setLiveValue(ref _sizeYUnit, value);
	}

	private double PositionX
	{
		get => _positionX;
		set => setLiveValue(ref _positionX, value);
	}

	private double PositionY
	{
		get => _positionY;
		set => setLiveValue(ref _positionY, value);
	}

	private string PositionXUnit
	{
		get => _positionXUnit;
		set => setLiveValue(ref _positionXUnit, value);
	}

	private string PositionYUnit
	{
		get => _positionYUnit;
		set => setLiveValue(ref _positionYUnit, value);
	}

	private bool RepeatX
	{
		get => _repeatX;
		set => setLiveValue(ref _repeatX, value);
	}

	private bool RepeatY
	{
		get => _repeatY;
		set => setLiveValue(ref _repeatY, value);
	}

	private bool Fixed
	{
		get => _fixed;
		set => setLiveValue(ref _fixed, value);
	}

	/// <summary>
	/// Builds a fresh model on each read, and the body reads it twice per render (style and title);
	/// a null or blank CSS string becomes an empty style.
	/// </summary>
	private string PreviewStyle
	{
		get
		{
			CssBackgroundImageSelectSimpleModel model = BuildModel();
			string? imageStyle = model.AsString(MainHost.Instance.Project, MakeGetFileUrl);
			if (!string.IsNullOrWhiteSpace(imageStyle))
			{
				return imageStyle;
			}

			return string.Empty;
		}
	}

	/// <summary>
	/// Fills the fields only on the first parameter set, so a parent re-render cannot reset what
	/// the user has edited.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		if (!_didInitiallyFill)
		{
			_didInitiallyFill = true;
			FillFromModel(Information.InitialValue);
		}

		await base.OnParametersSetAsync();
	}

	/// <summary>
	/// The progress state re-renders through InvokeAsync, so progress updates go through the
	/// component's dispatcher.
	/// </summary>
	protected override void OnInitialized()
	{
		base.OnInitialized();
		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	/// <summary>
	/// A null model gives no image, not fixed, no repeat, cover size and a centred position. Repeat
	/// "repeat" sets both flags; "repeat-x" sets only X. Attachment is matched to "fixed" without
	/// regard to case.
	/// </summary>
	private void FillFromModel(CssBackgroundImageSelectSimpleModel? model)
	{
		_imageObjectId = model?.ImageObjectID;
		_fixed = model?.Attachment.EqualsNoCase("fixed") == true;
		_repeatX = (model?.Repeat.ContainsNoCase("repeat-x") == true) || (model?.Repeat.EqualsNoCase("repeat") == true);
		_repeatY = (model?.Repeat.ContainsNoCase("repeat-y") == true) || (model?.Repeat.EqualsNoCase("repeat") == true);

		FillSize(model?.Size);
		FillPosition(model?.Position);
	}

	/// <summary>
	/// "contain" sets contain, and null, blank or "cover" set cover; both leave the numeric size
	/// fields as they are. Anything else becomes custom: "200px auto" gives (200, px) and (100,
	/// auto), and a single "50%" gets "auto" as its second part.
	/// </summary>
	private void FillSize(string? size)
	{
		if (string.Equals(size, SizeModeContain, StringComparison.OrdinalIgnoreCase))
		{
			_sizeMode = SizeModeContain;
			return;
		}

		if (string.IsNullOrWhiteSpace(size) || string.Equals(size, SizeModeCover, StringComparison.OrdinalIgnoreCase))
		{
			_sizeMode = SizeModeCover;
			return;
		}

		_sizeMode = SizeModeCustom;

		string[] parts = splitCssPair(size, UnitAuto);
		(_sizeX, _sizeXUnit) = parseNumberUnit(parts[0], UnitAuto, 100);
		(_sizeY, _sizeYUnit) = parseNumberUnit(parts[1], UnitAuto, 100);
	}

	/// <summary>
	/// A missing value becomes "center center", which gives 50%/50%. "right 20px" gives (100, %)
	/// and (20, px); a lone "left" gets "center" for Y.
	/// </summary>
	private void FillPosition(string? position)
	{
		string[] parts = splitCssPair(position, "center");
		(_positionX, _positionXUnit) = parsePositionPart(parts[0], isX: true);
		(_positionY, _positionYUnit) = parsePositionPart(parts[1], isX: false);
	}

	/// <summary>
	/// Ignored while an import is running. The live value is not restored, because OK keeps the
	/// edits; the result carries a freshly built model.
	/// </summary>
	private async Task HidePopupOK()
	{
		if (isBusy)
		{
			return;
		}
		_didClose = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(new CssBackgroundImageSelectSimpleSelectionComponentResult() { ClosedWithOK = true, Value = BuildModel() }));
	}

	/// <summary>
	/// The host receives the initial value again before the modal cancels, so the live preview
	/// outside ends up unchanged.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (isBusy)
		{
			return;
		}
		_didClose = true;
		await restoreLiveValueIfNeeded();
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles closes that did not come from the buttons, such as the close button or Escape, and
	/// treats them as Cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!_didClose)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Attachment is null unless fixed, and Repeat is always a keyword, "no-repeat" when neither
	/// flag is set.
	/// </summary>
	private CssBackgroundImageSelectSimpleModel BuildModel()
	{
		return new CssBackgroundImageSelectSimpleModel()
		{
			ImageObjectID = _imageObjectId,
			Attachment = _fixed ? "fixed" : null,
			Repeat = buildRepeat(),
			Size = buildSize(),
			Position = buildPosition()
		};
	}

	/// <summary>
	/// Runs the image import with RunLocalProgressAsync as its progress runner. A null result
	/// leaves the current image. This path awaits the notification directly rather than queuing it.
	/// </summary>
	private async Task SelectImage()
	{
		var selectedAsset = await GenericSelectionComponentHelper.QuickImportImageNew(Modal, true, null, RunLocalProgressAsync);
		if (selectedAsset != null)
		{
			_imageObjectId = WebHelper.BuildObjectIDString(selectedAsset.ObjectID, ObjectType.Image);
			await notifyLiveValueChanged();
		}
	}

	/// <summary>
	/// Clearing only drops the ID; size and position stay as they are.
	/// </summary>
	private void ClearImage()
	{
		_imageObjectId = null;
		queueLiveValueChanged();
	}

	private string GetPositionButtonCss(PositionPreset preset)
	{
		if (!isPositionPresetActive(preset))
		{
			return "btn btn-sm btn-outline-secondary";
		}

		return "btn btn-sm btn-primary";
	}

	/// <summary>
	/// Writes the fields directly, past setLiveValue's equality check, so clicking the active
	/// preset still queues a notification.
	/// </summary>
	private void SetPositionPreset(PositionPreset preset)
	{
		_positionX = preset.X;
		_positionY = preset.Y;
		_positionXUnit = "%";
		_positionYUnit = "%";
		queueLiveValueChanged();
	}

	/// <summary>
	/// A preset is active only when both units are % and both values are within 0.01 of it; 50.004%
	/// and 0% mark "Oben" active.
	/// </summary>
	private bool isPositionPresetActive(PositionPreset preset)
	{
		return _positionXUnit == "%"
			&& _positionYUnit == "%"
			&& Math.Abs(_positionX - preset.X) < 0.01
			&& Math.Abs(_positionY - preset.Y) < 0.01;
	}

	/// <summary>
	/// Returns null when no ID is set; otherwise the project's asset manager resolves the ID.
	/// </summary>
	private WebImageAsset? getImageAsset()
	{
		if (!string.IsNullOrWhiteSpace(_imageObjectId))
		{
			return MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(_imageObjectId);
		}

		return null;
	}

	/// <summary>
	/// Maps the asset's original file to a preview web server URL and turns backslashes into
	/// forward slashes for CSS; it returns null if the asset has no file path.
	/// </summary>
	private static string? MakeGetFileUrl(WebImageAsset imageAsset)
	{
		string? imagePath = imageAsset.GetFilePath(ImageFileVersion1.Original);
		FileInfo? fileInfo = imagePath == null ? null : new FileInfo(imagePath);
		string? result = (fileInfo == null) ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fileInfo);
		return result?.Replace('\\', '/');
	}

	/// <summary>
	/// Maps the two flags to the four CSS repeat keywords; both set gives "repeat", not "repeat-x
	/// repeat-y".
	/// </summary>
	private string buildRepeat()
	{
		if (_repeatX && _repeatY)
		{
			return "repeat";
		}

		if (_repeatX)
		{
			return "repeat-x";
		}

		if (_repeatY)
		{
			return "repeat-y";
		}

		return "no-repeat";
	}

	/// <summary>
	/// A custom size with 200 px and auto gives "200px auto"; an "auto" unit drops its number.
	/// </summary>
	private string buildSize()
	{
		return _sizeMode switch
		{
			SizeModeCover => SizeModeCover,
			SizeModeContain => SizeModeContain,
			_ => formatNumberUnit(_sizeX, _sizeXUnit) + " " + formatNumberUnit(_sizeY, _sizeYUnit)
		};
	}

	/// <summary>
	/// Keywords are used only when both units are % and both values are exactly 0, 50 or 100: 100%
	/// and 0% give "right top", while 100% and 20% give "100% 20%".
	/// </summary>
	private string buildPosition()
	{
		string x = formatNumberUnit(_positionX, _positionXUnit);
		string y = formatNumberUnit(_positionY, _positionYUnit);

		if (_positionXUnit == "%" && _positionYUnit == "%")
		{
			// Constant patterns on a double compare for exact equality, so 50.001 falls to null
			// and the numeric form is used.
			string? px = _positionX switch
			{
				0 => "left",
				50 => "center",
				100 => "right",
				_ => null
			};
			string? py = _positionY switch
			{
				0 => "top",
				50 => "center",
				100 => "bottom",
				_ => null
			};

			if (px != null && py != null)
			{
				return px + " " + py;
			}
		}

		return x + " " + y;
	}

	/// <summary>
	/// Splits on spaces, drops empty entries and pads with the default to two parts; parts beyond
	/// the second are ignored. For example, "" with "center" gives ["center", "center"].
	/// </summary>
	private static string[] splitCssPair(string? value, string defaultValue)
	{
		List<string> parts = (value ?? string.Empty).Split(' ', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).ToList();
		while (parts.Count < 2)
		{
			parts.Add(defaultValue);
		}
		return new string[] { parts[0], parts[1] };
	}

	/// <summary>
	/// The keywords are case-sensitive here. "top" and "left" give 0% on either axis; "right" only
	/// counts for X and "bottom" only for Y, so "bottom" as X goes to parseNumberUnit and comes
	/// back as (50, %).
	/// </summary>
	private static (double Number, string Unit) parsePositionPart(string value, bool isX)
	{
		switch (value)
		{
			case "left":
				return (0, "%");
			case "right" when isX:
				return (100, "%");
			case "top":
				return (0, "%");
			case "bottom" when !isX:
				return (100, "%");
			case "center":
				return (50, "%");
			default:
				return parseNumberUnit(value, "%", 50);
		}
	}

	/// <summary>
	/// Any-case "auto" gives the default number with unit auto. Otherwise the longest matching
	/// suffix is taken in lower-case form from the list, so "10PX" gives (10, px). The number is
	/// tried in the invariant culture first, then the current culture; if both fail, the default
	/// number is returned with the detected unit.
	/// </summary>
	private static (double Number, string Unit) parseNumberUnit(string value, string defaultUnit, double defaultNumber)
	{
		value = value.Trim();

		if (value.EqualsNoCase(UnitAuto))
		{
			return (defaultNumber, UnitAuto);
		}

		string unit = PositionUnits.Concat(new[] { UnitAuto }).OrderByDescending(u => u.Length).FirstOrDefault(u => value.EndsWithNoCase(u)) ?? defaultUnit;
		string numberText = value.Substring(0, Math.Max(0, value.Length - unit.Length));
		if (!double.TryParse(numberText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number) &&
			!double.TryParse(numberText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number))
		{
			return (defaultNumber, unit);
		}

		return (number, unit);
	}

	/// <summary>
	/// "auto" is written alone; other values use at most two decimals in the invariant culture, so
	/// 12.5 and "em" give "12.5em" and 100 and "%" give "100%".
	/// </summary>
	private static string formatNumberUnit(double value, string unit)
	{
		if (unit == UnitAuto)
		{
			return UnitAuto;
		}

		return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + unit;
	}

	private sealed record OptionItem(string Value, string Text);
	private sealed record PositionPreset(double X, double Y, string Title, string IconCssClass);

	/// <summary>
	/// Equal values return early, so a binding that echoes the same value sends no notification.
	/// </summary>
	private void setLiveValue<T>(ref T field, T value)
	{
		if (EqualityComparer<T>.Default.Equals(field, value))
		{
			return;
		}

		field = value;
		queueLiveValueChanged();
	}

	/// <summary>
	/// Does nothing before the initial fill or without a callback. The notification runs without
	/// being awaited, through InvokeAsync, so the setters stay synchronous; its exceptions go to
	/// the host's exception handler instead of being lost.
	/// </summary>
	private void queueLiveValueChanged()
	{
		if (!_didInitiallyFill || Information.LiveValueChanged == null)
		{
			return;
		}

		_ = InvokeAsync(async () =>
		{
			try
			{
				await notifyLiveValueChanged();
			}
			catch (Exception exception)
			{
				MainHost.Instance.NotifyAboutException(exception);
			}
		});
	}

	/// <summary>
	/// The callback receives Clone() of the model, not the instance this component built.
	/// </summary>
	private async Task notifyLiveValueChanged(CssBackgroundImageSelectSimpleModel? value = null)
	{
		if (Information.LiveValueChanged == null)
		{
			return;
		}

		_didNotifyLiveValueChanged = true;
		await Information.LiveValueChanged((value ?? BuildModel()).Clone());
	}

	/// <summary>
	/// Sends the initial value back only if something was sent before; the initial value may be
	/// null, and then null is sent.
	/// </summary>
	private async Task restoreLiveValueIfNeeded()
	{
		if (!_didNotifyLiveValueChanged)
		{
			return;
		}

		if (Information.LiveValueChanged == null)
		{
			return;
		}

		await Information.LiveValueChanged(Information.InitialValue?.Clone());
	}

	/// <summary>
	/// While the action runs, isBusy is true: the body shows a spinner, and OK, Cancel, the close
	/// button and Escape are blocked.
	/// </summary>
	private async Task RunLocalProgressAsync(string text, Func<Task> action)
	{
		await inlineProgress.RunImmediateAsync(action, text);
	}

	/// <summary>
	/// The popup is always visible; the modal lifetime decides whether it is shown. Clicking
	/// outside never closes it, and its Closed event goes to OnPopupClosed.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", !isBusy);
		builder.AddComponentParameter(6, "MinWidth", "760px");
		builder.AddComponentParameter(7, "Width", "760px");
		builder.AddComponentParameter(8, "Height", "700px");
		builder.AddComponentParameter(9, "MinHeight", "640px");
		builder.AddComponentParameter(10, "MaxWidth", "min(96vw, 760px)");
		builder.AddComponentParameter(11, "MaxHeight", "min(96vh, 760px)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "CloseOnEscape", !isBusy);
		builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
		builder.AddComponentParameter(17, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(18, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, "Hintergrundbild")));
		builder.AddComponentParameter(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(20, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// The spinner replaces the whole form while progress is visible; the two branches use separate
	/// sequence numbers (2–6 and 10 upward), so the diff treats them as different content.
	/// </summary>
	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-css-bg-simple h-100 p-4");

		if (inlineProgress?.IsVisible == true)
		{
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "h-100 d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(4, "data-testid", "zp-css-background-image-loading");
			builder.OpenComponent<LoadingSpinner>(5);
			builder.AddComponentParameter(6, "AlternativeText", inlineProgress.Text);
			builder.CloseComponent();
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "zp-css-bg-simple__preview form-control");
			builder.AddAttribute(12, "style", PreviewStyle);
			builder.AddAttribute(13, "title", PreviewStyle);
			builder.CloseElement();

			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "zp-css-bg-simple__image-row");
			builder.AddMarkupContent(16, "<label>Bild</label>");

			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "text-truncate");
			builder.AddAttribute(19, "title", SelectedImageName);
			builder.AddContent(20, SelectedImageName);
			builder.CloseElement();

			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "zp-css-bg-simple__image-actions");

			builder.OpenElement(23, "button");
			builder.AddAttribute(24, "type", "button");
			builder.AddAttribute(25, "class", "btn btn-secondary");
			builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectImage));
			builder.AddContent(27, "Bild auswählen");
			builder.CloseElement();

			builder.OpenElement(28, "button");
			builder.AddAttribute(29, "type", "button");
			builder.AddAttribute(30, "class", "btn btn-outline-secondary");
			builder.AddAttribute(31, "disabled", !HasImage);
			builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearImage));
			builder.AddContent(33, "Bild entfernen");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "zp-css-bg-simple__content");

			// The regions give the helper methods their own sequence-number scope, so they can
			// start again at 0.
			builder.OpenRegion(42);
			renderSizeSection(builder);
			builder.CloseRegion();

			builder.OpenRegion(43);
			renderPositionSection(builder);
			builder.CloseRegion();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// The X/Y inputs appear only in custom mode, and each number is disabled while its unit is
	/// "auto"; the repeat and fixed checkboxes are always shown here.
	/// </summary>
	private void renderSizeSection(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "section");
		builder.AddMarkupContent(1, "<div class=\"zp-css-bg-simple__section-title\">Größe</div>");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "zp-css-bg-simple__field-row");
		builder.AddMarkupContent(4, "<label>Modus</label>");
		builder.OpenComponent<DxComboBox<OptionItem, string>>(5);
		builder.AddComponentParameter(6, "Data", SizeModeOptions);
		builder.AddComponentParameter(7, "TextFieldName", "Text");
		builder.AddComponentParameter(8, "ValueFieldName", "Value");
		builder.AddComponentParameter(9, "AllowUserInput", false);
		builder.AddComponentParameter(10, "CssClass", "w-100");
		builder.AddComponentParameter(11, "Value", SizeMode);
		builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SizeMode = value));
		builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<string>>)(() => SizeMode));
		builder.CloseComponent();
		builder.CloseElement();

		if (SizeMode == SizeModeCustom)
		{
			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "zp-css-bg-simple__number-row");
			builder.AddMarkupContent(16, "<label>X</label>");
			addNumberInput(builder, 17, "1", SizeXUnit == UnitAuto, SizeX, value => SizeX = value, () => SizeX);
			addUnitComboBox(builder, 18, SizeUnits, SizeXUnit, value => SizeXUnit = value, () => SizeXUnit);
			builder.CloseElement();

			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "class", "zp-css-bg-simple__number-row");
			builder.AddMarkupContent(21, "<label>Y</label>");
			addNumberInput(builder, 22, "1", SizeYUnit == UnitAuto, SizeY, value => SizeY = value, () => SizeY);
			addUnitComboBox(builder, 23, SizeUnits, SizeYUnit, value => SizeYUnit = value, () => SizeYUnit);
			builder.CloseElement();
		}

		builder.OpenElement(30, "div");
		builder.AddAttribute(31, "class", "zp-css-bg-simple__checks");
		addCheckBox(builder, 32, RepeatX, value => RepeatX = value, () => RepeatX, "Horizontal wiederholen");
		addCheckBox(builder, 33, RepeatY, value => RepeatY = value, () => RepeatY, "Vertikal wiederholen");
		addCheckBox(builder, 34, Fixed, value => Fixed = value, () => Fixed, "Beim Scrollen fixieren");
		builder.CloseElement();

		builder.CloseElement();
	}

	private void renderPositionSection(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "section");
		builder.AddMarkupContent(1, "<div class=\"zp-css-bg-simple__section-title\">Position</div>");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "zp-css-bg-simple__position-grid");
		// Each preset button reuses the same sequence numbers and has no key, so the buttons are
		// matched by their position in the grid.
		foreach (PositionPreset preset in PositionPresets)
		{
			builder.OpenElement(4, "button");
			builder.AddAttribute(5, "type", "button");
			builder.AddAttribute(6, "class", GetPositionButtonCss(preset));
			builder.AddAttribute(7, "title", preset.Title);
			builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetPositionPreset(preset)));
			builder.OpenElement(9, "i");
			builder.AddAttribute(10, "class", preset.IconCssClass);
			builder.CloseElement();
			builder.CloseElement();
		}
		builder.CloseElement();

		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "zp-css-bg-simple__number-row");
		builder.AddMarkupContent(13, "<label>X</label>");
		// Passing null leaves out the disabled attribute; min "-1000" allows negative position
		// offsets.
		addNumberInput(builder, 14, "-1000", null, PositionX, value => PositionX = value, () => PositionX);
		addUnitComboBox(builder, 15, PositionUnits, PositionXUnit, value => PositionXUnit = value, () => PositionXUnit);
		builder.CloseElement();

		builder.OpenElement(16, "div");
		builder.AddAttribute(17, "class", "zp-css-bg-simple__number-row");
		builder.AddMarkupContent(18, "<label>Y</label>");
		addNumberInput(builder, 19, "-1000", null, PositionY, value => PositionY = value, () => PositionY);
		addUnitComboBox(builder, 20, PositionUnits, PositionYUnit, value => PositionYUnit = value, () => PositionYUnit);
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// The buttons are disabled while busy, and the handlers check isBusy as well.
	/// </summary>
	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-grow-1 justify-content-end");

		builder.OpenElement(2, "button");
		builder.AddAttribute(3, "type", "button");
		builder.AddAttribute(4, "class", "btn btn-primary");
		builder.AddAttribute(5, "disabled", isBusy);
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupOK));
		builder.AddContent(7, "OK");
		builder.CloseElement();

		builder.OpenElement(8, "button");
		builder.AddAttribute(9, "type", "button");
		builder.AddAttribute(10, "class", "btn btn-secondary");
		builder.AddAttribute(11, "disabled", isBusy);
		builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(13, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Its own region lets several calls use the fixed sequence numbers 0–8. The disabled attribute
	/// is added only when a value is given, and the ValueExpression lets InputNumber identify the
	/// bound value.
	/// </summary>
	private void addNumberInput(RenderTreeBuilder builder, int sequence, string min, bool? disabled, double value, Action<double> setValue, Expression<Func<double>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<InputNumber<double>>(0);
		builder.AddAttribute(1, "class", "form-control");
		builder.AddAttribute(2, "min", min);
		builder.AddAttribute(3, "max", "1000");
		builder.AddAttribute(4, "step", "1");
		if (disabled != null)
		{
			builder.AddAttribute(5, "disabled", (object)disabled.Value);
		}
		builder.AddComponentParameter(6, "Value", value);
		builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<double>(this, setValue));
		builder.AddComponentParameter(8, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Without user input, only the listed units can be chosen.
	/// </summary>
	private void addUnitComboBox(RenderTreeBuilder builder, int sequence, string[] units, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxComboBox<string, string>>(0);
		builder.AddComponentParameter(1, "Data", units);
		builder.AddComponentParameter(2, "AllowUserInput", false);
		builder.AddComponentParameter(3, "CssClass", "w-100");
		builder.AddComponentParameter(4, "Value", value);
		builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
		builder.AddComponentParameter(6, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a single checkbox whose label is the given text, bound through Checked,
	/// CheckedChanged and CheckedExpression.
	/// </summary>
	private void addCheckBox(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression, string text)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxCheckBox<bool>>(0);
		builder.AddComponentParameter(1, "CheckType", CheckType.Checkbox);
		builder.AddComponentParameter(2, "Checked", value);
		builder.AddComponentParameter(3, "CheckedChanged", EventCallback.Factory.Create<bool>(this, setValue));
		builder.AddComponentParameter(4, "CheckedExpression", valueExpression);
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
		builder.CloseComponent();
		builder.CloseRegion();
	}
}
