/*
 * Runs one editing session of a layout designer. Edits go to a duplicate of the web project and to
 * working copies of a layout and a variant. Each change regenerates an HTML preview that is served
 * over HTTP, and SaveCore copies the work back while CancelCore restores it. Public operations run
 * one at a time through a one-slot semaphore, are skipped once the session is disposed, and raise
 * StateChanged when the busy flag flips. InitializeAsync must run first: it creates the editing
 * context, fills Layouts, Variants and Categories, and renders the first preview. A value change
 * takes this path: SetValueCoreAsync calls EnsureEditableVariant, stores the value, reloads the
 * lists, then calls RefreshPreviewAsync, and Dispose later deletes the per-session preview folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.LayoutDesigner.Main;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver;
using NorvoFen.Main.Layout.LayoutDesigner.UI.AssetSelection;
using NorvoFen.Main.Preview.UI;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Webserver;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Preview;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Shop.SingleRendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.ExtensionMethods;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;

/// <summary>
/// Owns a preview folder, temporary font registrations and the editing context, and releases them
/// only in DisposeCore, so every session must be disposed.
/// </summary>
public sealed class LayoutDesignerWorkspaceSession : IDisposable
{
	/// <summary>
	/// The project as passed in, which edits never change. SaveCore writes the font history into
	/// it, DisposeCore passes it to the web fonts close handler, and the shop database lookup reads
	/// its preview and output folders.
	/// </summary>
	private readonly WebProject _originalWebProject;
	/// <summary>
	/// Falls back to the project's default layout; if that is null too, InitializeAsync throws.
	/// </summary>
	private readonly RuntimeBusinessLogic.Layouts.Core.Layout? _originalLayout;
	private readonly LayoutVariant? _originalVariant;
	/// <summary>
	/// Per-session root under the Apache preview base. Each RefreshPreviewAsync creates a GUID
	/// subfolder in it, and DisposeCore deletes the whole tree.
	/// </summary>
	private readonly DirectoryInfo _previewOutputBaseFolderPath;
	private readonly LayoutPreviewWebServer _previewWebServer = new();
	/// <summary>
	/// In-memory copy of the project's webFontsHistory value. InitializeAsync fills it and only
	/// SaveCore writes it back, so fonts picked before a cancel never reach the project settings.
	/// </summary>
	private readonly Zeta.VoyagerLibrary.Core.Tools.Storage.PersistentInMemoryPairStorage _webFontUsageStorage = new();
	/// <summary>
	/// Allows one holder at a time. Every public edit operation and Dispose take it, so edits never
	/// overlap each other or the cleanup.
	/// </summary>
	private readonly SemaphoreSlim _sessionOperationSemaphore = new(1, 1);
	/// <summary>
	/// Resolved once from the duplicate's output settings and handed to the preview web server on
	/// each refresh.
	/// </summary>
	private readonly string _webOutputMediaFolder;

	/// <summary>
	/// Raised by each preview request and by PrepareForClose. A request publishes its URL, error or
	/// idle state only while its own number is still the latest, so older or superseded requests
	/// drop their results.
	/// </summary>
	private int _previewRequestNumber;
	private bool _disposed;
	/// <summary>
	/// Set by PrepareForClose; after it is set, RefreshPreviewAsync returns at once.
	/// </summary>
	private bool _isClosingRequested;
	/// <summary>
	/// Set by SaveCore or CancelCore, so a cancel after a save or after another cancel does
	/// nothing.
	/// </summary>
	private bool _savedOrCancelled;

	/// <summary>
	/// These lists stay empty until InitializeAsync; ReloadLayouts, ReloadVariants and
	/// ReloadCategories replace them as whole arrays.
	/// </summary>
	public IReadOnlyList<LayoutDesignerLayoutViewModel> Layouts { get; private set; } = Array.Empty<LayoutDesignerLayoutViewModel>();
	public IReadOnlyList<LayoutDesignerVariantViewModel> Variants { get; private set; } = Array.Empty<LayoutDesignerVariantViewModel>();
	public IReadOnlyList<LayoutDesignerCategoryViewModel> Categories { get; private set; } = Array.Empty<LayoutDesignerCategoryViewModel>();

	public LayoutDesignerWorkspaceSession(LayoutDesignerWorkspaceComponentParameters parameters)
	{
		_originalWebProject = parameters.WebProject;
		_originalLayout = parameters.Layout ?? RuntimeBusinessLogic.Layouts.Core.LayoutController.GetDefaultLayout(parameters.WebProject);
		_originalVariant = parameters.Variant;
		InitiallyExpandLayoutSelection = parameters.InitiallyExpandLayoutSelection;
		// Every settings change in this session (layout and variant folder names) lands on this
		// duplicate, not on _originalWebProject.
		WebProject = parameters.WebProject.SimpleDuplicate();
		DirectoryInfo basePath = LayoutDesignerPreviewPaths.ApachePreviewBaseFolderPath;
		// The folder name is "session-" plus the current ticks plus a GUID without hyphens, so two
		// sessions started in the same tick still get separate folders.
		_previewOutputBaseFolderPath = basePath.CombineDirectory($"session-{DateTime.Now.Ticks}-{Guid.NewGuid():N}").CheckCreate();
		_webOutputMediaFolder = WebProject.SettingsOutput.GetOutputMediaFolder(new StoreInformation(OutputFlavor.Web)).FullName;
	}

	public bool InitiallyExpandLayoutSelection { get; }
	public WebProject WebProject { get; }
	public LayoutEditingTemporaryContext? EditingContext { get; private set; }
	public bool ShowOldLayouts { get; private set; }
	public string? Filter { get; set; }
	public string? StatusText { get; private set; }
	public string? PreviewUrl { get; private set; }
	public string? PreviewError { get; private set; }
	public bool IsPreviewBusy { get; private set; }
	public bool IsBusy { get; private set; }
	public bool HasUnsavedChanges { get; private set; }
	/// <summary>
	/// Null until InitializeAsync has created the editing context.
	/// </summary>
	public RuntimeBusinessLogic.Layouts.Core.Layout? CurrentLayout => EditingContext?.WorkingCopyOfLayout?.Value;
	public LayoutVariant? CurrentVariant => EditingContext?.WorkingCopyOfVariant?.Value;
	/// <summary>
	/// False whenever there is no layout or variant, so the UI treats "nothing loaded" as
	/// read-only.
	/// </summary>
	public bool CanEditCurrentVariant => CurrentLayout is not null && CurrentVariant is not null && CurrentVariant.CanNormalUserEdit(CurrentLayout);

	/// <summary>
	/// NotifyStateChangedAsync awaits this when the busy flag flips and after a value change,
	/// before the preview starts.
	/// </summary>
	public event Func<Task>? StateChanged;

	/// <summary>
	/// Runs outside the semaphore, and calls after the first return early because EditingContext is
	/// already set.
	/// </summary>
	public async Task InitializeAsync()
	{
		if (EditingContext is not null)
			return;
		if (_originalLayout is null)
			throw new InvalidOperationException("Kein Layout vorhanden.");

		// Must come first, because CurrentLayout, CurrentVariant and all Reload methods read from
		// the working copies this creates.
		EditingContext = new LayoutEditingTemporaryContext(WebProject, _originalLayout, _originalVariant).Create();
		// Clears temporary font registrations before editing begins; DisposeCore clears them again
		// at the end.
		new TemporaryUsedFontsController(WebProject).RemoveAllFonts(true);
		// Copies the project's font history into session storage so the font pickers can read and
		// extend it without touching project settings.
		_webFontUsageStorage.PersistValue("webFontsHistory", WebProject.SettingsDynamic.RetrieveValue("webFontsHistory"));
		_previewWebServer.Initialize();
		// Layouts, then variants, then categories: each step reads the current selection that the
		// step before it set.
		ReloadLayouts();
		// selectCurrent keeps the variant passed in if the layout lists it, else falls back to the
		// first variant.
		ReloadVariants(selectCurrent: true);
		ReloadCategories();
		HasUnsavedChanges = false;
		StatusText = "Layout-Designer bereit.";
		await RefreshPreviewAsync();
	}

	public void ToggleOldLayouts()
	{
		ShowOldLayouts = !ShowOldLayouts;
		ReloadLayouts();
	}

	public void RefreshCategories()
	{
		ReloadCategories();
	}

	/// <summary>
	/// Does nothing if the folder name is not in Layouts (matched case-insensitively) or already
	/// names the current layout.
	/// </summary>
	public async Task SelectLayoutAsync(string folderName)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			LayoutDesignerLayoutViewModel? layoutView = Layouts.FirstOrDefault(l => l.FolderName.EqualsNoCase(folderName));
			RuntimeBusinessLogic.Layouts.Core.Layout? layout = layoutView?.Layout;
			if (layout is null || (CurrentLayout?.FolderNameIntelligent.EqualsNoCase(folderName) ?? false))
				return;

			// The license check runs before any download, so a layout the license does not cover
			// is never fetched.
			if (!HasUserSufficientLicenseForLayout(layout))
			{
				StatusText = "Die Lizenz reicht für dieses Layout nicht aus.";
				return;
			}
			// Ensures the layout is present locally, showing a progress panel through
			// RunModalInternalLongProgressAsync while it works.
			await LayoutDownloadUIController.CheckDownloadLayoutAsync(WebProject, layout, null, false, RunModalInternalLongProgressAsync);

			// Replaces the working layout with a fresh instance loaded from the chosen layout's
			// folder, keeping its scope.
			EditingContext!.WorkingCopyOfLayout.Value = new RuntimeBusinessLogic.Layouts.Core.Layout(layout.BaseFolderPath) { Scope = layout.Scope };
			WebProject.SettingsLayout.LayoutFolderName = layout.FolderNameIntelligent;
			ReloadLayouts();
			// selectFirst, because the previous variant belongs to the previous layout and cannot
			// be kept.
			ReloadVariants(selectFirst: true);
			ReloadCategories();
			StatusText = $"Layout „{layout.Name}“ ausgewählt.";
			await RefreshPreviewAsync();
		});
	}

	/// <summary>
	/// Ignores unknown folder names and the variant that is already current.
	/// </summary>
	public async Task SelectVariantAsync(string folderName)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			LayoutDesignerVariantViewModel? variantView = Variants.FirstOrDefault(v => v.FolderName.EqualsNoCase(folderName));
			LayoutVariant? variant = variantView?.Variant;
			if (variant is null || (CurrentVariant?.FolderNameIntelligent.EqualsNoCase(folderName) ?? false))
				return;

			// A variant stored under the automatic temporary folder is treated as Production
			// scope; RecordVariantAsync and ReloadVariants apply the same rule.
			EditingContext!.WorkingCopyOfVariant.Value =
				new LayoutVariant(variant.BaseFolderPath) { Scope = variant.BaseFolderPath.StartsWith(EditingContext.AutomaticVariantTemporaryFolderPath) ? RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Production : variant.Scope };
			WebProject.SettingsLayout.VariantFolderName = EditingContext.WorkingCopyOfVariant.Value.FolderNameIntelligent;
			ReloadVariants(selectCurrent: true);
			ReloadCategories();
			StatusText = $"Variante „{EditingContext.WorkingCopyOfVariant.Value.Name}“ ausgewählt.";
			await RefreshPreviewAsync();
		});
	}

	/// <summary>
	/// Stores a copy of the current variant as a new, unprotected, non-automatic variant.
	/// </summary>
	public async Task SaveVariantAsAsync(string name, string colorHtml)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			await RecordVariantAsync(name, colorHtml, isProtected: false, isAutomatic: false, "Variante gespeichert.");
		});
	}

	public async Task CopyVariantAsync(string name, string colorHtml)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			// The copy is marked protected only on a manufacturer installation.
			await RecordVariantAsync(name, colorHtml, isProtected: LicenseManager.Instance.IsManufacturerInstallation, isAutomatic: false, "Variante kopiert.");
		});
	}

	/// <summary>
	/// Renames the current editable variant and applies the new color. A built-in variant gets only
	/// a status message.
	/// </summary>
	public async Task RenameCurrentVariantAsync(string name, string colorHtml)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (CurrentLayout is null || CurrentVariant is null || EditingContext is null)
				return;

			if (!CurrentVariant.CanNormalUserEdit(CurrentLayout))
			{
				StatusText = "Eingebaute Varianten können nicht direkt umbenannt werden.";
				return;
			}

			// Throws when the name is blank after NormalizeVariantName; the exception passes
			// through the semaphore wrapper to the caller.
			string normalizedName = NormalizeVariantName(name);
			// allowCurrent is true so that the variant's own folder does not count as a name clash
			// when the name stays the same.
			CheckVariantNameAvailable(normalizedName, true);
			DirectoryInfo? oldFolderPath = CurrentVariant.BaseFolderPath;
			// The new folder is a sibling of the old one, under the same parent.
			DirectoryInfo? newFolderPath = oldFolderPath?.Parent!.CombineDirectory(normalizedName);
			if (oldFolderPath is null || newFolderPath is null)
				throw new InvalidOperationException("Variantenpfad fehlt.");

			// A renamed variant stops being automatic, so the variant list no longer flags it as
			// automatic.
			CurrentVariant.IsAutomatic = false;
			CurrentVariant.GuiColor = ParseColor(colorHtml, CurrentVariant.GuiColor);
			// When the old and new paths compare equal, only the color and the automatic flag
			// change, and the folder stays where it is.
			if (!oldFolderPath.EqualsNoCase(newFolderPath))
			{
				// Clears the alternative name that EnsureEditableVariant gives to automatic
				// copies, since the folder now carries the chosen name.
				CurrentVariant.AlternativeFolderName = null;
				oldFolderPath.MoveTo(newFolderPath.FullName);
				CurrentVariant.ChangeBaseFolderPath(newFolderPath);
			}
			// Throws instead of storing if the renamed variant is not editable.
			CurrentVariant.CheckThrowCanNormalUserEdit(CurrentLayout);
			CurrentVariant.Store();
			// The duplicate's settings follow the new folder name, so a later save points to the
			// renamed variant.
			WebProject.SettingsLayout.VariantFolderName = normalizedName;
			ReloadVariants(selectCurrent: true);
			ReloadCategories();
			HasUnsavedChanges = true;
			StatusText = "Variante umbenannt.";
			await RefreshPreviewAsync();
		});
	}

	/// <summary>
	/// Deletes the current variant's folder from disk and selects the first remaining variant, or
	/// none if the list is empty.
	/// </summary>
	public async Task DeleteCurrentVariantAsync()
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (CurrentLayout is null || CurrentVariant is null || EditingContext is null)
				return;

			if (!CurrentVariant.CanNormalUserEdit(CurrentLayout))
			{
				StatusText = "Eingebaute Varianten können nicht gelöscht werden.";
				return;
			}

			CurrentVariant.BaseFolderPath.SafeDelete();
			// The working copy is cleared first, so that ReloadVariants with selectFirst picks a
			// replacement, or sets the settings' variant folder name to null when no variant is
			// left.
			EditingContext.WorkingCopyOfVariant.Value = null;
			ReloadVariants(selectFirst: true);
			ReloadCategories();
			HasUnsavedChanges = true;
			StatusText = "Variante gelöscht.";
			await RefreshPreviewAsync();
		});
	}

	public async Task SetValueAsync(LayoutDesignerFieldViewModel field, string? value)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			await SetValueCoreAsync(field, value);
		});
	}

	/// <summary>
	/// Turns the chosen web font into a quoted family-plus-fallbacks value, records it in the
	/// session font history, then sets it on the field.
	/// </summary>
	public async Task ApplySelectedWebFontAsync(LayoutDesignerFieldViewModel field, GoogleFontModel? selectedFont)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (field.IsReadOnly || !field.IsFontFamily || CurrentLayout is null || CurrentVariant is null)
				return;

			string familyPlusFallbacks = selectedFont.GetFamilyPlusFallbacks(WebProject);
			string value = WebFontsQuotationHelper.EnsureQuotes(familyPlusFallbacks);

			// Skips the change when quoting yields nothing.
			if (string.IsNullOrWhiteSpace(value))
				return;

			new WebProjectWebFontsHistoryController(_webFontUsageStorage).AddUsedFontFamily(value, 10);
			// Registers the font even if the value is unchanged; SetValueCoreAsync registers it
			// again only when the value really changes.
			RegisterTemporaryFont(value);
			await SetValueCoreAsync(field, value);
		});
	}

	/// <summary>
	/// Opens the asset picker in Image mode. SelectLayoutLogoAsync and SelectLayoutFileAsync follow
	/// the same steps with Logo and File mode.
	/// </summary>
	public async Task SelectLayoutImageAsync(LayoutDesignerFieldViewModel field, IModalService modal)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (field.IsReadOnly || !field.IsImage || CurrentLayout is null || EditingContext is null)
				return;

			// Runs before the dialog opens, so the picker gets the editable variant (a new
			// automatic copy if needed) and not a built-in one.
			EnsureEditableVariant();
			if (CurrentVariant is null)
				return;

			var layout = CurrentLayout;
			var variant = CurrentVariant;
			var currentValue = field.RawValue;
			LayoutAssetSelectionComponentResult? result =
				await LayoutAssetSelectionComponentHelper.ShowLayoutAssetSelectionComponent(
					modal,
					new LayoutAssetSelectionComponentParameters
					{
						Layout = layout,
						Variant = variant,
						Mode = LayoutAssetSelectionMode.Image,
						CurrentValue = currentValue,
						Item = field.Item
					});

			// A null result means the dialog was closed without a choice, so nothing changes.
			if (result is not null)
			{
				await SetValueCoreAsync(field, result.Value);
			}
		});
	}

	/// <summary>
	/// Same flow as SelectLayoutImageAsync, for logo fields.
	/// </summary>
	public async Task SelectLayoutLogoAsync(LayoutDesignerFieldViewModel field, IModalService modal)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (field.IsReadOnly || !field.IsLogo || CurrentLayout is null || EditingContext is null)
				return;

			EnsureEditableVariant();
			if (CurrentVariant is null)
				return;

			var layout = CurrentLayout;
			var variant = CurrentVariant;
			var currentValue = field.RawValue;
			LayoutAssetSelectionComponentResult? result =
				await LayoutAssetSelectionComponentHelper.ShowLayoutAssetSelectionComponent(
					modal,
					new LayoutAssetSelectionComponentParameters
					{
						Layout = layout,
						Variant = variant,
						Mode = LayoutAssetSelectionMode.Logo,
						CurrentValue = currentValue,
						Item = field.Item
					});

			if (result is not null)
			{
				await SetValueCoreAsync(field, result.Value);
			}
		});
	}

	/// <summary>
	/// Same flow as SelectLayoutImageAsync, for file fields.
	/// </summary>
	public async Task SelectLayoutFileAsync(LayoutDesignerFieldViewModel field, IModalService modal)
	{
		await ExecuteSerializedSessionOperationAsync(async () =>
		{
			if (field.IsReadOnly || !field.IsFile || CurrentLayout is null || EditingContext is null)
				return;

			EnsureEditableVariant();
			if (CurrentVariant is null)
				return;

			var layout = CurrentLayout;
			var variant = CurrentVariant;
			var currentValue = field.RawValue;
			LayoutAssetSelectionComponentResult? result =
				await LayoutAssetSelectionComponentHelper.ShowLayoutAssetSelectionComponent(
					modal,
					new LayoutAssetSelectionComponentParameters
					{
						Layout = layout,
						Variant = variant,
						Mode = LayoutAssetSelectionMode.File,
						CurrentValue = currentValue,
						Item = field.Item
					});

			if (result is not null)
			{
				await SetValueCoreAsync(field, result.Value);
			}
		});
	}

	/// <summary>
	/// The fallback result is built before the semaphore is awaited, so a disposed session reports
	/// WasSaved false with the folder names current at call time.
	/// </summary>
	public async Task<LayoutDesignerWorkspaceComponentResult> SaveAsync()
	{
		LayoutDesignerWorkspaceComponentResult result = await ExecuteSerializedSessionOperationAsync(
			() => Task.FromResult(SaveCore()),
			new LayoutDesignerWorkspaceComponentResult { WasSaved = false, LayoutFolderName = CurrentLayout?.FolderNameIntelligent, VariantFolderName = CurrentVariant?.FolderNameIntelligent });
		return result;
	}

	/// <summary>
	/// Goes through the semaphore, so it waits for a running edit to finish before restoring.
	/// </summary>
	public async Task CancelAsync()
	{
		await ExecuteSerializedSessionOperationAsync(() =>
		{
			CancelCore();
			return Task.CompletedTask;
		});
	}

	/// <summary>
	/// Runs outside the semaphore. Raising the request number makes any preview still in flight
	/// drop its URL, error and busy state when it finishes.
	/// </summary>
	public void PrepareForClose()
	{
		_isClosingRequested = true;
		_previewRequestNumber++;
		PreviewUrl = null;
		PreviewError = null;
		IsPreviewBusy = false;
		StatusText = "Layout-Designer wird geschlossen…";
	}

	/// <summary>
	/// Defers cleanup until any running operation has finished, so cleanup never runs in the middle
	/// of one. Repeated calls do nothing once _disposed is set.
	/// </summary>
	public void Dispose()
	{
		// Wait(0) takes the free slot at once without blocking. If an operation holds the slot,
		// cleanup moves to a background task, and DisposeCore releases the slot when done.
		if (!_sessionOperationSemaphore.Wait(0))
		{
			// The task is not awaited; Dispose returns before the cleanup has run.
			_ = DisposeWhenIdleAsync();
			return;
		}

		DisposeCore();
	}

	/// <summary>
	/// Keeps the semaphore taken for the cleanup, so operations queued behind the running one find
	/// the session disposed.
	/// </summary>
	private async Task DisposeWhenIdleAsync()
	{
		await _sessionOperationSemaphore.WaitAsync();
		DisposeCore();
	}

	/// <summary>
	/// Expects its caller to hold the semaphore and always releases it, even on the early return of
	/// a repeated dispose.
	/// </summary>
	private void DisposeCore()
	{
		try
		{
			if (_disposed)
				return;

			_disposed = true;
			// The editing context is destroyed first; the temporary fonts are cleared next, as in
			// InitializeAsync.
			EditingContext?.Destroy();
            new TemporaryUsedFontsController(WebProject).RemoveAllFonts(true);
            // Uses the original project, since the duplicate is thrown away with the session.
            new WebFontsAfterLayoutEditorCloseHandler(_originalWebProject, null).CheckHandleLayoutEditorClose();
            // Removes every preview generation this session created.
            _previewOutputBaseFolderPath.SafeDelete();
		}
		finally
		{
			_sessionOperationSemaphore.Release();
		}
	}

	/// <summary>
	/// With no current variant this yields white. Alpha is dropped: a variant color with alpha 128
	/// and RGB 255,0,0 becomes "#FF0000".
	/// </summary>
	public string CurrentVariantColorHtml()
	{
		return ToHtmlColor(CurrentVariant?.GuiColor ?? System.Drawing.Color.White);
	}

	/// <summary>
	/// For a variant named "Dark" and suffix "copy", "Dark copy" goes through NormalizeVariantName.
	/// Without a variant, "Variante" is the base, and a result that is blank after normalizing
	/// throws.
	/// </summary>
	public string SuggestedVariantName(string suffix)
	{
		string? baseName = CurrentVariant?.Name;
		if (string.IsNullOrWhiteSpace(baseName))
			baseName = "Variante";
		return NormalizeVariantName(baseName + " " + suffix);
	}

	/// <summary>
	/// Collects the ZpLeEls values of all preview elements of enabled and disabled items and groups
	/// them by area name, and serializes the groups as JSON. An element with ZpLeEls ["x","Y"] and
	/// areas ["head","Head"] adds both values to one "head" group, giving
	/// [{"areaName":"head","zpLeEls":["x","Y"]}].
	/// </summary>
	public string GetUniqueZpLeElJson()
	{
		var previewElements = CurrentLayout?.Configuration
			.GetAllItems(LayoutElementVisibility.Enabled | LayoutElementVisibility.Disabled)
			.SelectMany(item => item.PreviewElements ?? Array.Empty<LayoutConfigurationItemPreviewElement>())
			.ToArray() ?? Array.Empty<LayoutConfigurationItemPreviewElement>();

		var groups = new List<PreviewElementGroup>();

		foreach (var element in previewElements)
		{
			// Blank entries are dropped; an element left with no values adds nothing.
			string[] zpLeEls = (element.ZpLeEls ?? Array.Empty<string>()).Where(value => !string.IsNullOrWhiteSpace(value)).ToArray() ?? Array.Empty<string>();

			if (zpLeEls.Length == 0)
				continue;

			string[] areaNames = (element.AreaNames ?? Array.Empty<string>()).Where(value => !string.IsNullOrWhiteSpace(value)).ToArray() ?? Array.Empty<string>();

			// Elements without any area name feed one shared group whose area name is null.
			if (areaNames.Length == 0)
			{
				getPreviewElementGroup(groups, null).ZpLeEls.UnionWith(zpLeEls);
				continue;
			}

			foreach (string areaName in areaNames)
			{
				getPreviewElementGroup(groups, areaName).ZpLeEls.UnionWith(zpLeEls);
			}
		}

		// Groups keep the order in which they were first seen; only the values inside each group
		// are sorted, ignoring case.
		var result = groups
			.Select(group => new
			{
				areaName = group.AreaName,
				zpLeEls = group.ZpLeEls
					.OrderBy(value => value, StringComparer.OrdinalIgnoreCase)
					.ToArray()
			})
			.ToArray();

		return JsonConvert.SerializeObject(result);
	}

	/// <summary>
	/// The set ignores case, so "X" and "x" collapse into one entry and the first spelling seen is
	/// kept.
	/// </summary>
	private sealed class PreviewElementGroup
	{
		public required string? AreaName { get; init; }
		public HashSet<string> ZpLeEls { get; } = new(StringComparer.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Shared by SaveVariantAsAsync and CopyVariantAsync. It writes a new variant from the current
	/// one, makes that variant the current working copy and marks the session as changed.
	/// </summary>
	private async Task RecordVariantAsync(string name, string colorHtml, bool isProtected, bool isAutomatic, string successText)
	{
		if (CurrentLayout is null || CurrentVariant is null || EditingContext is null)
			return;

		string normalizedName = NormalizeVariantName(name);
		// Checks for a name clash with the current variant included, since the record is a new
		// folder.
		CheckVariantNameAvailable(normalizedName, false);

		// Returns the folder of the new variant; that folder may lie under the automatic temporary
		// folder, which the scope rule below checks.
		DirectoryInfo variantFolderPath = LayoutVariantController.RecordVariant(
			CurrentLayout,
			CurrentVariant,
			normalizedName,
			ParseColor(colorHtml, CurrentVariant.GuiColor),
			isProtected,
			isAutomatic,
			EditingContext.AutomaticVariantTemporaryFolderPath);

		EditingContext.WorkingCopyOfVariant.Value = new LayoutVariant(variantFolderPath) { Scope = variantFolderPath.StartsWith(EditingContext.AutomaticVariantTemporaryFolderPath) ? RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Production : CurrentVariant.Scope };
		WebProject.SettingsLayout.VariantFolderName = EditingContext.WorkingCopyOfVariant.Value.FolderNameIntelligent;
		// selectCurrent, so the new variant, already set as working copy, stays selected after the
		// reload.
		ReloadVariants(true);
		ReloadCategories();
		HasUnsavedChanges = true;
		StatusText = successText;
		await RefreshPreviewAsync();
	}

	/// <summary>
	/// Makes sure edits land in a variant the user may change. An editable variant is just stored
	/// so pending in-memory values reach disk; a built-in one is replaced by an automatic copy
	/// under the temporary folder, which the working copy then loads.
	/// </summary>
	private void EnsureEditableVariant()
	{
		if (CurrentLayout is null || CurrentVariant is null || EditingContext is null)
			return;

		if (CurrentVariant.CanNormalUserEdit(CurrentLayout))
		{
			CurrentVariant.Store();
			return;
		}

		// The name is worked out before the copy is recorded, and it then becomes both the
		// alternative folder name and the settings' variant folder name.
		string automaticVariantName = LayoutVariantController.GetAutomaticVariantName(CurrentLayout, CurrentVariant, EditingContext.AutomaticVariantTemporaryFolderPath);
		DirectoryInfo variantFolderPath = LayoutVariantController.RecordAutomaticVariant(CurrentLayout, CurrentVariant, EditingContext.AutomaticVariantTemporaryFolderPath);
		CurrentVariant.Load(variantFolderPath);
		CurrentVariant.Scope = RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Production;
		CurrentVariant.AlternativeFolderName = automaticVariantName;
		WebProject.SettingsLayout.VariantFolderName = automaticVariantName;
	}

	private void ReloadLayouts()
	{
		// Reads all layouts from every layout folder that the host's folder-scope search returns.
		List<RuntimeBusinessLogic.Layouts.Core.Layout> all = RuntimeBusinessLogic.Layouts.Core.LayoutSelectionController.GetAllLayouts(MainHost.Instance.FolderScopeSearchHelper.GetFolders(RuntimeBusinessLogic.Layouts.Scopes.FolderKind.Layout), false).ToList();

		// Hidden layouts are filtered out unless ShowOldLayouts is on. The current layout is
		// always kept, so the selection stays visible even when it is hidden.
		if (!ShowOldLayouts)
			all = all.Where(l => l.Configuration.IsVisible || l.BaseFolderPath.EqualsNoCase(CurrentLayout?.BaseFolderPath)).ToList();

		Layouts = all.Select(layout => new LayoutDesignerLayoutViewModel
		{
			FolderName = layout.FolderNameIntelligent,
			Name = layout.Name,
			Scope = layout.Scope,
			IsCurrent = layout.FolderNameIntelligent.EqualsNoCase(CurrentLayout?.FolderNameIntelligent),
			IsVisible = layout.Configuration.IsVisible,
			IsSelectable = layout.Configuration.IsSelectable,
			PreviewImageDataUrl = GetLayoutPreviewImageDataUrl(layout),
			Layout = layout
		}).ToArray();
	}

	/// <summary>
	/// Uses the large preview image of the layout's first variant, or the layout's own image if it
	/// has no variants. A failure while looking it up is logged as a warning and gives no image.
	/// </summary>
	private string? GetLayoutPreviewImageDataUrl(RuntimeBusinessLogic.Layouts.Core.Layout layout)
	{
		FileInfo? imageFilePath = null;

		try
		{
			// The search context is built for this layout, so the variant folders found belong to
			// it.
			var searchContext = new RuntimeBusinessLogic.Layouts.Scopes.FolderScopeSearchContext(
				MainHost.Instance,
				MainHost.Instance,
				MainHost.Instance,
				WebProject,
				layout);
			var folderScopeSearchHelper = new RuntimeBusinessLogic.Layouts.Scopes.FolderScopeSearchHelper(searchContext);

			LayoutVariant firstVariant =
				RuntimeBusinessLogic.Layouts.Core.LayoutSelectionController.GetAllVariants(folderScopeSearchHelper.GetFolders(RuntimeBusinessLogic.Layouts.Scopes.FolderKind.Variant))
				.FirstOrDefault();

			imageFilePath = firstVariant is null ?
				layout.GetPreviewLargeImageFilePath() :
				firstVariant.GetPreviewLargeImageFilePath();
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogWarn(ex);
		}

		// ToImageDataUrl runs outside the try, so file read errors are not caught here.
		return ToImageDataUrl(imageFilePath);
	}

	/// <summary>
	/// "logo.PNG" gives ".png" and so "data:image/png;base64,…". An unknown extension gets
	/// application/octet-stream, and a missing file gives null.
	/// </summary>
	private static string? ToImageDataUrl(FileInfo? imageFilePath)
	{
		if (imageFilePath is null || !imageFilePath.Exists)
			return null;

		string mimeType = imageFilePath.Extension.ToLowerInvariant() switch
		{
			".jpg" or ".jpeg" => "image/jpeg",
			".png" => "image/png",
			".gif" => "image/gif",
			".webp" => "image/webp",
			".svg" => "image/svg+xml",
			_ => "application/octet-stream"
		};

		// Reads the whole file into memory, once per layout on every ReloadLayouts.
		byte[] imageBytes = File.ReadAllBytes(imageFilePath.FullName);
		return $"data:{mimeType};base64,{Convert.ToBase64String(imageBytes)}";
	}

	/// <summary>
	/// Rebuilds the variant list and may replace the working variant with a fresh instance read
	/// from disk, so unsaved in-memory values are lost unless they were stored first, as
	/// SetValueCoreAsync does.
	/// </summary>
	private void ReloadVariants(bool selectCurrent = false, bool selectFirst = false)
	{
		RuntimeBusinessLogic.Layouts.Core.Layout? layout = CurrentLayout;
		if (layout is null || EditingContext is null)
		{
			Variants = Array.Empty<LayoutDesignerVariantViewModel>();
			return;
		}

		// Production-scope variants are filtered out here; the next line adds the session's
		// automatic temporary variants back.
		List<LayoutVariant?> variants = new ScopedVariantReadController(new RuntimeBusinessLogic.Layouts.Scopes.FolderScopeSearchContext(WebProject.Context.GlobalFolderEnvironment, WebProject.Context.CachingEnvironment, WebProject.Context.PersistanceEnvironment, WebProject)).ReadAllVariants(layout).Where(v => v.Scope != RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Production).ToList();

		variants = new AutomaticTemporaryVariantController(EditingContext.AutomaticVariantTemporaryFolderPath).CheckAddTemporaryVariants(variants, layout).ToList();
		string? selectedName = CurrentVariant?.FolderNameIntelligent;
		// selectFirst takes the first entry. selectCurrent takes the entry whose folder name
		// matches the current one, else the first entry. With neither flag, nothing is chosen and
		// the working copy is left alone.
		LayoutVariant? chosen = selectFirst ? variants.FirstOrDefault() : selectCurrent && selectedName is not null ? variants.FirstOrDefault(v => v is not null && v.FolderNameIntelligent.EqualsNoCase(selectedName)) : null;
		if (chosen is null && (selectFirst || selectCurrent))
			chosen = variants.FirstOrDefault();

		if (chosen is not null)
		{
			EditingContext.WorkingCopyOfVariant.Value = new LayoutVariant(chosen.BaseFolderPath) { Scope = chosen.BaseFolderPath.StartsWith(EditingContext.AutomaticVariantTemporaryFolderPath) ? RuntimeBusinessLogic.Layouts.Scopes.FolderScope.Production : chosen.Scope };
			WebProject.SettingsLayout.VariantFolderName = EditingContext.WorkingCopyOfVariant.Value.FolderNameIntelligent;
		}
		else if (selectFirst)
		{
			EditingContext.WorkingCopyOfVariant.Value = null;
			WebProject.SettingsLayout.VariantFolderName = null;
		}

		// Null entries are skipped, and a variant without a folder name gets an empty FolderName.
		Variants = variants
			.Where(variant => variant is not null)
			.Select(variant => new LayoutDesignerVariantViewModel
			{
				FolderName = variant!.FolderNameIntelligent ?? string.Empty,
				Name = variant.Name,
				Color = ToHtmlColor(variant.GuiColor),
				Scope = variant.Scope,
				IsCurrent = variant.FolderNameIntelligent.EqualsNoCase(CurrentVariant?.FolderNameIntelligent),
				CanEdit = variant.CanNormalUserEdit(layout),
				IsAutomatic = variant.IsAutomatic,
				Variant = variant
			})
			.ToArray();
	}

	/// <summary>
	/// Builds one view model per category of the current layout, holding the fields that match
	/// Filter. A category with at most 4 groups starts expanded: 4 groups expand, 5 do not.
	/// </summary>
	private void ReloadCategories()
	{
		RuntimeBusinessLogic.Layouts.Core.Layout? layout = CurrentLayout;
		LayoutVariant? variant = CurrentVariant;
		if (layout is null || variant is null)
		{
			Categories = Array.Empty<LayoutDesignerCategoryViewModel>();
			return;
		}

		Categories = layout.Configuration.GetCategories(LayoutElementVisibility.Enabled | LayoutElementVisibility.Disabled, Filter).Select(category => new LayoutDesignerCategoryViewModel
		{
			Name = category.Name ?? "Ohne Kategorie",
			LayoutEditorHighlightSelector = category.LayoutEditorHighlightSelector ?? string.Empty,
			Expanded = category.GroupCount <= 4,
			Fields = category.GetAllItems(LayoutElementVisibility.Enabled | LayoutElementVisibility.Disabled, true)
				.Where(item => string.IsNullOrWhiteSpace(Filter) || LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, Filter))
				.Select(item => CreateField(layout, variant, item))
				.Where(field => field.UniqueID.Length > 0)
				.ToList()
		}).Where(category => category.Fields.Count > 0).ToArray();
	}

	/// <summary>
	/// Sorts the item into editor kinds by its lowercased editor type name, also using the item's
	/// value type for bool, int and double, and reads its current value from the variant.
	/// </summary>
	private LayoutDesignerFieldViewModel CreateField(RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant, LayoutConfigurationItem item)
	{
		LayoutVariantValue value = variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = item.UniqueID, Layout = layout });
		string rawValue = value.Value ?? string.Empty;
		string editorTypeName = item.EditorTypeName.ToLowerInvariant();
		// A field counts as a list when it has entry names or the list-selection editor; its
		// display value is then the entry name that matches the stored value.
		bool isList = item.ListEntryNames.Length > 0 || editorTypeName.EqualsNoCase("zeta.listselection");
		string displayValue = isList ? ConvertHelper.ToString(item.TranslateListEntryFromValueToName(rawValue)) : rawValue;
		bool isColor = editorTypeName.EqualsNoCase("zeta.colorselection");
		bool isFontFamily = editorTypeName.EqualsNoCase("zeta.fontfamilyselection");
		bool isFontSize = editorTypeName.EqualsNoCase("zeta.fontsizeselection") || editorTypeName.EqualsNoCase("system.fontsizeselection");
		bool isOpacity = editorTypeName.EqualsNoCase("zeta.opacityselection");

		return new LayoutDesignerFieldViewModel
		{
			UniqueID = item.UniqueID ?? string.Empty,
			Name = !string.IsNullOrWhiteSpace(item.Name) ? item.Name : item.UniqueID ?? string.Empty,
			GroupName = item.GroupName ?? string.Empty,
			EditorTypeName = item.EditorTypeName,
			DisplayValue = displayValue,
			RawValue = rawValue,
			IsReadOnly = item.IsReadOnly,
			IsBoolean = item.Type == typeof(bool) || editorTypeName.EqualsNoCase("system.boolean"),
			IsInteger = item.Type == typeof(int) || editorTypeName.EqualsNoCase("system.int32"),
			IsDouble = item.Type == typeof(double) || editorTypeName.EqualsNoCase("system.double"),
			IsList = isList,
			IsColor = isColor,
			IsFontFamily = isFontFamily,
			IsFontSize = isFontSize,
			IsOpacity = isOpacity,
			IsImage = editorTypeName.EqualsNoCase("zeta.imageselection"),
			IsLogo = editorTypeName.EqualsNoCase("zeta.logoselection"),
			IsFile = editorTypeName.EqualsNoCase("zeta.fileselection"),
			CanBeEmpty = item.CanBeEmpty,
			FontFamilyAllowsText = item.EditorHasTextField,
			CanSelectMoreFonts = isFontFamily && layout.Configuration.CanWebFonts,
			OpacityMinValue = string.IsNullOrWhiteSpace(item.MinValue) ? "0" : item.MinValue,
			OpacityMaxValue = string.IsNullOrWhiteSpace(item.MaxValue) ? "100" : item.MaxValue,
			ListEntryNames = item.ListEntryNames,
			FontFamilyNames = isFontFamily ? GetFontFamilyNames(layout, rawValue) : Array.Empty<string>(),
			Item = item
		};
	}

	/// <summary>
	/// The list starts with the preset fonts after EnsureQuotes, then the session font history if
	/// the layout allows web fonts. The current value is put first if missing, and duplicates are
	/// removed ignoring case, keeping the first. Presets ["Arial"] plus history ["Roboto"] with
	/// current value "Lato" give "Lato" first, then the others.
	/// </summary>
	private IReadOnlyList<string> GetFontFamilyNames(RuntimeBusinessLogic.Layouts.Core.Layout layout, string? rawValue)
	{
		List<string> fonts = layout.Configuration.PresetFontNames.Select(WebFontsQuotationHelper.EnsureQuotes).Where(font => !string.IsNullOrWhiteSpace(font)).ToList();

		if (layout.Configuration.CanWebFonts)
		{
			fonts.AddRange(new WebProjectWebFontsHistoryController(_webFontUsageStorage).GetUsedFontFamilies().Where(font => !string.IsNullOrWhiteSpace(font)));
		}

		string preparedRawValue = WebFontsQuotationHelper.EnsureQuotes(rawValue);
		if (!string.IsNullOrWhiteSpace(preparedRawValue) && fonts.All(font => !font.EqualsNoCase(preparedRawValue)))
			fonts.Insert(0, preparedRawValue);

		return fonts.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
	}

	/// <summary>
	/// Adds a web-font usage with element ID 0 to the temporary font list of the duplicate project.
	/// </summary>
	private void RegisterTemporaryFont(string fontFamily)
	{
		string normalized = WebFontsQuotationHelper.EnsureQuotes(fontFamily);
		if (string.IsNullOrWhiteSpace(normalized))
			return;

		new TemporaryUsedFontsController(WebProject).AddFont(
			new FontUsage
			{
				Family = normalized,
				Kind = FontUsageKind.Webfont,
				UsingElementID = 0
			});

		// Damit nach dem Speichern auch wirklich wieder ein Font-/CSS-Einbau läuft,
		// wenn in einem Layout mit Webfont-Unterstützung ein Webfont hinzugefügt wird.
		new FontsUsageController(WebProject).CheckNotifyPossibleWebFontsChanged(true, false);
	}

	/// <summary>
	/// Generates the preview into a fresh GUID folder on a worker thread and registers it with the
	/// preview server. It then polls the health URL, and publishes PreviewUrl or PreviewError only
	/// if no newer request started meanwhile.
	/// </summary>
	private async Task RefreshPreviewAsync()
	{
		if (_disposed || _isClosingRequested)
			return;

		int requestNumber = ++_previewRequestNumber;
		RuntimeBusinessLogic.Layouts.Core.Layout? layout = CurrentLayout;
		LayoutVariant? variant = CurrentVariant;
		DirectoryInfo previewGenerationRootFolder =
			ZspPathHelper.CombineDirectory(_previewOutputBaseFolderPath, Guid.NewGuid().ToString("N")).CheckCreate();

		// Without a layout or variant, the preview is cleared without an error.
		if (layout is null || variant is null || EditingContext?.WorkingCopyOfLayout is null || EditingContext.WorkingCopyOfVariant is null)
		{
			PreviewUrl = null;
			PreviewError = null;
			return;
		}

		IsPreviewBusy = true;
		PreviewError = null;
		try
		{
			(string url, string healthUrl) = await Task.Run(async () =>
			{
				MainHost.Instance.ApplyCulture();
				ICachingEnvironment cachingEnvironment = WebProject.Context.CachingEnvironment;
				// Both caches are invalidated so the generator reads the current working copies
				// and not cached data.
				cachingEnvironment.MemCacheManager.InvalidateData(LayoutEditorPreviewGeneratorAccurate.MemCacheClearerWidgetsPreserver);
				cachingEnvironment.SqlCacheManager.InvalidateData();

				LayoutEditorPreviewGeneratorAccurate previewGenerator = new(
					MainHost.Instance,
					WebProject,
					MainHost.Instance.ApplicationContext?.MainForm?.Context.PagesAndPreview.TreeCurrentPageId ?? 0,
					previewGenerationRootFolder.FullName);

				try
				{
					previewGenerator.Initialize(EditingContext.WorkingCopyOfLayout, EditingContext.WorkingCopyOfVariant);
					// Old output in the generator's preview folder is removed before the new
					// preview is created.
					previewGenerator.PreviewBaseFolderPath.SafeDeleteDirectoryContents();
					// Web fonts are handled before generation so the generated pages can refer to
					// them.
					CheckCopyAndAdjustWebFontsEtAll();
                    await previewGenerator.CreatePreviewAsync().ConfigureAwait(false);
                    FileInfo? generatedPreviewFilePath = previewGenerator.PreviewFilePath;
					DirectoryInfo? generatedPreviewBaseFolderPath = previewGenerator.PreviewBaseFolderPath;

                    // These throws are caught below and turned into PreviewError.
                    if (generatedPreviewFilePath is null || !generatedPreviewFilePath.Exists)
						throw new FileNotFoundException($"Preview-Datei wurde nicht erzeugt: „{generatedPreviewFilePath?.FullName}“.", generatedPreviewFilePath?.FullName);
					if (generatedPreviewBaseFolderPath is null)
						throw new InvalidOperationException("Preview-Ordner konnte nicht ermittelt werden.");

					CheckCopyAndAdjustShopConfig(generatedPreviewBaseFolderPath);

					// Path of the generation folder relative to the Apache base, with forward
					// slashes, such as "session-…/<guid>"; the server may return a different
					// relative path.
					string relativePreviewBaseFolderPath =
						ZspPathHelper
						.GetRelativePath(LayoutDesignerPreviewPaths.ApachePreviewBaseFolderPath.FullName, previewGenerationRootFolder.FullName)
						.Replace('\\', '/');

					relativePreviewBaseFolderPath = _previewWebServer.SetLayoutPreviewBaseFolderPath(
						WebProject,
						layout,
						variant,
						previewGenerationRootFolder.FullName,
						_webOutputMediaFolder,
						relativePreviewBaseFolderPath);
					string relativePath = ZspPathHelper.GetRelativePath(generatedPreviewBaseFolderPath.FullName, generatedPreviewFilePath.FullName);
					// The URL is the server's base URL, then the relative folder, then
					// "/preview/", then the file's path relative to the generator's preview
					// folder.
					string previewUrl = ZspPathHelper.CombineVirtual(_previewWebServer.LayoutPreviewBaseUrl, relativePreviewBaseFolderPath + "/preview/" + relativePath);
					// A random parameter keeps responses from being cached, and the second
					// parameter tells the page it runs inside the editor.
					previewUrl = ProducerUrlHelper.AppendRandom(previewUrl);
					previewUrl = ProducerUrlHelper.AppendParameter(previewUrl, "is-inside-zp-layout-editor", "true");

					string healthUrl = ProducerUrlHelper.AppendRandom(_previewWebServer.MakePreviewHealthUrl(relativePreviewBaseFolderPath));
					return (PreviewWebViewHelper.CheckAddBaseUrl(previewUrl), healthUrl);
				}
				finally
				{
					// Uninitialize runs even when generation throws.
					previewGenerator.Uninitialize();
				}
			});

			// Waits until the server really serves the preview; a timeout throws, and the catch
			// below turns it into PreviewError.
			await WaitForPreviewUrlAvailabilityAsync(healthUrl);
			if (requestNumber == _previewRequestNumber)
				PreviewUrl = url;
		}
		catch (Exception ex)
		{
			if (requestNumber == _previewRequestNumber)
			{
				PreviewUrl = null;
				PreviewError = ex.Message;
				LogAndTraceHelper.LogError(ex, $"[LayoutDesignerPreview] Vorschau-Anfrage #{requestNumber} für Layout „{layout?.Name}“ / Variante „{variant?.Name}“ fehlgeschlagen.");
			}
		}
		finally
		{
			if (requestNumber == _previewRequestNumber)
				IsPreviewBusy = false;
		}
	}

	/// <summary>
	/// Layouts that need no license, and a null layout, pass. Pro and Basic layouts need the
	/// matching license feature, and any other value throws ArgumentOutOfRangeException, which
	/// passes out of SelectLayoutAsync.
	/// </summary>
	private static bool HasUserSufficientLicenseForLayout(RuntimeBusinessLogic.Layouts.Core.Layout layout)
	{
		if (layout is null)
			return true;

		if (layout.Configuration.MinLic == RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.None)
			return true;

		return layout.Configuration.MinLic switch
		{
			RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.RequiresProLicense => LicenseManager.Instance.HasFeature(FeatureTypes.ProLayoutsPermitted),
			RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.RequiresBasicLicense => LicenseManager.Instance.HasFeature(FeatureTypes.BasicLayoutsPermitted),
			_ => throw new ArgumentOutOfRangeException()
		};
	}

	/// <summary>
	/// Runs the after-store web font handling for every store flavor of the duplicate project.
	/// </summary>
	private void CheckCopyAndAdjustWebFontsEtAll()
	{
		new WebFontsAfterItemStoreHandler(WebProject, StoreInformation.All).CheckHandle();
	}

	/// <summary>
	/// Does nothing unless the online shop is wanted. Otherwise it copies the local shop database
	/// and writes a copy of zp.inc.php to assets\php\shop in the preview folder, with its
	/// placeholders filled in.
	/// </summary>
	private void CheckCopyAndAdjustShopConfig(DirectoryInfo previewBaseFolderPath)
	{
		ShopContext shopContext = WebProject.CreateShopContext();
		bool wantOnlineShop = new ShopSettingsController(shopContext).WantOnlineShop;
		if (!wantOnlineShop)
			return;

		CheckCopyShopLocalDatabase(previewBaseFolderPath, shopContext);

		var zpIncPhpFilePath = ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager.ShopFilesFolder.CombineFile("zp.inc.php");
		if (zpIncPhpFilePath is null || !zpIncPhpFilePath.Exists)
			return;

		string text = zpIncPhpFilePath.ReadAllText();

		// Holds the unchanged text; if no placeholder was replaced, the comparison below ends the
		// method without writing a file.
		string newText = text;

		var shopLocalDbFilePath = new ShopLocalStorageController(WebProject.CreateShopContext()).GetDbFilePath();
		text = text.Replace("{LocalShopDbFilePath}", shopLocalDbFilePath.FullName);

		var imagesBaseFolderPath = _originalWebProject.SettingsOutput.GetPreviewBaseFolder();
		text = text.Replace("{ImagesBaseFolderPath}", imagesBaseFolderPath.FullName);

		if (newText == text)
			return;

		var destFilePath = previewBaseFolderPath.CombineDirectory("assets\\php\\shop").CombineFile(zpIncPhpFilePath.Name);
		destFilePath.Directory.CheckCreate();
		destFilePath.WriteAllText(text);
	}

	/// <summary>
	/// Needs a data folder, a database name and an API key, all non-blank. The database is copied
	/// to &lt;preview&gt;/&lt;data folder&gt;/&lt;API key&gt;/&lt;database name&gt;, replacing any
	/// file already there.
	/// </summary>
	private void CheckCopyShopLocalDatabase(DirectoryInfo previewBaseFolderPath, ShopContext shopContext)
	{
		ShopBackendSettingsController bsc = new(shopContext);
		ShopBackendSettings bs = bsc.GetSettings();
		ShopSettingsController ssc = new(shopContext);
		string apiKey = ssc.ServerApiKey;
		if (string.IsNullOrWhiteSpace(bs.ServerDataFolder) || string.IsNullOrWhiteSpace(bs.ServerLocalDatabaseName) || string.IsNullOrWhiteSpace(apiKey))
			return;

		var shopLocalDbFilePath = ResolveShopLocalDatabaseSourceFilePath(shopContext, bs, apiKey);
		if (shopLocalDbFilePath is null || !shopLocalDbFilePath.Exists)
			return;

		var dbUploadFilePath = previewBaseFolderPath.CombineFile(bs.ServerDataFolder, apiKey, bs.ServerLocalDatabaseName);
		dbUploadFilePath.Directory.CheckCreate();
		ZspSafeFileOperations.SafeCopyFile(shopLocalDbFilePath.FullName, dbUploadFilePath.FullName, true);
	}

	/// <summary>
	/// Looks in the original project's preview folder, then its output folder, and falls back to
	/// the path the local storage controller reports.
	/// </summary>
	private FileInfo? ResolveShopLocalDatabaseSourceFilePath(ShopContext shopContext, ShopBackendSettings bs, string apiKey)
	{
		FileInfo? shopLocalDbFilePath = _originalWebProject.SettingsOutput.GetPreviewBaseFolder().CombineFile(bs.ServerDataFolder, apiKey, bs.ServerLocalDatabaseName);
		if (shopLocalDbFilePath is not null && shopLocalDbFilePath.Exists)
			return shopLocalDbFilePath;

		shopLocalDbFilePath = _originalWebProject.SettingsOutput.GetOutputBaseFolder().CombineFile(bs.ServerDataFolder, apiKey, bs.ServerLocalDatabaseName);
		if (shopLocalDbFilePath is not null && shopLocalDbFilePath.Exists)
			return shopLocalDbFilePath;

		return new ShopLocalStorageController(shopContext).GetDbFilePath();
	}

	/// <summary>
	/// Scans only the folders in &lt;automatic temp folder&gt;/&lt;layout&gt;/variants and compares
	/// names ignoring case. With allowCurrent, the current variant's own folder does not count, so
	/// renaming "Dark" to "dark" passes while a different variant named "dark" throws.
	/// </summary>
	private void CheckVariantNameAvailable(string normalizedName, bool allowCurrent)
	{
		RuntimeBusinessLogic.Layouts.Core.Layout? layout = CurrentLayout;
		if (layout is null || EditingContext is null)
			return;

		var automaticVariantsFolderPath = EditingContext.AutomaticVariantTemporaryFolderPath.CombineDirectory(layout.FolderNameIntelligent).CombineDirectory("variants");
		bool exists = automaticVariantsFolderPath.SafeGetDirectories().Any(d => d.Name.EqualsNoCase(normalizedName) && (!allowCurrent || !d.FullName.EqualsNoCase(CurrentVariant?.BaseFolderPath?.FullName)));
		if (exists)
			throw new InvalidOperationException($"Die Variante „{normalizedName}“ existiert bereits.");
	}

	/// <summary>
	/// Trims the name and makes it a valid folder name; a result that is blank throws with a
	/// message for the user.
	/// </summary>
	private static string NormalizeVariantName(string name)
	{
		string normalized = ProducerStringHelper.MakeValidFolderName(name.Trim());
		if (string.IsNullOrWhiteSpace(normalized))
			throw new InvalidOperationException("Bitte geben Sie einen Variantennamen ein.");
		return normalized;
	}

	/// <summary>
	/// Any parse failure, including a null string, returns the fallback color.
	/// </summary>
	private static System.Drawing.Color ParseColor(string? colorHtml, System.Drawing.Color fallback)
	{
		try
		{
			return System.Drawing.ColorTranslator.FromHtml(colorHtml!);
		}
		catch
		{
			return fallback;
		}
	}

	/// <summary>
	/// An empty color gives "#ffffff"; otherwise alpha is dropped before conversion.
	/// </summary>
	private static string ToHtmlColor(System.Drawing.Color color)
	{
		if (color.IsEmpty)
			return "#ffffff";
		return System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(color.R, color.G, color.B));
	}

	/// <summary>
	/// For list fields, the chosen entry name is turned back into the stored value. A blank value
	/// on an item that may not be empty throws, and an unchanged value, compared ordinally, does
	/// nothing.
	/// </summary>
	private async Task SetValueCoreAsync(LayoutDesignerFieldViewModel field, string? value)
	{
		if (field.IsReadOnly || CurrentLayout is null || EditingContext is null)
			return;

		// Must run before reading CurrentVariant, since it may swap in an automatic copy.
		EnsureEditableVariant();
		if (CurrentVariant is null)
			return;

		LayoutConfigurationItem item = field.Item;
		string? storedValue = field.IsList ? ConvertHelper.ToString(item.TranslateListEntryFromNameToValue(value ?? string.Empty)) : value;

		if (string.IsNullOrWhiteSpace(storedValue) && !item.CanBeEmpty)
			throw new InvalidOperationException($"„{item.Name}“ darf nicht leer sein.");

		LayoutVariantValue current = CurrentVariant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = item.UniqueID, Layout = CurrentLayout });
		string oldValue = ConvertHelper.ToString(current.Value);
		string newValue = storedValue ?? string.Empty;

		if (!string.Equals(oldValue, newValue, StringComparison.Ordinal))
		{
			current.Value = storedValue;
			// A value counts as manually modified only when the item's calculated visibility is
			// not Disabled.
			current.ManuallyModified = item.GetCalculatedVisibility() is not LayoutElementVisibility.Disabled;
			if (field.IsFontFamily && !string.IsNullOrWhiteSpace(storedValue))
				RegisterTemporaryFont(storedValue);
			CurrentVariant.NotifyValueChanged(new List<LayoutConfigurationItem> { item });
			// Stored before ReloadVariants, because the reload rebuilds the working variant from
			// disk.
			CurrentVariant.Store();
			ReloadVariants(selectCurrent: true);
			ReloadCategories();
			HasUnsavedChanges = true;
			StatusText = $"„{item.Name}“ geändert.";
			// The UI is notified before the preview starts, so the new value shows while the
			// preview is built.
			await NotifyStateChangedAsync();
			await RefreshPreviewAsync();
		}
	}

	private async Task NotifyStateChangedAsync()
	{
		if (StateChanged is not null)
			await StateChanged();
	}

	/// <summary>
	/// Polls every 300 ms until a 12-second deadline, and each request may take at most 3 seconds.
	/// A response only counts when its status is 2xx, its body lacks "forbidden" and shows no 404
	/// page; timeouts and connection errors are retried.
	/// </summary>
	private static async Task WaitForPreviewUrlAvailabilityAsync(string previewUrl)
	{
		using HttpClient httpClient = new() { Timeout = TimeSpan.FromSeconds(3) };
		DateTime startedAtUtc = DateTime.UtcNow;
		DateTime deadline = startedAtUtc.AddSeconds(12);
		System.Net.HttpStatusCode? lastStatusCode = null;
		string? lastReasonPhrase = null;
		string? lastBodyStart = null;

		while (DateTime.UtcNow < deadline)
		{
			try
			{
				using HttpResponseMessage response = await httpClient.GetAsync(previewUrl);
				string body = await response.Content.ReadAsStringAsync();
				bool bodyLooksLike404 = System.Text.RegularExpressions.Regex.IsMatch(body, "<title>\\s*404\\b|<h1>\\s*404\\b|404\\s+Not\\s+Found", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

				lastStatusCode = response.StatusCode;
				lastReasonPhrase = response.ReasonPhrase;
				// Keeps at most the first 160 characters for the final error message; a
				// 40-character body is kept whole.
				lastBodyStart = body[..Math.Min(body.Length, 160)];

				if (response.IsSuccessStatusCode && !body.Contains("forbidden", StringComparison.OrdinalIgnoreCase) && !bodyLooksLike404)
					return;
			}
			catch (HttpRequestException ex)
			{
				lastReasonPhrase = ex.Message;
			}
			catch (TaskCanceledException ex)
			{
				lastReasonPhrase = ex.Message;
			}

			await Task.Delay(300);
		}

		// The message reports the last status code (or "n/a" if none came), the reason or
		// exception text, and the start of the body.
		throw new InvalidOperationException($"Layout-Vorschau konnte nicht stabil bereitgestellt werden. Letzter Status: {((int?)lastStatusCode)?.ToString() ?? "n/a"} {lastReasonPhrase}; Body-Start: {lastBodyStart}");
	}

	/// <summary>
	/// Throws if InitializeAsync never ran. Otherwise it copies the working copies back, persists
	/// the session font history into the original project, and returns the selected folder names.
	/// </summary>
	private LayoutDesignerWorkspaceComponentResult SaveCore()
	{
		if (EditingContext is null)
			throw new InvalidOperationException("Layout-Designer ist nicht initialisiert.");

		EditingContext.CopyBack();
		_originalWebProject.SettingsDynamic.PersistValue("webFontsHistory", _webFontUsageStorage.RetrieveValue("webFontsHistory"));
		_savedOrCancelled = true;
		HasUnsavedChanges = false;
		return new LayoutDesignerWorkspaceComponentResult { WasSaved = true, LayoutFolderName = CurrentLayout?.FolderNameIntelligent, VariantFolderName = CurrentVariant?.FolderNameIntelligent };
	}

	/// <summary>
	/// Does nothing after a save or an earlier cancel, or before initialization.
	/// </summary>
	private void CancelCore()
	{
		if (_savedOrCancelled || EditingContext is null)
			return;
		EditingContext.CopyBackOnCancel();
		_savedOrCancelled = true;
		HasUnsavedChanges = false;
	}

	/// <summary>
	/// Runs the action inside the semaphore and skips it once the session is disposed. It sets
	/// IsBusy around the action unless updateBusyState is false, and exceptions from the action
	/// reach the caller after the slot is released.
	/// </summary>
	private async Task ExecuteSerializedSessionOperationAsync(Func<Task> action, bool updateBusyState = true)
	{
		await _sessionOperationSemaphore.WaitAsync();
		try
		{
			if (_disposed)
				return;

			if (updateBusyState)
			{
				IsBusy = true;
				await NotifyStateChangedAsync();
				// Yields so that handlers of the busy notification can update before the work
				// starts.
				await Task.Yield();
			}

			await action();
		}
		finally
		{
			bool shouldNotifyBusyChange = false;
			// No busy reset or notification after disposal, since the session's UI state no longer
			// matters.
			if (updateBusyState && !_disposed)
			{
				IsBusy = false;
				shouldNotifyBusyChange = true;
			}

			// Released before the final notification, so a handler that starts another operation
			// does not wait on this slot.
			_sessionOperationSemaphore.Release();

			if (shouldNotifyBusyChange)
				await NotifyStateChangedAsync();
		}
	}

	/// <summary>
	/// Adapter in the shape that CheckDownloadLayoutAsync expects; it runs the worker on a progress
	/// panel with callbacks that do nothing.
	/// </summary>
	private static async Task<ShellLongProgressResult> RunModalInternalLongProgressAsync(System.Func<System.Threading.CancellationToken, Task> worker, string text)
	{
		var result = await
			ShellLongProgressRunner.RunWithPanelAsync(
				worker,
				_ => Task.CompletedTask,
				() => Task.CompletedTask,
				text,
				false,
				TimeSpan.FromMilliseconds(300));
		return result;
	}

	/// <summary>
	/// Finds a group by area name with a linear search, ignoring case, and adds it if missing.
	/// Blank names match, and are stored as, the null-area group.
	/// </summary>
	private static PreviewElementGroup getPreviewElementGroup(List<PreviewElementGroup> groups, string? areaName)
	{
		var existing = groups.FirstOrDefault(item => string.IsNullOrWhiteSpace(areaName) ? string.IsNullOrWhiteSpace(item.AreaName) : item.AreaName.EqualsNoCase(areaName));
		if (existing is not null)
			return existing;

		existing = new PreviewElementGroup { AreaName = string.IsNullOrWhiteSpace(areaName) ? null : areaName };
		groups.Add(existing);
		return existing;
	}

	/// <summary>
	/// Same as the non-generic version, but returns disposedFallbackValue when the session is
	/// already disposed.
	/// </summary>
	private async Task<T> ExecuteSerializedSessionOperationAsync<T>(Func<Task<T>> action, T disposedFallbackValue, bool updateBusyState = true)
	{
		await _sessionOperationSemaphore.WaitAsync();
		try
		{
			if (_disposed)
				return disposedFallbackValue;

			if (updateBusyState)
			{
				IsBusy = true;
				await NotifyStateChangedAsync();
				await Task.Yield();
			}

			return await action();
		}
		finally
		{
			bool shouldNotifyBusyChange = false;
			if (updateBusyState && !_disposed)
			{
				IsBusy = false;
				shouldNotifyBusyChange = true;
			}

			_sessionOperationSemaphore.Release();

			if (shouldNotifyBusyChange)
				await NotifyStateChangedAsync();
		}
	}
}
