/*
 * Implements the wizard step where the user chooses backup destinations: a local folder, any of
 * the listed cloud locations and the project's publishing webserver. The first time parameters
 * arrive with a model, it seeds the shared model from stored settings and falls back to the
 * project's backup defaults. On Dispose it writes the choices back once. Changes made through the
 * wrapped properties or a cloud switch call NeedUpdateUi so the parent can refresh. The folder
 * picker is a native dialog queued on the host's idle queue.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using System.Linq.Expressions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.NativeDialogs;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Create.Content;


public sealed class BackupCreateWizardLocationComponent : RalvenorComponentBase, IDisposable
{
	private bool _modelFilled = false;
	private bool _insideUpdateUi = false;
	/// <summary>
	/// Set before the save is attempted, so the save runs at most once even when the first attempt
	/// throws.
	/// </summary>
	private bool _didPersistSettings = false;
	/// <summary>
	/// True when the publishing server's protocol is anything but FileSystem, and also when no
	/// publishing server is set, because null != FileSystem. It decides whether the webserver
	/// switch is rendered and caps the restored webserver choice.
	/// </summary>
	private bool canStoreOnWebserver;


	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public BackupCreateWizardComponentModel? Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }



	/// <summary>
	/// The wrapped properties bind the inputs to the model. Reads give false or null without a
	/// model. Writes reach the model and call updateUi only when the value differs, so rebinding
	/// the same value triggers no parent refresh.
	/// </summary>
	private bool wrappedModelStoreInNormalLocation
	{
		get => Model?.StoreInNormalLocation ?? false;
		set
		{
			if (Model != null && Model.StoreInNormalLocation != value)
			{
				Model.StoreInNormalLocation = value;
				updateUi();
			}
		}
	}

	private bool wrappedModelStoreOnMyWebserver
	{
		get => Model?.StoreOnMyWebserver ?? false;
		set
		{
			if (Model != null && Model.StoreOnMyWebserver != value)
			{
				Model.StoreOnMyWebserver = value;
				updateUi();
			}
		}
	}
	private string? wrappedModelNormalLocationFolderPath
	{
		get => Model?.NormalLocationFolderPath;
		set
		{
			if (Model != null && Model.NormalLocationFolderPath != value)
			{
				Model.NormalLocationFolderPath = value;
				updateUi();
			}
		}
	}



	/// <summary>
	/// Guards against reentry while the parent's callback runs. The returned task is discarded, so
	/// the flag is cleared once the callback's synchronous part finishes, not when the callback
	/// completes.
	/// </summary>
	private void updateUi()
	{
		if (_insideUpdateUi) return;
		_insideUpdateUi = true;

		try
		{
			NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}



	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFillModel();
	}



	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			updateUi();
		}
	}



	/// <summary>
	/// The body runs once per component instance, the first time a non-null Model arrives. Later
	/// parameter sets keep whatever the user has since changed.
	/// </summary>
	private void checkFillModel()
	{
		if (Model == null) return;
		if (_modelFilled) return;
		_modelFilled = true;

		var project = MainHost.Instance.Project;
		var parameters = new ProjectBackupSettings(project, MainHost.Instance);

		// User-level settings are used when CurrentUser is non-null, otherwise the project's
		// dynamic settings. persistSettings picks its storage with the same expression, so values
		// are read from and written to the same store.
		var settigsStorage = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser ?? MainHost.Instance.Project.SettingsDynamic;


		var cloudLocationFolders = project.SettingsPublishing.PublishingServer;
		canStoreOnWebserver = (cloudLocationFolders?.WebPublishingProtocol != WebPublishingProtocolType.FileSystem);

		// Each RestoreValue call passes the matching ProjectBackupSettings value as the fallback
		// for its stored key.
		var destinationFolderPath = ConvertHelper.ToString(PersistanceHelper.RestoreValue(settigsStorage, "BackupDestinationFolderPathControl.Text", parameters.DestinationFolderPath?.FullName));
		Model.StoreInNormalLocation = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(settigsStorage, "storeNormalLocationCheckEdit.Checked", parameters.WantRegularDestination));
		// An empty or null stored path falls back to the host's backup folder. If that is also
		// missing, the path stays null and the text box shows its NullText.
		Model.NormalLocationFolderPath = string.IsNullOrEmpty(destinationFolderPath) ? ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName : destinationFolderPath;


		var cloudLocationUniqueNames = parameters.CloudLocationUniqueNames;
		// Every returned cloud location gets an entry. A stored checked state takes priority;
		// otherwise the entry is preselected when EqualsNoCase matches its UniqueName against one
		// of the project's CloudLocationUniqueNames.
		var cloudLocations = CloudLocationController.GetLocations(true);
		foreach (var location in cloudLocations)
		{
			// IsSelected is initialized before NeedUpdateUi is assigned, so seeding the selection
			// triggers no refresh. The base folders are joined for the hover title, for example
			// two folders give "A; B" and none give an empty string.
			Model.CloudLocations.Add(new BackupCreateComponentCloudLocationModel
			{
				CloudLocation = location,
				CloudLocationFolders = string.Join("; ", location.BaseFolderPaths?.Select(p => p.FullName) ?? []),

				IsSelected = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(settigsStorage, $"{location.UniqueName}.Checked", cloudLocationUniqueNames?.Any(u => location.UniqueName.EqualsNoCase(u)) ?? false)),

				NeedUpdateUi = updateUi,
			});
		}

		// The restored value is ANDed with canStoreOnWebserver, so a stored true becomes false
		// when the webserver switch is hidden.
		Model.StoreOnMyWebserver = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(settigsStorage, "publishToFtpCheckBox.Checked", parameters.PublishToFtp)) && canStoreOnWebserver;
	}



	/// <summary>
	/// Queues the native folder dialog, owned by the main form and opened at the current path, on
	/// the host's idle queue rather than opening it inside the Blazor click handler.
	/// </summary>
	private void SelectFolder()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Ordner auswählen", () =>
		{
			var fs = new FolderSelector(Context.MainForm, wrappedModelNormalLocationFolderPath);
			if (fs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				var folder = fs.FolderPath!.FullName;

				if (Model != null)
				{
					// Writing through the wrapped property also calls updateUi, so the parent
					// learns about the new path.
					wrappedModelNormalLocationFolderPath = folder;
					// The dialog callback runs from the idle queue rather than as a Blazor event,
					// so the re-render is dispatched through InvokeAsync, and its task is
					// discarded.
					_ = InvokeAsync(StateHasChanged);
				}
			}
		});
	}



	/// <summary>
	/// Choices are saved when the component is disposed, that is, when it leaves the render tree.
	/// </summary>
	public void Dispose()
	{
		PersistSettingsSafely();
	}



	/// <summary>
	/// Because the method is public it can also be called before disposal, and the flag then makes
	/// Dispose a no-op. Failures are logged as a warning and not rethrown.
	/// </summary>
	public void PersistSettingsSafely()
	{
		if (_didPersistSettings)
		{
			return;
		}

		_didPersistSettings = true;

		try
		{
			persistSettings();
		}
		catch (Exception ex)
		{
			LogAndTraceHelper.LogWarn(ex, "Failed to persist BackupCreateWizard settings (Location).");
		}
	}



	private void persistSettings()
	{
		// Without a model nothing is written, although the once-only flag has already been set.
		if (Model != null)
		{
			var settigsStorage = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser ?? MainHost.Instance.Project.SettingsDynamic;

			// The keys match those read in checkFillModel, and each cloud location is keyed by its
			// UniqueName followed by ".Checked".
			PersistanceHelper.SaveValue(settigsStorage, $"storeNormalLocationCheckEdit.Checked", Model.StoreInNormalLocation);
			PersistanceHelper.SaveValue(settigsStorage, $"BackupDestinationFolderPathControl.Text", Model.NormalLocationFolderPath);
			PersistanceHelper.SaveValue(settigsStorage, $"publishToFtpCheckBox.Checked", Model.StoreOnMyWebserver);

			foreach (BackupCreateComponentCloudLocationModel location in Model.CloudLocations)
			{
				PersistanceHelper.SaveValue(settigsStorage, $"{location.CloudLocation.UniqueName}.Checked", location.IsSelected);
			}

			// Flush is called once, after all values have been written.
			settigsStorage.Flush();
		}
	}



	/// <summary>
	/// Builds the markup by hand with fixed sequence numbers. The folder text box is read-only, and
	/// it and its button are enabled only while the local-folder switch is on, so the path changes
	/// only through the folder dialog.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<div class=\"pb-3\"><h3>Speicherort</h3></div>\r\n\r\n");

		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "pb-2");
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "form-check form-switch");
		builder.OpenElement(5, "label");
		builder.AddAttribute(6, "class", "form-check-label");
		builder.AddAttribute(7, "for", "wrappedModelStoreInNormalLocation");
		builder.OpenComponent<InputCheckbox>(8);
		builder.AddComponentParameter(9, "class", "form-check-input");
		builder.AddComponentParameter(10, "type", "checkbox");
		builder.AddComponentParameter(11, "role", "switch");
		builder.AddComponentParameter(12, "id", "wrappedModelStoreInNormalLocation");
		builder.AddComponentParameter(13, "Value", wrappedModelStoreInNormalLocation);
		builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => wrappedModelStoreInNormalLocation = value));
		// InputCheckbox derives its field identifier from ValueExpression, which here points at
		// the wrapped property rather than at the model.
		builder.AddComponentParameter(15, "ValueExpression", (Expression<Func<bool>>)(() => wrappedModelStoreInNormalLocation));
		builder.CloseComponent();
		builder.AddMarkupContent(16, "\r\n\t\t\tSpeichern in Ordner:\r\n\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(17, "\r\n\r\n");

		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "pb-3");
		builder.OpenComponent<DxTextBox>(20);
		builder.AddComponentParameter(21, "CssClass", "zp-textbox");
		builder.AddComponentParameter(22, "NullText", "Ordner auswählen");
		builder.AddComponentParameter(23, "ReadOnly", true);
		builder.AddComponentParameter(24, "Enabled", wrappedModelStoreInNormalLocation);
		builder.AddComponentParameter(25, "Text", wrappedModelNormalLocationFolderPath);
		builder.AddComponentParameter(26, "TextChanged", EventCallback.Factory.Create<string>(this, value => wrappedModelNormalLocationFolderPath = value));
		builder.AddComponentParameter(27, "TextExpression", (Expression<Func<string?>>)(() => wrappedModelNormalLocationFolderPath));
		// The folder button is passed as the text box's Buttons fragment. It is placed at the
		// start of the box and opens SelectFolder.
		builder.AddAttribute(28, "Buttons", (RenderFragment)(buttonsBuilder =>
		{
			buttonsBuilder.OpenComponent<DxEditorButton>(29);
			buttonsBuilder.AddComponentParameter(30, "IconCssClass", "bi bi-folder");
			buttonsBuilder.AddComponentParameter(31, "Tooltip", "Ordner auswählen");
			buttonsBuilder.AddComponentParameter(32, "Enabled", wrappedModelStoreInNormalLocation);
			buttonsBuilder.AddComponentParameter(33, "Position", EditorButtonPosition.Start);
			buttonsBuilder.AddComponentParameter(34, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SelectFolder));
			buttonsBuilder.CloseComponent();
		}));
		builder.CloseComponent();
		builder.CloseElement();

		// Each cloud switch gets its own id from its position, and its label's for attribute points
		// at that id. Sequence numbers repeat per loop item, which the builder allows.
		var cloudIndex = 0;
		foreach (BackupCreateComponentCloudLocationModel cl in Model?.CloudLocations ?? [])
		{
			var cloudSwitchId = $"IsSelected{cloudIndex++}";
			builder.OpenElement(35, "div");
			builder.AddAttribute(36, "class", "pb-2");
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "form-check form-switch");
			builder.OpenElement(39, "label");
			builder.AddAttribute(40, "class", "form-check-label");
			builder.AddAttribute(41, "for", cloudSwitchId);
			builder.OpenComponent<InputCheckbox>(42);
			builder.AddComponentParameter(43, "class", "form-check-input");
			builder.AddComponentParameter(44, "type", "checkbox");
			builder.AddComponentParameter(45, "role", "switch");
			builder.AddComponentParameter(46, "id", cloudSwitchId);
			builder.AddComponentParameter(47, "Value", cl.IsSelected);
			// Each lambda captures its own loop item, so a toggle writes to that location's model,
			// and its IsSelected setter then calls updateUi.
			builder.AddComponentParameter(48, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => cl.IsSelected = value));
			builder.AddComponentParameter(49, "ValueExpression", (Expression<Func<bool>>)(() => cl.IsSelected));
			builder.CloseComponent();
			builder.AddMarkupContent(50, "\r\n\t\t\t\t");
			builder.OpenElement(51, "span");
			builder.AddAttribute(52, "title", cl.CloudLocationFolders);
			builder.AddContent(53, "Speichern in ");
			builder.AddContent(54, cl.CloudLocation.Name);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		// The webserver switch is left out entirely when the publishing protocol is FileSystem.
		if (canStoreOnWebserver)
		{
			builder.OpenElement(55, "div");
			builder.AddAttribute(56, "class", "pb-2");
			builder.OpenElement(57, "div");
			builder.AddAttribute(58, "class", "form-check form-switch");
			builder.OpenElement(59, "label");
			builder.AddAttribute(60, "class", "form-check-label");
			builder.AddAttribute(61, "for", "wrappedModelStoreOnMyWebserver");
			builder.OpenComponent<InputCheckbox>(62);
			builder.AddComponentParameter(63, "class", "form-check-input");
			builder.AddComponentParameter(64, "type", "checkbox");
			builder.AddComponentParameter(65, "role", "switch");
			builder.AddComponentParameter(66, "id", "wrappedModelStoreOnMyWebserver");
			builder.AddComponentParameter(67, "Value", wrappedModelStoreOnMyWebserver);
			builder.AddComponentParameter(68, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => wrappedModelStoreOnMyWebserver = value));
			builder.AddComponentParameter(69, "ValueExpression", (Expression<Func<bool>>)(() => wrappedModelStoreOnMyWebserver));
			builder.CloseComponent();
			builder.AddMarkupContent(70, "\r\n\t\t\t\tAuf meinem Webserver speichern\r\n\t\t\t");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
