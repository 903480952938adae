/*
 * Shows where a file asset comes from: its source file name, the full source path and the full
 * path it was imported from, each in a read-only text box. Buttons beside both paths open the file
 * or show its folder through MainHost.Instance. On every parameter set, updateUi tests whether
 * each path's file and parent directory exist and caches the results in four flags.
 * BuildRenderTree reads those flags to enable and show the buttons, so the disk checks happen once
 * per parameter set rather than once per render.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace NorvoFen.Main.Assets.UI.Files.Edit.Content
{
	public sealed class EditFilePropertiesFileComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Runs on every parameter update, not just the first, so the existence flags follow a
		/// newly supplied Model.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			updateUi();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		[Parameter]
		public int FileAssetId { get; set; }

        [Parameter]
        public EditFilePropertiesComponentModel? Model { get; set; }

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		public void CheckIsValid(ValidationMessageStore messageStore)
		{
		}

		public void SaveChanges()
		{
		}

		/// <summary>
		/// Falls back to an empty string so the text box never receives null; the setter writes the
		/// value back unchanged, though the box is read-only.
		/// </summary>
		private string sourceFileName
		{
			get
			{
				return this.Model?.FileAsset?.SourceFileName ?? string.Empty;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.SourceFileName = value;
			}
		}

		/// <summary>
		/// Full path of SourceFilePath, or null when the asset or the path is missing; the setter
		/// ignores its value, so the displayed path changes only through the asset.
		/// </summary>
		private string? sourcePath
		{
			get
			{
				return this.Model?.FileAsset?.SourceFilePath?.FullName;
			}
			set
			{
				
			}
		}

		/// <summary>
		/// Same shape as sourcePath, for FullImportOriginFilePath.
		/// </summary>
		private string? importedFromPath
		{
			get
			{
				return this.Model?.FileAsset?.FullImportOriginFilePath?.FullName;
			}
			set
			{
				
			}
		}


		/// <summary>
		/// Each flag both enables and shows one path button; all are false until updateUi runs, so
		/// the buttons start hidden.
		/// </summary>
		private bool canSourcePathShowFile = false;
		private bool canSourcePathShowFolder = false;

		private bool canImportedFromPathShowFile = false;
		private bool canImportedFromShowFolder = false;

		/// <summary>
		/// Checks the file and its parent directory separately. A source file that was deleted
		/// while its folder remains gives canSourcePathShowFile false and canSourcePathShowFolder
		/// true, so only the folder button appears. A null Model, FileAsset or path leaves both
		/// flags false.
		/// </summary>
		private void updateUi()
		{
			var sourceFileInfo = this.Model?.FileAsset?.SourceFilePath;
			var impFileInfo = this.Model?.FileAsset?.FullImportOriginFilePath;

			var canSourcePathShowFile = sourceFileInfo?.Exists ?? false;
			var canSourcePathShowFolder = sourceFileInfo?.Directory?.Exists ?? false;

			var canImportedFromPathShowFile = impFileInfo?.Exists ?? false;
			var canImportedFromShowFolder = impFileInfo?.Directory?.Exists ?? false;

			this.canSourcePathShowFile = canSourcePathShowFile;
			this.canSourcePathShowFolder = canSourcePathShowFolder;

			this.canImportedFromPathShowFile = canImportedFromPathShowFile;
			this.canImportedFromShowFolder = canImportedFromShowFolder;
		}

		/// <summary>
		/// Hands the full source path string to ShellExecute on the main host; reachable only
		/// through the button that is shown when the file existed at the last updateUi.
		/// </summary>
		private void OnSourcePathShowFile()
		{
			MainHost.Instance.ShellExecute(this.sourcePath);
		}

		/// <summary>
		/// Passes the full file path, not its directory, to OpenExplorerAndSelectFile.
		/// </summary>
		private void OnSourcePathShowFolder()
		{
			MainHost.Instance.OpenExplorerAndSelectFile(this.sourcePath);
		}

		private void OnImportedFromShowFile()
		{
			MainHost.Instance.ShellExecute(this.importedFromPath);
		}

		private void OnImportedFromShowFolder()
		{
			MainHost.Instance.OpenExplorerAndSelectFile(this.importedFromPath);
		}

		/// <summary>
		/// Builds three read-only text boxes. The two path boxes carry editor buttons whose Enabled
		/// and Visible parameters both read the same cached flag, so an unavailable action is
		/// hidden rather than greyed out.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(2);
			builder.AddComponentParameter(3, "NullText", "");
			builder.AddComponentParameter(4, "ReadOnly", true);
			builder.AddComponentParameter(5, "CssClass", "w-100");
			builder.AddComponentParameter(6, "Text", this.sourceFileName);
			builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.sourceFileName = value));
			builder.AddComponentParameter(8, "TextExpression", (Expression<Func<string>>)(() => this.sourceFileName));
			builder.CloseComponent();
			builder.AddMarkupContent(10, "<label>Dateiname</label>");
			builder.CloseElement();

			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(14);
			builder.AddComponentParameter(15, "CssClass", "zp-textbox");
			builder.AddComponentParameter(16, "NullText", "");
			builder.AddComponentParameter(17, "ReadOnly", true);
			builder.AddComponentParameter(18, "Text", this.sourcePath);
			builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.sourcePath = value));
			builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string?>>)(() => this.sourcePath));
			// Buttons is passed as a RenderFragment rendered with its own builder. Each
			// DxEditorButton's Click is an EventCallback bound to this component and calls the
			// matching handler without using the mouse arguments.
			builder.AddAttribute(21, "Buttons", (RenderFragment)(buttons =>
			{
				buttons.OpenComponent<DxEditorButton>(22);
				buttons.AddComponentParameter(23, "IconCssClass", "bi bi-file-earmark");
				buttons.AddComponentParameter(24, "Tooltip", "Datei anzeigen");
				buttons.AddComponentParameter(25, "Enabled", this.canSourcePathShowFile);
				buttons.AddComponentParameter(26, "Visible", this.canSourcePathShowFile);
				buttons.AddComponentParameter(27, "Position", EditorButtonPosition.Right);
				buttons.AddComponentParameter(28, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSourcePathShowFile));
				buttons.CloseComponent();

				buttons.OpenComponent<DxEditorButton>(30);
				buttons.AddComponentParameter(31, "IconCssClass", "bi bi-folder");
				buttons.AddComponentParameter(32, "Tooltip", "Ordner anzeigen");
				buttons.AddComponentParameter(33, "Enabled", this.canSourcePathShowFolder);
				buttons.AddComponentParameter(34, "Visible", this.canSourcePathShowFolder);
				buttons.AddComponentParameter(35, "Position", EditorButtonPosition.Right);
				buttons.AddComponentParameter(36, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSourcePathShowFolder));
				buttons.CloseComponent();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(38, "<label>Quellpfad</label>");
			builder.CloseElement();

			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(42);
			builder.AddComponentParameter(43, "CssClass", "zp-textbox");
			builder.AddComponentParameter(44, "NullText", "");
			builder.AddComponentParameter(45, "ReadOnly", true);
			builder.AddComponentParameter(46, "Text", this.importedFromPath);
			builder.AddComponentParameter(47, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.importedFromPath = value));
			builder.AddComponentParameter(48, "TextExpression", (Expression<Func<string?>>)(() => this.importedFromPath));
			// Mirrors the source path box, using the import-origin flags and handlers.
			builder.AddAttribute(49, "Buttons", (RenderFragment)(buttons =>
			{
				buttons.OpenComponent<DxEditorButton>(50);
				buttons.AddComponentParameter(51, "IconCssClass", "bi bi-file-earmark");
				buttons.AddComponentParameter(52, "Tooltip", "Datei anzeigen");
				buttons.AddComponentParameter(53, "Enabled", this.canImportedFromPathShowFile);
				buttons.AddComponentParameter(54, "Visible", this.canImportedFromPathShowFile);
				buttons.AddComponentParameter(55, "Position", EditorButtonPosition.Right);
				buttons.AddComponentParameter(56, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportedFromShowFile));
				buttons.CloseComponent();

				buttons.OpenComponent<DxEditorButton>(58);
				buttons.AddComponentParameter(59, "IconCssClass", "bi bi-folder");
				buttons.AddComponentParameter(60, "Tooltip", "Ordner anzeigen");
				buttons.AddComponentParameter(61, "Enabled", this.canImportedFromShowFolder);
				buttons.AddComponentParameter(62, "Visible", this.canImportedFromShowFolder);
				buttons.AddComponentParameter(63, "Position", EditorButtonPosition.Right);
				buttons.AddComponentParameter(64, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnImportedFromShowFolder));
				buttons.CloseComponent();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(66, "<label>Quellpfad</label>");
			builder.CloseElement();
		}
	}
}
