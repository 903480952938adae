/*
 * Lets the user edit a web project's Open Graph title, description and image object id, and writes
 * them back to the project. On the first parameter set, checkFillModel reads the project's current
 * values through OpenGraphHelper. It keeps one result as the baseline in _initialValues and loads
 * a second result into three private properties, whose setters call updateUi whenever a value
 * really changes. BuildRenderTree binds a text box, a memo and an image picker to those
 * properties, and shows a reset button while any of them is non-empty. StoreModel compares each
 * field with the baseline through checkSetMod, sets DidChangeSomething, and writes all three
 * values back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

using DevExpress.Blazor;

#nullable enable

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

/// <summary>
/// Edits the project's Open Graph values in private fields rather than in Model, and saves them
/// only when StoreModel is called.
/// </summary>
public sealed class ConfigureWebProjectOpenGraphComponent
	: RalvenorComponentBase
{
	#region Component Parameters

	/// <summary>
	/// Rendering produces nothing while this is null; the edited values come from the project, not
	/// from this model.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentModel Model
		{ get; set; }

	[Parameter]
	public ConfigureWebProjectComponentResult ModalResults
		{ get; set; }

	#endregion

	#region Public Properties

	/// <summary>
	/// Gets a value indicating whether the instance has changed something after <see cref="StoreModel"/> had been called.
	/// </summary>
	public bool DidChangeSomething
		{ get; private set; }
	
	#endregion

	#region Private Properties

	/// <summary>
	/// Backing fields for the three properties below; they are written only through those setters,
	/// so updateUi runs on every real change.
	/// </summary>
	private string? ___openGraphTitle;
	private string? ___openGraphDescription;
	private string? ___openGraphImageOid;

	/// <summary>
	/// The setter compares with the stored string first, so assigning an equal value (including
	/// null over null) skips the reset-button recalculation.
	/// </summary>
	private string? openGraphTitle
		{
		get => ___openGraphTitle;
		set
		{
			if (___openGraphTitle != value)
			{
				___openGraphTitle = value;
				
				updateUi();
				}
			}
		}

	private string? openGraphDescription
	{
		get => ___openGraphDescription;
		set
		{
			if (___openGraphDescription != value)
			{
				___openGraphDescription = value;

				updateUi();
			}
		}
	}
	
	/// <summary>
	/// Holds the object id chosen in ImageEnterComponent; Reset sets it to null, while the two text
	/// fields are reset to empty strings.
	/// </summary>
	private string? openGraphImageOid
	{
		get => ___openGraphImageOid;
		set
		{
			if (___openGraphImageOid != value)
			{
				___openGraphImageOid = value;

				updateUi();
			}
		}
	}
	
	/// <summary>
	/// Gets the injected context.
	/// </summary>
	[Inject]
	private MainFormContext Context
		{ get; set; }

	#endregion

	#region Private Methods

	/// <summary>
	/// The button shows when at least one field has text. For example, title "", description null
	/// and image "abc" give true; the values left by Reset give false.
	/// </summary>
	private void updateUi()
	{
		buttonResetVisible = !String.IsNullOrEmpty(openGraphTitle) || !String.IsNullOrEmpty(openGraphDescription) || !String.IsNullOrEmpty(openGraphImageOid);
	}
	
	#endregion

	#region Implementation of ZetaComponentBase

	/// <summary>
	/// Runs before any values are loaded, so all fields are still null and the first render has no
	/// reset button.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		updateUi();

		await base.OnInitializedAsync();
	}

	/// <summary>
	/// The base call runs first, then the one-time load; later parameter updates return early in
	/// checkFillModel and keep the user's edits.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	/// <summary>
	/// Set on the first call to checkFillModel, so project values are loaded once per component
	/// instance.
	/// </summary>
	private bool _modelFilled;

	private void checkFillModel()
	{
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;

		var webProject =
			MainHost.Instance
				.Project;

		updateUi();

		var model =
			Model;

		// Baseline that StoreModel compares against; a separate GetValues call supplies the values
		// shown in the edit fields.
		_initialValues = new OpenGraphHelper(MainHost.Instance.Project)
			.GetValues();

		var valuesModel = new OpenGraphHelper(MainHost.Instance.Project)
			.GetValues();

		// Each assignment goes through its setter, so updateUi runs again after the loaded values
		// arrive.
		this.openGraphTitle = valuesModel.Title;
		this.openGraphDescription = valuesModel.Description;
		this.openGraphImageOid = valuesModel.ImageOid;
	}

	#endregion

	#region Custom Instance Methods

	/// <summary>
	/// Always writes all three values to the project; the flag only reports whether any of them
	/// differs from the baseline. Title and description are trimmed before the comparison, but the
	/// image id is not. For example, baseline "Home" and edited "Home " compare equal after
	/// trimming, so no change is flagged.
	/// </summary>
	public void StoreModel()
	{
		var webProject =
			MainHost.Instance
				.Project;

		var model =
			Model;

		// Must be cleared here, because checkSetMod only ever sets it to true.
		this.DidChangeSomething = false;

		var newValues =
			new OpenGraphValuesModel()
			{
				Title = checkSetMod(_initialValues?.Title, openGraphTitle?.Trim()),
				Description = checkSetMod(_initialValues?.Description, openGraphDescription?.Trim()),
				ImageOid = checkSetMod(_initialValues?.ImageOid, openGraphImageOid),
			};

		new OpenGraphHelper(MainHost.Instance.Project)
			.SetValues(newValues);
	}

	/// <summary>
	/// Always returns nev, or default when both values are null. It flags a change when exactly one
	/// value is null, or when both are set and Equals is false. For example, cur null and nev ""
	/// count as a change.
	/// </summary>
	private T? checkSetMod<T>(
		T? cur,
		T? nev)
	{
		if (cur == null && nev == null)
		{
			return default(T);
		}

		if (cur == null || nev == null)
		{
			this.DidChangeSomething = true;

			return nev;
		}

		if (!cur.Equals(nev))
		{
			this.DidChangeSomething = true;
		}

		return nev;
	}

	public void CheckIsValid(
		ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Sequence numbers are fixed per call site; the reset-button block keeps 48–54 whether or not
	/// it is emitted, which Blazor's diffing relies on.
	/// </summary>
	protected override void BuildRenderTree(
		RenderTreeBuilder builder)
	{
		if (Model == null)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-3");
		builder.AddMarkupContent(2, "\n        Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. ");
		builder.OpenElement(3, "i");
		builder.AddAttribute(4, "class", "ps-1 text-info bi bi-info-circle zp-info-icon");
		builder.AddAttribute(5, "title", "Weitere Informationen");
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MoreInfo));
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "pb-3");
		builder.OpenElement(9, "div");
		builder.AddAttribute(10, "class", "d-flex align-items-center zp-form-control");
		builder.OpenComponent<DxTextBox>(11);
		builder.AddComponentParameter(12, "NullText", "");
		builder.AddComponentParameter(13, "CssClass", "flex-grow-1 w-100");
		builder.AddComponentParameter(14, "Text", openGraphTitle);
		// Assigns through the property, so updateUi runs and the next render can show or hide the
		// reset button.
		builder.AddComponentParameter(15, "TextChanged", EventCallback.Factory.Create<string>(this, value => openGraphTitle = value));
		builder.AddComponentParameter(16, "TextExpression", (Expression<Func<string?>>)(() => openGraphTitle));
		builder.CloseComponent();
		builder.AddMarkupContent(17, "\n            ");
		// Receives the current title on each render; the description's indicator below uses the
		// MetaDescription counting type instead.
		builder.OpenComponent<TextLengthIndicatorComponent>(18);
		builder.AddComponentParameter(19, "CssClass", "zp-text-length-icon");
		builder.AddComponentParameter(20, "TextToMonitor", openGraphTitle);
		builder.AddComponentParameter(21, "CountingType", TextLengthIndicatorCountingType.Title);
		builder.CloseComponent();
		builder.AddMarkupContent(22, "\n            ");
		builder.AddMarkupContent(23, "<label>Titel</label>");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "pb-3");
		builder.OpenElement(26, "div");
		builder.AddAttribute(27, "class", "d-flex align-items-center zp-form-control");
		builder.OpenComponent<DxMemo>(28);
		builder.AddComponentParameter(29, "NullText", "");
		builder.AddComponentParameter(30, "Rows", 3);
		builder.AddComponentParameter(31, "CssClass", "flex-grow-1 w-100");
		builder.AddComponentParameter(32, "Text", openGraphDescription);
		builder.AddComponentParameter(33, "TextChanged", EventCallback.Factory.Create<string>(this, value => openGraphDescription = value));
		builder.AddComponentParameter(34, "TextExpression", (Expression<Func<string?>>)(() => openGraphDescription));
		builder.CloseComponent();
		builder.AddMarkupContent(35, "\n            ");
		builder.OpenComponent<TextLengthIndicatorComponent>(36);
		builder.AddComponentParameter(37, "CssClass", "zp-text-length-icon");
		builder.AddComponentParameter(38, "TextToMonitor", openGraphDescription);
		builder.AddComponentParameter(39, "CountingType", TextLengthIndicatorCountingType.MetaDescription);
		builder.CloseComponent();
		builder.AddMarkupContent(40, "\n            ");
		builder.AddMarkupContent(41, "<label>Beschreibung</label>");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(42, "div");
		builder.AddAttribute(43, "class", "pb-3");
		builder.AddMarkupContent(44, "<label>Bild</label>\n        ");
		builder.OpenComponent<ImageEnterComponent>(45);
		builder.AddComponentParameter(46, "ImageObjectId", openGraphImageOid);
		builder.AddComponentParameter(47, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, value => openGraphImageOid = value));
		builder.CloseComponent();
		builder.CloseElement();

		// The flag is computed by updateUi, not by this method.
		if (buttonResetVisible)
		{
			builder.OpenElement(48, "div");
			builder.AddAttribute(49, "class", "d-flex justify-content-end");
			builder.OpenElement(50, "a");
			builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
			builder.AddAttribute(52, "title", "Zurücksetzen auf globale Werte");
			builder.AddAttribute(53, "class", "btn btn-outline-secondary");
			builder.AddMarkupContent(54, "<i class=\"bi bi-arrow-counterclockwise zp-btn-only-icon\"></i>");
			builder.CloseElement();
			builder.CloseElement();
		}
	}

	#endregion

	/// <summary>
	/// Queues the online command on IdleQueueProcessor instead of running it inside the click
	/// handler; the first argument labels the queued item.
	/// </summary>
	private void MoreInfo()
	{
		MainHost.Instance
			.IdleQueueProcessor
			.Add(
				"Online-Command 'OpenGraph'.",
				() =>
				{
					MainHost.Instance
						.ExecuteOnlineCommand("OpenGraph");
				});
	}

	private bool buttonResetVisible;

	/// <summary>
	/// Stays null until checkFillModel runs; StoreModel's ?. then treats every baseline value as
	/// null.
	/// </summary>
	private OpenGraphValuesModel? _initialValues;
	
	/// <summary>
	/// Clears only the edit fields; the project changes when StoreModel runs. The final updateUi
	/// call also covers the case where every setter skipped because its value was already equal.
	/// </summary>
	private void Reset()
	{
		this.openGraphTitle = string.Empty;
		this.openGraphDescription = string.Empty;
		this.openGraphImageOid = null;

		updateUi();
	}
}
