/*
 * Renders and edits where a project's backups go: a local folder, any of the configured cloud
 * locations, and the own web server. When parameters are first set, checkFillModel loads
 * ProjectBackupSettings into the bound Model a single time. The hand-written render tree binds its
 * inputs directly to that model, and StoreModel later writes the model back through a fresh
 * ProjectBackupSettings instance. The web server option is hidden, and forced off on both load and
 * save, when the publishing server uses the DropUploadPhp protocol. Choosing a folder opens a
 * Windows Forms dialog through the idle queue and then re-renders with the chosen path.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using DevExpress.Blazor.Grid;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using SinKien.IBAN4Net;
using NorvoFen.BackendRuntime.ArgumentFolders;
using NorvoFen.BackendRuntime.ArgumentFolders.Browsing;
using NorvoFen.CommonInterfaces.Interface.Frontend;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.NativeDialogs;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud.FtpFiles;
using NorvoFen.RuntimeBusinessLogic.BasicGlobalSettings.SubSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Ftp;
using NorvoFen.RuntimeBusinessLogic.Logging;
using NorvoFen.RuntimeBusinessLogic.Urls.History;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Configure.Content
{
	public sealed class BackupConfigurationLocationComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Makes checkFillModel run once; OnParametersSetAsync fires again on every parameter
		/// update, and a refill would add the cloud locations to the model a second time.
		/// </summary>
		private bool _modelFilled = false;

		[Parameter]
		public BackupConfigurationComponentModel? Model { get; set; }

		[Parameter]
		public BackupConfigurationComponentResult? ModalResults { get; set; }

		[Inject]
		MainFormContext? Context { get; set; }

		/// <summary>
		/// Set in checkFillModel and false until then; it is false only when a publishing server
		/// exists and uses DropUploadPhp, so a project without a publishing server counts as
		/// allowed.
		/// </summary>
		bool canStoreOnWebserver;

		private void updateUi()
		{
		}

		protected override async Task OnInitializedAsync()
		{
			updateUi();
			await base.OnInitializedAsync();
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			// Runs after the base call, once Model has been assigned from the parent.
			checkFillModel();
		}

		private void checkFillModel()
		{
			if (_modelFilled)
			{
				return;
			}
			// The flag is set before the Model null check, so if Model is still null on the first
			// call, the model is never filled later.
			_modelFilled = true;

			var project = AppHost.MainHost.Instance.Project;

			var projectBackupSettings = new ProjectBackupSettings(project, AppHost.MainHost.Instance);

			var publishingSettings = project.SettingsPublishing.PublishingServer;
			// Example: a publishing server with DropUploadPhp gives !(true && true) = false; no
			// publishing server gives !(false) = true.
			canStoreOnWebserver = !(publishingSettings != null && publishingSettings.WebPublishingProtocol == RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.DropUploadPhp);

			updateUi();

			if (Model != null)
			{
				Model.StoreInNormalLocation = projectBackupSettings.WantRegularDestination;
				// When no destination path is stored, or its full name is empty, the application's
				// backup folder is shown instead.
				Model.NormalLocationFolderPath = string.IsNullOrEmpty(projectBackupSettings.DestinationFolderPath?.FullName) ? AppHost.MainHost.Instance?.FolderStorageManager.BackupFolder?.FullName : projectBackupSettings.DestinationFolderPath?.FullName;

				var cloudLocationUniqueNames = projectBackupSettings.CloudLocationUniqueNames;
				var cloudLocations = CloudLocationController.GetLocations(true);
				// Each cloud location becomes one row, with its base folders joined by "; " (empty
				// when there are none) and selected when its UniqueName matches any stored name
				// through EqualsNoCase; a null stored list selects nothing.
				foreach (var location in cloudLocations)
				{
					Model.CloudLocations.Add(new BackupConfigurationComponentCloudLocationModel()
					{
						CloudLocation = location,
						CloudLocationFolders = string.Join("; ", location.BaseFolderPaths?.Select(p => p.FullName) ?? Array.Empty<string>()),
						IsSelected = cloudLocationUniqueNames?.Any(u => location.UniqueName.EqualsNoCase(u)) ?? false
					});
				}

				// A stored FTP flag is ignored when the web server option is not allowed.
				Model.StoreOnMyWebserver = projectBackupSettings.PublishToFtp && canStoreOnWebserver;
			}
		}

		/// <summary>
		/// Builds a new settings object on each call and writes nothing when Model is null; the web
		/// server flag depends on canStoreOnWebserver, which stays false if checkFillModel never
		/// ran.
		/// </summary>
		public void StoreModel()
		{
			var project = AppHost.MainHost.Instance.Project;
			var projectBackupSettings = new ProjectBackupSettings(project, AppHost.MainHost.Instance);

			if (Model != null)
			{
				projectBackupSettings.WantRegularDestination = Model.StoreInNormalLocation;
				// An empty path is stored as null rather than as a DirectoryInfo for an empty
				// string.
				projectBackupSettings.DestinationFolderPath = string.IsNullOrEmpty(Model.NormalLocationFolderPath) ? null : new DirectoryInfo(Model.NormalLocationFolderPath);

				// Only selected locations with a non-null unique name are saved; the second Select
				// only drops the nullable annotation after the filter.
				projectBackupSettings.CloudLocationUniqueNames = Model.CloudLocations
					.Where(l => l.IsSelected)
					.Select(l => l.CloudLocation.UniqueName)
					.Where(un => un != null)
					.Select(un => un!)
					.ToArray();

				projectBackupSettings.PublishToFtp = Model.StoreOnMyWebserver && canStoreOnWebserver;
			}
		}

		public void CheckIsValid(ValidationMessageStore messages)
		{
		}

		public void SaveChanges()
		{
		}

		private void SelectFolder()
		{
			// The dialog runs inside an idle-queue callback, not in the click handler itself, and
			// needs the injected Context for its owner window.
			AppHost.MainHost.Instance.IdleQueueProcessor.Add("Ordner auswählen", () =>
			{
				var selector = new FolderSelector(Context!.MainForm, Model?.NormalLocationFolderPath);
				var result = selector.ShowDialog();
				
				// Cancelling leaves the current path unchanged.
				if (result == System.Windows.Forms.DialogResult.OK)
				{
					var folder = selector.FolderPath.FullName;
					if (Model != null)
					{
						Model.NormalLocationFolderPath = folder;
						// InvokeAsync runs StateHasChanged on the component's dispatcher, because
						// the callback does not run as a Blazor event handler.
						InvokeAsync(StateHasChanged);
					}
				}
			});
		}

		/// <summary>
		/// Nothing is rendered without a model. Sequence numbers are fixed per source position for
		/// Blazor's diffing, so the loop reuses 33 to 52 for every cloud location; inserting
		/// elements means choosing new unused numbers.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			var model = Model;
			if (model == null)
			{
				return;
			}

			// Local folder.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "pb-2");
			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "form-check form-switch");
			builder.OpenElement(4, "label");
			builder.AddAttribute(5, "class", "form-check-label");
			builder.AddAttribute(6, "for", "StoreInNormalLocation");
			builder.OpenComponent<InputCheckbox>(7);
			builder.AddComponentParameter(8, "class", "form-check-input");
			builder.AddComponentParameter(9, "type", "checkbox");
			builder.AddComponentParameter(10, "role", "switch");
			builder.AddComponentParameter(11, "id", "StoreInNormalLocation");
			builder.AddComponentParameter(12, nameof(InputCheckbox.Value), model.StoreInNormalLocation);
			// ValueChanged writes straight into the model, and InputCheckbox requires
			// ValueExpression to identify the bound field.
			builder.AddComponentParameter(13, nameof(InputCheckbox.ValueChanged), EventCallback.Factory.Create<bool>(this, (bool value) => model.StoreInNormalLocation = value));
			builder.AddComponentParameter(14, nameof(InputCheckbox.ValueExpression), (Expression<Func<bool>>)(() => model.StoreInNormalLocation));
			builder.CloseComponent();
			builder.AddMarkupContent(15, "\r\n\t\t\t\tSpeichern in Ordner:\r\n\t\t\t");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "pb-3");
			builder.OpenComponent<DxTextBox>(18);
			builder.AddComponentParameter(19, nameof(DxTextBox.CssClass), "zp-textbox");
			builder.AddComponentParameter(20, nameof(DxTextBox.NullText), "Ordner auswählen");
			// The text box is read-only, so the path changes only through the folder button; the
			// text box and the button are both disabled while local storage is switched off.
			builder.AddComponentParameter(21, nameof(DxTextBox.ReadOnly), true);
			builder.AddComponentParameter(22, nameof(DxTextBox.Enabled), model.StoreInNormalLocation);
			builder.AddComponentParameter(23, nameof(DxTextBox.Text), model.NormalLocationFolderPath);
			builder.AddComponentParameter(24, nameof(DxTextBox.TextChanged), EventCallback.Factory.Create<string>(this, (string value) => model.NormalLocationFolderPath = value));
			builder.AddComponentParameter(25, nameof(DxTextBox.TextExpression), (Expression<Func<string>>)(() => model.NormalLocationFolderPath));
			builder.AddComponentParameter(26, nameof(DxTextBox.Buttons), (RenderFragment)(buttonsBuilder =>
			{
				buttonsBuilder.OpenComponent<DxEditorButton>(27);
				buttonsBuilder.AddComponentParameter(28, nameof(DxEditorButton.IconCssClass), "bi bi-folder");
				buttonsBuilder.AddComponentParameter(29, nameof(DxEditorButton.Tooltip), "Ordner auswählen");
				buttonsBuilder.AddComponentParameter(30, nameof(DxEditorButton.Enabled), model.StoreInNormalLocation);
				buttonsBuilder.AddComponentParameter(31, nameof(DxEditorButton.Position), EditorButtonPosition.Right);
				buttonsBuilder.AddComponentParameter(32, nameof(DxEditorButton.Click), EventCallback.Factory.Create<MouseEventArgs>(this, SelectFolder));
				buttonsBuilder.CloseComponent();
			}));
			builder.CloseComponent();
			builder.CloseElement();

			// Cloud locations.
			var cloudIndex = 0;
			foreach (var cl in model.CloudLocations)
			{
				// The running index gives each checkbox a distinct id, so the label's for
				// attribute points at its own switch, e.g. IsSelected0 and IsSelected1.
				var checkboxId = "IsSelected" + cloudIndex++;
				builder.OpenElement(33, "div");
				builder.AddAttribute(34, "class", "pb-2");
				builder.OpenElement(35, "div");
				builder.AddAttribute(36, "class", "form-check form-switch");
				builder.OpenElement(37, "label");
				builder.AddAttribute(38, "class", "form-check-label");
				builder.AddAttribute(39, "for", checkboxId);
				builder.OpenComponent<InputCheckbox>(40);
				builder.AddComponentParameter(41, "class", "form-check-input");
				builder.AddComponentParameter(42, "type", "checkbox");
				builder.AddComponentParameter(43, "role", "switch");
				builder.AddComponentParameter(44, "id", checkboxId);
				builder.AddComponentParameter(45, nameof(InputCheckbox.Value), cl.IsSelected);
				builder.AddComponentParameter(46, nameof(InputCheckbox.ValueChanged), EventCallback.Factory.Create<bool>(this, (bool value) => cl.IsSelected = value));
				builder.AddComponentParameter(47, nameof(InputCheckbox.ValueExpression), (Expression<Func<bool>>)(() => cl.IsSelected));
				builder.CloseComponent();
				builder.AddMarkupContent(48, "\r\n\t\t\t\t\t");
				builder.OpenElement(49, "span");
				// The tooltip shows the joined base folders built in checkFillModel.
				builder.AddAttribute(50, "title", cl.CloudLocationFolders);
				builder.AddContent(51, "Speichern in ");
				builder.AddContent(52, cl.CloudLocation.Name);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}

			// Own web server.
			if (canStoreOnWebserver)
			{
				// Rendered only when the publishing protocol allows storing on the web server,
				// matching the checks on load and save.
				builder.OpenElement(53, "div");
				builder.AddAttribute(54, "class", "pb-2");
				builder.OpenElement(55, "div");
				builder.AddAttribute(56, "class", "form-check form-switch");
				builder.OpenElement(57, "label");
				builder.AddAttribute(58, "class", "form-check-label");
				builder.AddAttribute(59, "for", "StoreOnMyWebserver");
				builder.OpenComponent<InputCheckbox>(60);
				builder.AddComponentParameter(61, "class", "form-check-input");
				builder.AddComponentParameter(62, "type", "checkbox");
				builder.AddComponentParameter(63, "role", "switch");
				builder.AddComponentParameter(64, "id", "StoreOnMyWebserver");
				builder.AddComponentParameter(65, nameof(InputCheckbox.Value), model.StoreOnMyWebserver);
				builder.AddComponentParameter(66, nameof(InputCheckbox.ValueChanged), EventCallback.Factory.Create<bool>(this, (bool value) => model.StoreOnMyWebserver = value));
				builder.AddComponentParameter(67, nameof(InputCheckbox.ValueExpression), (Expression<Func<bool>>)(() => model.StoreOnMyWebserver));
				builder.CloseComponent();
				builder.AddMarkupContent(68, "\r\n\t\t\t\t\tAuf meinem Webserver speichern\r\n\t\t\t\t");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
		}
	}
}
